/*
 * Finds scene objects by the names in a list and adds each one found as a target of this object's
 * broadcast and send-message components, so those components reach objects that are not its
 * children. Awake, Start or a direct call to Init runs the work, as the flags choose, and Execute
 * does nothing until Init has run.
 */
using UnityEngine;
using System;
//using System.Collections;

[Serializable] public class opC_H_AddNamedToSendAndBroadcast_2 : MonoBehaviour
{

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;	
	bool IsInitiated;

	public string[] TheGameObjectName;

	public bool AddToSend = true;
	public bool AddToBroadcast = true;

	public opC_H_AddNamedToSendAndBroadcast_2 () {
	}

	public virtual void Log(object TheMessage)
	{
		if (DoLog) { Debug.Log("opC_H_AddNamedToSendAndBroadcast : " + TheMessage); }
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

		if (!IsInitiated) { return; }
		
		Log("Execute");

		for (int i = 0; i < TheGameObjectName.Length; i++) {

			// find the named game object
			GameObject TheGameObject = GameObject.Find(TheGameObjectName[i]);
			// GameObject.Find sees only active objects, so an inactive or missing name is skipped;
			// a name listed twice adds the object twice, and it then receives each trigger twice.
			if (!TheGameObject) { continue; }

			var TheBroadCastTriggerId = GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
			if (TheBroadCastTriggerId && AddToBroadcast) { TheBroadCastTriggerId.AddGameObject(TheGameObject); }


			var TheSendMessageTriggerId = GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;

			if (TheSendMessageTriggerId && AddToSend) { 
				TheSendMessageTriggerId.AddGameObject(TheGameObject); 
			}
		}




	}

}
