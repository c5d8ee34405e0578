/*
 * Static, non-serialized slot holding the active opC_PrefabHandler for other components.
 */
using UnityEngine;


#pragma warning disable 109



[System.Serializable]
public class opC_PrefabGlobalVariables : MonoBehaviour
{
    [System.NonSerialized]
    public static opC_PrefabHandler opC_PrefabHandlerScript = null;
}
