using UnityEngine;
using System;

/// <summary>
/// Adds the parent object as a target of the sibling broadcast and send components in Awake, before
/// they send in their own Start.
/// </summary>
[Serializable] public class opC_H_AddParentToSendAndBroadcastOnStart : MonoBehaviour
{
	public bool AddToSend = true;
	public bool AddToBroadCast = true;

	public opC_H_AddParentToSendAndBroadcastOnStart () {
	}

	//---------------------------------------------------------------------------------------------
	// Awake()
	//
	public new void Awake()
	{
		// Requires a parent. At the hierarchy root, transform.parent is null.
		var TheParentGameObject = transform.parent.gameObject;

		var TheBroadCastTriggerId = GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
		if (TheBroadCastTriggerId && AddToBroadCast) { TheBroadCastTriggerId.AddGameObject(TheParentGameObject); }


		var TheSendMessageTriggerId = GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
		if (TheSendMessageTriggerId && AddToSend) { TheSendMessageTriggerId.AddGameObject(TheParentGameObject); }

	}		

}
