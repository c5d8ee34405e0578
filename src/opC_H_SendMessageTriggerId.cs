/*
 * Sends a trigger id to each listed object through SendMessage in Start, reaching components on
 * that object only, not its children. AddGameObject grows the list, and targets added during Awake
 * are in place before Start sends.
 */
using UnityEngine;
using System;

[Serializable] public class opC_H_SendMessageTriggerId : MonoBehaviour
{
	public bool DoAddFromUiHandler = true;

	public bool SendMessageOnStart = true;
	public GameObject[] SendMessageToGameObjects;

	public string TriggerId;

	public bool DestroyOnBroadcast;

	public opC_H_SendMessageTriggerId () {
	}

	//---------------------------------------------------------------------------------------------
	// Start()
	//
	public new void Start()
	{
		if (SendMessageOnStart) { SendMessageToTargets(); }

	}		

	//---------------------------------------------------------------------------------------------
	// AddGameObject()
	//
	public void AddGameObject(GameObject TheGameObjectToAdd)
	{
		// Copies into an array one longer: two targets become three, with the new one last;
		// duplicates are kept and receive the id twice.
		GameObject[] NewGameObjects = new GameObject[SendMessageToGameObjects.Length+1];
		var i = 0;

		for (i = 0; i < SendMessageToGameObjects.Length; i++) {
			NewGameObjects[i] = SendMessageToGameObjects[i];
		}

		NewGameObjects[i] = TheGameObjectToAdd;

		SendMessageToGameObjects = NewGameObjects;

	}


	//---------------------------------------------------------------------------------------------
	// SendMessageToTargets()
	//
	public void SendMessageToTargets()
	{



		for (int g = 0; g < SendMessageToGameObjects.Length; g++) {
			// Empty or destroyed slots are skipped, and DontRequireReceiver keeps objects without
			// the handler from raising an error.
			if (SendMessageToGameObjects[g]) SendMessageToGameObjects[g].SendMessage("TriggerIdFromSendMessage", TriggerId, SendMessageOptions.DontRequireReceiver);
		}


		if (DestroyOnBroadcast) {
		Destroy(gameObject);
		}
	}		

}
