/*
 * Holds a static reference to the progress handler, set by ppFS_Handler in Awake.
 */
using UnityEngine;

public class ppFS_Global : MonoBehaviour {
	[System.NonSerialized]
	public static ppFS_Handler ppFS_HandlerScript;
}
