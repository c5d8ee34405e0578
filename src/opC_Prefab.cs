/*
 * Serializable named group of GameObjects, looked up by name by prefab components.
 */
using UnityEngine;


#pragma warning disable 109



[System.Serializable]
public class opC_Prefab
{
    public string TheName;
    public GameObject[] GameObjects = null;
}
