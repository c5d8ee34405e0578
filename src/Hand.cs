/*
 * Spawns one copy of a prefab under each of five parent objects, then keeps swinging this object's
 * own z rotation back and forth between -MaxAngle and +MaxAngle on each physics step.
 */
using UnityEngine;

[System.Serializable]
public class Hand : MonoBehaviour
{
		public	GameObject GameObjectToInstantiate;

		public	GameObject DaddyParent;
		public	GameObject MommyParent;
		public	GameObject BrotherParent;
		public	GameObject SisterParent;
		public	GameObject BabyParent;
		
		public 	float Speed = 0.1f;
		public 	float MaxAngle = 30;
		
		public 	float Rotation;
				
	public virtual void Start () 
	{
		// With the defaults, starting at MaxAngle gives PingPong(30, 60) - 30 = 0 on the first
		// step, so the swing begins upright.
		Rotation = MaxAngle;
		Vector3 ThePosition = Vector3.zero;
		Quaternion TheRotation = Quaternion.identity;
		GameObject TheDaddyClone = Instantiate<GameObject>(GameObjectToInstantiate, ThePosition, TheRotation );
		// Passing false to SetParent turns the clone's zero position and identity rotation into
		// local values, so each clone sits at its parent's origin.
		TheDaddyClone.transform.SetParent (DaddyParent.transform, false);
		GameObject TheMommyClone = Instantiate<GameObject>(GameObjectToInstantiate, ThePosition, TheRotation );
		TheMommyClone.transform.SetParent (MommyParent.transform, false);
		GameObject TheBrotherClone = Instantiate<GameObject>(GameObjectToInstantiate, ThePosition, TheRotation );
		TheBrotherClone.transform.SetParent (BrotherParent.transform, false);
		GameObject TheSisterClone = Instantiate<GameObject>(GameObjectToInstantiate, ThePosition, TheRotation );
		TheSisterClone.transform.SetParent (SisterParent.transform, false);
		GameObject TheBabyClone = Instantiate<GameObject>(GameObjectToInstantiate, ThePosition, TheRotation );
		TheBabyClone.transform.SetParent (BabyParent.transform, false);
	}

	////////////////////////////////////////////

	public virtual void FixedUpdate()
	{
		Rotation += Speed;
		// PingPong folds Rotation into 0..2*MaxAngle, and subtracting MaxAngle centres it. For
		// example, Rotation 70 gives 50 - 30 = 20 degrees. A full cycle takes 4*MaxAngle/Speed =
		// 1200 fixed steps.
		transform.localEulerAngles = new Vector3(0 ,0, Mathf.PingPong(Rotation, MaxAngle*2)-MaxAngle);
	}
	
	

}
