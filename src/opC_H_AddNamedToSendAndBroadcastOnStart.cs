using UnityEngine;
using System;

/// <summary>
/// Adds one named object as a target of the sibling broadcast and send components.
/// </summary>
[Serializable] public class opC_H_AddNamedToSendAndBroadcastOnStart : MonoBehaviour
{

	public string TheGameObjectName;

	public bool AddToSend = true;
	public bool AddToBroadcast = true;

	public opC_H_AddNamedToSendAndBroadcastOnStart () {
	}

	//---------------------------------------------------------------------------------------------
	// Awake()
	//
	public new void Awake()
	{
		// Start order between components is not fixed, so the target is added in Awake, before a
		// sibling sends in its own Start.
		GameObject TheGameObject = GameObject.Find(TheGameObjectName);
		
		if (!TheGameObject) { return; }

		var TheBroadCastTriggerId = GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
		if (TheBroadCastTriggerId && AddToBroadcast) { TheBroadCastTriggerId.AddGameObject(TheGameObject); }

		var TheSendMessageTriggerId = GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
		if (TheSendMessageTriggerId && AddToSend) { TheSendMessageTriggerId.AddGameObject(TheGameObject); }
	}		

}
