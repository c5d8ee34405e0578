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
	// Start()
	//
	public new void Start()
	{
		// Start order between components is not fixed, so a sibling may already have sent in its
		// own Start before this adds the target.
		GameObject TheGameObject = GameObject.Find(TheGameObjectName);
		
		if (!TheGameObject) { return; }

		var TheBroadCastTriggerId = GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
		if (TheBroadCastTriggerId && AddToBroadcast) { TheBroadCastTriggerId.AddGameObject(TheGameObject); }

		var TheSendMessageTriggerId = GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
		if (TheSendMessageTriggerId && AddToSend) { TheSendMessageTriggerId.AddGameObject(TheGameObject); }
	}		

}
