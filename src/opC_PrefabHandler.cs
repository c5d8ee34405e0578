/*
 * Named prefab groups; Awake publishes this instance globally, and a later Awake replaces it.
 */
using UnityEngine;



#pragma warning disable 109

[System.Serializable]
public class opC_PrefabHandler : MonoBehaviour
{
    public opC_Prefab[] Prefabs = null;

    //MARK AWAKE
    public virtual void Awake()
    {
        opC_PrefabGlobalVariables.opC_PrefabHandlerScript = this;
    }
}
