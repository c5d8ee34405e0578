/*
 * Writes a fixed debug message to the log on Awake.
 */
using UnityEngine;

[System.Serializable]
public class OpTestIap : MonoBehaviour {

	void Awake () 
	{ 
		Debug.Log("asd"); 
	}




	void  Main (){}

}
