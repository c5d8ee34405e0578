/*
 * Pauses the Unity Editor through Debug.Break once Init runs, by default from Awake, so play mode
 * halts when this object first becomes active.
 */
using UnityEngine;
using System;
//using System.Collections;

[Serializable] public class opC_H_DebugPauseEditor : MonoBehaviour
{

	public bool DoLog = false;
	public bool InitOnAwake;
	public bool InitOnStart = false;
	public bool ExecuteOnInit;	
	bool IsInitiated;

	public opC_H_DebugPauseEditor () {
		// These match what field initializers would give; values saved in the inspector replace
		// them after construction.
		InitOnAwake					= true;
		ExecuteOnInit 				= true;
	}

	public virtual void Log(string TheMessage)
	{
		if (DoLog) { Debug.Log("Renrerix : " + TheMessage); }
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

		Debug.Break ();


	}

}
