/*
 * Static, non-serialized slot holding one shared opC_Puz_Handler reference.
 */
using UnityEngine;


#pragma warning disable 109



[System.Serializable]
public class opC_Puz_Global : MonoBehaviour
{
    [System.NonSerialized]
    public static opC_Puz_Handler opC_Puz_HandlerScript = null;
}
