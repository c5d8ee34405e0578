/*
 * Adds this same object as a target of its own broadcast and send-message components in Awake;
 * either add is skipped when that component is absent or its flag is off.
 */
using UnityEngine;
using System;

[Serializable] public class opC_H_AddThisToSendAndBroadcastOnStart : MonoBehaviour
{
	public bool AddToSend = true;
	public bool AddToBroadCast = true;

	public opC_H_AddThisToSendAndBroadcastOnStart () {
	}

	//---------------------------------------------------------------------------------------------
	// Awake()
	//
	public new void Awake()
	{
		// Added in Awake, before a sibling sends in its own Start.
		var TheGameObject = gameObject;

		// Broadcasting to this object also reaches its children, since BroadcastMessage walks the
		// hierarchy below its target.
		var TheBroadCastTriggerId = GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
		if (TheBroadCastTriggerId && AddToBroadCast) { TheBroadCastTriggerId.AddGameObject(TheGameObject); }


		var TheSendMessageTriggerId = GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
		if (TheSendMessageTriggerId && AddToSend) { TheSendMessageTriggerId.AddGameObject(TheGameObject); }

	}		

}
