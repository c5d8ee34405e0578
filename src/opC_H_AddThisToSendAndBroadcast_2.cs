/*
 * Adds this object as a target of its own broadcast and send-message components, run from Awake,
 * Start or a direct Init call as the flags choose; Execute is ignored until Init has set
 * IsInitiated.
 */
using UnityEngine;
using System;

[Serializable] public class opC_H_AddThisToSendAndBroadcast_2 : MonoBehaviour
{

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;	
	bool IsInitiated;

	public bool AddToSend = true;
	public bool AddToBroadCast = true;

	public opC_H_AddThisToSendAndBroadcast_2 () {
	}

	public virtual void Log(string TheMessage)
	{
		if (DoLog) { Debug.Log("ScriptName : " + TheMessage); }
	}
	
	public new void Awake()
	{
		Log("Awake");

		if (InitOnAwake) { Init(); }
		
	}

	public new void Start()
	{
		Log("Start");
		
		if (InitOnStart) { Init(); }
		
	}

	//-------------------------------------------------------------------------
	// Init()
	//
	public new void Init()
	{
		Log("Init");

		IsInitiated = true;

		if (ExecuteOnInit) { Execute(); }

	}
    
	//-------------------------------------------------------------------------
	// Execute()
	//
	public new void Execute()
	{

		// Each call appends one more entry, so calling Execute again after Init makes the object a
		// target twice and it then receives each send twice.
		if (!IsInitiated) { return; }
		
		Log("Execute");


		var TheGameObject = gameObject;

		var TheBroadCastTriggerId = GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
		if (TheBroadCastTriggerId && AddToBroadCast) { TheBroadCastTriggerId.AddGameObject(TheGameObject); }


		var TheSendMessageTriggerId = GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
		if (TheSendMessageTriggerId && AddToSend) { TheSendMessageTriggerId.AddGameObject(TheGameObject); }



	}

}
