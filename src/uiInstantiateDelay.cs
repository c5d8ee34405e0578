/*
 * Waits a set number of FixedUpdate steps, then spawns each prefab in TheGameObjectsToInstantiate
 * and passes the spawned trigger components its target arrays. It then destroys itself. Awake
 * first moves it under the UiHandler's canvas.
 */
using UnityEngine;

[System.Serializable]
public class UiInstantiateDelay : MonoBehaviour
{
	public int InstantiateAfter;
	public GameObject[] TheGameObjectsToInstantiate;
	public GameObject[] BroadcastToGameObjects;
	public GameObject[] SendMessageToGameObjects;

    public UiInstantiateDelay()
    {


        InstantiateAfter = 30;
    }

    private int Clock;
	public virtual void Awake () {

        UiHandler ScriptUiHandler = GlobalVariables.UiHandlerScript;
        transform.SetParent(ScriptUiHandler.theCanvas.transform, false);
    }

	public virtual void FixedUpdate () {

        // Clock starts at 0 and rises only after this check, so with the default 30 the spawn
        // happens on the 31st FixedUpdate. A negative InstantiateAfter is never reached.
        if (Clock == InstantiateAfter)
        {
            for (int i = 0; i < TheGameObjectsToInstantiate.Length; i++)
            {

                GameObject TheInstance = Instantiate(TheGameObjectsToInstantiate[i], Vector3.zero, Quaternion.identity);

                opC_H_BroadCastTriggerId TempScriptBroadCastTriggerId = TheInstance.GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
                // Arrays are reference types, so every spawned instance shares this component's
                // target arrays rather than a copy.
                if (TempScriptBroadCastTriggerId)
                    TempScriptBroadCastTriggerId.BroadcastToGameObjects = BroadcastToGameObjects;

                opC_H_SendMessageTriggerId TempScriptSendMessageTriggerId = TheInstance.GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
                if (TempScriptSendMessageTriggerId)
                    TempScriptSendMessageTriggerId.SendMessageToGameObjects = SendMessageToGameObjects;
            }

            Destroy(gameObject);
        }
        Clock++;
    }
}
