/*
 * Sends a trigger id to a list of objects and all their children through BroadcastMessage, which
 * calls TriggerIdFromSendMessage on any component that has it. Other components grow the list
 * through AddGameObject; targets added in Awake are in place before this sends in Start, since
 * every Awake in a scene runs before any Start.
 */
using UnityEngine;
using System;

[Serializable] public class opC_H_BroadCastTriggerId : MonoBehaviour
{
	public bool DoLog;
	public bool DoAddFromUiHandler = true;


	/// <summary>
	/// With both this and BroadcastOnStart set, the targets can receive the id twice.
	/// </summary>
	public bool BroadcastOnAwake;
	public bool BroadcastOnStart = true;
	public GameObject[] BroadcastToGameObjects;

	public string TriggerId;

	public bool DestroyOnBroadcast;

	public opC_H_BroadCastTriggerId () {
	}

	public virtual void Log(string TheMessage)
	{
		if (DoLog) { Debug.Log("ScriptName : " + TheMessage); }
	}

	//---------------------------------------------------------------------------------------------
	// Awake()
	//
	public new void Awake()
	{
		Log("Awake");

		if (BroadcastOnAwake) { BroadcastToChildren(); }

	}		

	//---------------------------------------------------------------------------------------------
	// Start()
	//
	public new void Start()
	{
		Log("Start");

		if (BroadcastOnStart) { BroadcastToChildren(); }

	}		

	//---------------------------------------------------------------------------------------------
	// Execute()
	//
	public new void Execute()
	{
		BroadcastToChildren();
	}		

	//---------------------------------------------------------------------------------------------
	// AddGameObject()
	//
	public void AddGameObject(GameObject TheGameObjectToAdd)
	{
		// Builds an array one longer and copies the old entries: a list of two becomes three, with
		// the new object at index 2. Duplicates are not filtered out.
		GameObject[] NewGameObjects = new GameObject[BroadcastToGameObjects.Length+1];
		var i = 0;

		for (i = 0; i < BroadcastToGameObjects.Length; i++) {
			NewGameObjects[i] = BroadcastToGameObjects[i];
		}

		NewGameObjects[i] = TheGameObjectToAdd;

		BroadcastToGameObjects = NewGameObjects;

	}


	//---------------------------------------------------------------------------------------------
	// BroadcastToChildren()
	//
	public void BroadcastToChildren()
	{



		for (int g = 0; g < BroadcastToGameObjects.Length; g++) {
			// DontRequireReceiver lets objects without the handler pass silently; empty slots are skipped.
			if (BroadcastToGameObjects[g]) BroadcastToGameObjects[g].BroadcastMessage("TriggerIdFromSendMessage", TriggerId, SendMessageOptions.DontRequireReceiver);
		}

		if (DestroyOnBroadcast) {
		Destroy(gameObject);
		}
	}		

}
