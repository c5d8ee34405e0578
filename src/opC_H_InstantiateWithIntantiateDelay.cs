/*
 * Creates a copy of a delay prefab, points that copy's broadcast and send-message components at
 * objects found by name, and hands it the list of prefabs to spawn. The work runs only through
 * Init or a direct Execute call, and InitOnAwake and InitOnStart both default to false.
 */
using UnityEngine;
using System;
//using System.Collections;

[Serializable] 
public class opC_H_InstantiateWithIntantiateDelay : MonoBehaviour
{
	public bool InitOnAwake;
	public bool InitOnStart = false;
	public bool ExecuteOnInit;	
	

	public GameObject InstantiateDelayGameObject;
	public string[] AddNamedToBroadcast;
	public string[] AddNamedToSendMessage;
	public GameObject[] TheGameObjectsToInstantiate;

	GameObject TheInstantiateDelayGameObject;

	public opC_H_InstantiateWithIntantiateDelay () {
		ExecuteOnInit 				= true;
	}
	
	public new void Awake()
	{
		if (InitOnAwake) { Init(); }		
	}

	public new void Start()
	{		
		if (InitOnStart) { Init(); }		
	}


	//-------------------------------------------------------------------------
	// Init()
	//
	public new void Init()
	{

		if (ExecuteOnInit) { Execute(); }

	}
    
	//-------------------------------------------------------------------------
	// Execute()
	//
	public new void Execute()
	{
		// Instantiate runs the copy's Awake at once but its Start later, so targets added next are
		// in place before the copy's components send in their own Start.
		TheInstantiateDelayGameObject = Instantiate(InstantiateDelayGameObject);
		AddToBroacastAndSend ();
		AddGameObjectsToInstantiate ();
	}


	//---------------------------------------------------------------------------------------------
	// AddToBroacastAndSend()
	//
	public void AddToBroacastAndSend()
	{

		// add named objects to the delay object's send & broadcast

		var i = 0;
		GameObject TheGameObject = null;

		// broadcast trigger
		if (AddNamedToBroadcast.Length > 0) { 
			var TheBroadCastTriggerId = TheInstantiateDelayGameObject.GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;

			for (i = 0; i < AddNamedToBroadcast.Length; i++) {
				TheGameObject = GameObject.Find(AddNamedToBroadcast[i]);

				if (TheGameObject) {
					TheBroadCastTriggerId.AddGameObject(TheGameObject);
				}
			}
		}

		// sendMessage trigger
		if (AddNamedToSendMessage.Length > 0) { 
			var TheSendMessageTriggerId = TheInstantiateDelayGameObject.GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;

			for (i = 0; i < AddNamedToSendMessage.Length; i++) {
				TheGameObject = GameObject.Find(AddNamedToSendMessage[i]);

				if (TheGameObject) {
					TheSendMessageTriggerId.AddGameObject(TheGameObject);
				}
			}
		}

	}


	//---------------------------------------------------------------------------------------------
	// AddGameObjectsToInstantiate()
	//
	public void AddGameObjectsToInstantiate()
	{

		var TheUiInstantiateDelay = TheInstantiateDelayGameObject.GetComponent(typeof(UiInstantiateDelay)) as UiInstantiateDelay;
		// Assigns this same array to the copy's field, so later changes to its elements are seen
		// there too.
		TheUiInstantiateDelay.TheGameObjectsToInstantiate = TheGameObjectsToInstantiate;

	}

}
