/*
 * Merges this component's named prefab groups into the globally registered handler during Awake,
 * so the handler must have registered itself first. Groups with a matching name overwrite the
 * handler's entries in place; if several local groups share a name, the last one wins. Local
 * groups that match nothing are appended in their order, e.g. a handler [A, B] with local [B', C]
 * becomes [A, B', C].
 */
using UnityEngine;


#pragma warning disable 109


using UnityScript.Lang;
[System.Serializable]
public class opC_PrefabHandlerOverwriteOrAdd : MonoBehaviour
{
    public opC_Prefab[] Prefabs = null;

    //MARK AWAKE
    public virtual void Awake()
    {
        int i = 0;
        int j = 0;

        bool[] WereUsed = new bool[Prefabs.Length];

        opC_PrefabHandler TheFirstLevelPrefabHandler = opC_PrefabGlobalVariables.opC_PrefabHandlerScript;

        var TheIterativeLength = TheFirstLevelPrefabHandler.Prefabs.Length;

        for(i = 0; i < TheIterativeLength; i++)
        {
            for(j = 0; j < Prefabs.Length; j++)
            {
                if(TheFirstLevelPrefabHandler.Prefabs[i].TheName == Prefabs[j].TheName)
                {
                    TheFirstLevelPrefabHandler.Prefabs[i] = Prefabs[j];
                    WereUsed[j] = true;
                }
            }
        }

        // UnityScript Array collecting the indices of local groups that no handler entry matched.
        var TheUnusedIndices = new Array();

        for(i = 0; i < WereUsed.Length; i++)
        {
            if(WereUsed[i] == false) TheUnusedIndices.push(i);
        }

        var TheNewPrefabs = new opC_Prefab[TheIterativeLength + TheUnusedIndices.length];

        for (i = 0; i < TheIterativeLength; i++)TheNewPrefabs[i] = TheFirstLevelPrefabHandler.Prefabs[i];

        for (i = 0; i < TheUnusedIndices.length; i++) TheNewPrefabs[TheIterativeLength + i] = Prefabs[(int)TheUnusedIndices[i]];

        TheFirstLevelPrefabHandler.Prefabs = TheNewPrefabs;
    }
}
