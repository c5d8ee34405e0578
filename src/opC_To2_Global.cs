using System;
using UnityEngine;


[Serializable]
public class opC_To2_Global : MonoBehaviour
{
	/// <summary>
	/// Set by opC_To2_Handler.Awake; null before that, and the last handler to wake replaces it.
	/// </summary>
	[NonSerialized()]
	public static opC_To2_Handler opC_To2_HandlerScript;
	
}
