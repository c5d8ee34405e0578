/*
 * Waits a number of physics steps after a matching trigger id, or after Start, then spawns
 * prefabs, destroys listed objects and removes itself. TheClock is the shared state: -1 means
 * idle, 0 and up counts FixedUpdate steps, and going past IDAfterFrames plus AddFrames fires
 * InstantiateDestroy once. IDOnStart skips the wait and fires straight from Start.
 */
using UnityEngine;
using System;

[Serializable] public class opC_H_InstantiateDestroy : MonoBehaviour
{
	public bool IDOnStart = false;
	public bool StartClockOnStart = false;

	public string[] TriggerIds;

	public bool DestroyThisGameObject = true;

	public int IDAfterFrames = 15;
	public int AddFrames = 0;

	/// <summary>
	/// InstantiateDestroy sets -2 so the increment that follows in StepFrame lands back on -1, and
	/// later steps before Destroy takes effect do nothing.
	/// </summary>
	int TheClock = -1;

	public GameObject[] GameObjectsToInstantiate;
	public bool IAtPositionZero = true;
	public bool IAtQuaternionIdentity = true;

	public bool InstantiateRandomOne = false;

	public bool AddMyPosition = false;
	public bool AddMyRotation = false;

	public GameObject[] GameObjectsToDestroy;

	public opC_H_InstantiateDestroy () {
	}

	//---------------------------------------------------------------------------------------------
	// TriggerIdFromSendMessage()
	//
	public void TriggerIdFromSendMessage(string RecivedTriggerId)
	{
		for (int i = 0; i < TriggerIds.Length; i++) {
			if (RecivedTriggerId == TriggerIds[i]) {
				// A repeated matching id restarts the count from zero.
				TheClock = 0;
				break;
			}
		}
	}




	//---------------------------------------------------------------------------------------------
	// Start()
	//
	public void Start()
	{
		// Only StartClockOnStart sets the clock, so a trigger id received before this Start is kept.
		if (StartClockOnStart) TheClock = 0;
		
		if (IDOnStart) {
			InstantiateDestroy ();
		}
			
	}
	
	//---------------------------------------------------------------------------------------------
	// FixedUpdate()
	//
	public void FixedUpdate () {
		StepFrame ();
	}
					
	//---------------------------------------------------------------------------------------------
	// StepFrame()
	//
	public void StepFrame () {
		if (TheClock != -1) {
			// With IDAfterFrames 15 and AddFrames 0, the clock runs 0 to 16 and fires on the 17th
			// FixedUpdate after it started, since the test is strictly greater.
			if (TheClock > IDAfterFrames + AddFrames) {
				InstantiateDestroy ();
			}

			TheClock++;
		}
	}
		
	//---------------------------------------------------------------------------------------------
	// InstantiateDestroy()
	//
	public void InstantiateDestroy () {
		InstantiateAllGameObjects ();
		DestroyAllGameObjects ();
		TheClock = -2;

		if (DestroyThisGameObject) {
			Destroy (gameObject);
		}

		// Removing the component stops its FixedUpdate even when DestroyThisGameObject is off and
		// the object stays.
		Destroy (this);
	}
		
	//---------------------------------------------------------------------------------------------
	// InstantiateAllGameObjects()
	//
	public void InstantiateAllGameObjects()
	{
		if (InstantiateRandomOne) {
			// Random.Range with ints excludes the upper bound, so the index runs from 0 to
			// Length-1.
			var i = UnityEngine.Random.Range(0, GameObjectsToInstantiate.Length);
			InstantiateGameObject(i);
		}
		else {
			for (int i = 0; i < GameObjectsToInstantiate.Length; i++) {
				InstantiateGameObject(i);
			}
		}

	}

	//---------------------------------------------------------------------------------------------
	// InstantiateGameObject()
	//
	public void InstantiateGameObject(int i) {
		if (GameObjectsToInstantiate[i]) // only if set
		{
			// Position is zero or the prefab's own position; with a prefab at (1,0,0) and this
			// object at (0,2,0), AddMyPosition gives (1,2,0).
			Vector3 ThePosition = (!IAtPositionZero) ? GameObjectsToInstantiate[i].transform.position : Vector3.zero;
			Quaternion TheRotation = (!IAtQuaternionIdentity) ? GameObjectsToInstantiate[i].transform.rotation : Quaternion.identity;



			if (AddMyPosition) {
				ThePosition = ThePosition + transform.position;
			}

			if (AddMyRotation) {
				// This object's rotation is applied on top, e.g. 30° about y and 45° about y gives
				// 75° about y.
				TheRotation = transform.rotation * TheRotation;
			}


			GameObject TheInstantiate = Instantiate (GameObjectsToInstantiate [i], ThePosition, TheRotation);		


		}

	}

	//---------------------------------------------------------------------------------------------
	// DestroyAllGameObjects()
	//
	public void DestroyAllGameObjects()
	{
		for (int i = 0; i < GameObjectsToDestroy.Length; i++) {
			
			Destroy (GameObjectsToDestroy [i]);

		}

	}

}
