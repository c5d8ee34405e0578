/*
 * Spawns prefabs placed relative to this object whenever any collider enters its trigger, and can
 * then remove itself or its object. Init marks the component ready and turns its collider into a
 * trigger; OnTriggerEnter calls Execute, which does nothing until Init has run.
 */
using UnityEngine;
using System;
//using System.Collections;

[Serializable] public class opC_H_InstantiateOnTriggerEnter : MonoBehaviour
{

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	/// <summary>
	/// Has no initializer, so it is false unless set in the inspector, and spawning waits for the
	/// first trigger entry.
	/// </summary>
	public bool ExecuteOnInit;	
	bool IsInitiated;

	public bool DestroyComponentOnExecute;	
	public bool DestroyGameObjectOnExecute;	
	
	public GameObject[] GameObjectsToInstantiate;
	public bool IAtQuaternionIdentity = true;

	public opC_H_InstantiateOnTriggerEnter () {
		IAtQuaternionIdentity 	= true;
	}

	public virtual void Log(string TheMessage)
	{
		if (DoLog) { Debug.Log("opC_H_InstantiateOnTriggerEnter : " + TheMessage); }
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


		// set collider to trigger
		var TheCollider = GetComponent<Collider>(); 
		// Setting isTrigger makes contacts raise OnTriggerEnter instead of colliding physically.
		if (TheCollider) { TheCollider.isTrigger = true; }


		if (ExecuteOnInit) { Execute(); }

	}
    
	//-------------------------------------------------------------------------
	// Execute()
	//
	public new void Execute()
	{

		if (!IsInitiated) { return; }
		
		Log("Execute");

		InstantiateAllGameObjects();

		// Destroy waits for the frame's end, so IsInitiated is cleared to ignore later entries.
		if (DestroyGameObjectOnExecute) { IsInitiated = false; Destroy(gameObject); }
		if (DestroyComponentOnExecute) { IsInitiated = false; Destroy(this); }

	}


	//-------------------------------------------------------------------------------------
	// OnTriggerEnter()
	//
	public void OnTriggerEnter(Collider other)
	{
		Log("EnterTrigger");
		// Each entering collider runs Execute again, so without a destroy flag every entry spawns
		// another set.
		Execute();
		return;

	}

	//---------------------------------------------------------------------------------------------
	// InstantiateAllGameObjects()
	//
	public void InstantiateAllGameObjects()
	{
		for (int i = 0; i < GameObjectsToInstantiate.Length; i++)
		{
			if (GameObjectsToInstantiate[i]) // only if set
			{
				// The prefab's own position acts as an offset: a prefab at (0,1,0) and this object
				// at (5,0,0) give (5,1,0).
				Vector3 ThePosition = transform.position + GameObjectsToInstantiate[i].transform.position;
				// Uses local rotations: this object's local rotation or identity, then the
				// prefab's local rotation on top.
				Quaternion TheRotation = ((!IAtQuaternionIdentity) ? transform.localRotation : Quaternion.identity) * GameObjectsToInstantiate[i].transform.localRotation;



				GameObject TheInstantiate = Instantiate (GameObjectsToInstantiate [i], ThePosition, TheRotation);		

			}
		}



	}

}
