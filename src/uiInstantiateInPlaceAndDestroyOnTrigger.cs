/*
 * Swaps its own UI object for a copy of TheGameObject after a matching trigger id. The id starts a
 * frame counter, and when the count is reached Update spawns the copy under the same parent. The
 * copy takes this object's anchored position, size and scale, and then this object is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class UiInstantiateInPlaceAndDestroyOnTrigger : MonoBehaviour
{
    public string[] TriggerIds;
	public GameObject TheGameObject;
	public bool DoReplaceWithGOVariable;

    public UiInstantiateInPlaceAndDestroyOnTrigger()
    {


        DoReplaceWithGOVariable = true;
        // -1 marks the idle state. A trigger sets the clock to 0 only from idle, so further
        // matching ids do not restart the wait.
        AnimationClock = -1;
        WaitForFrames = 15;
    }

    private int AnimationClock;
	public int WaitForFrames;

	public virtual void TriggerIdFromSendMessage ( string RecivedTriggerId  )
	{

		for (int i = 0; i < TriggerIds.Length; i++)
			if ( RecivedTriggerId ==  TriggerIds[i] && AnimationClock < 0)
				AnimationClock = 0;
	}


	public virtual void Start () {
		if (DoReplaceWithGOVariable)
		{
			GameObjectVariable TheGameObjectVariableScript = GetComponent(typeof(GameObjectVariable)) as GameObjectVariable;
			if (TheGameObjectVariableScript)
				TheGameObject = TheGameObjectVariableScript.TheGameObject;
		}

	}

	// Update is called once per frame
	public virtual void Update () {
		if(AnimationClock >= 0)
		{
			// The check runs before the increment, so with WaitForFrames at 15 the swap happens on
			// the 16th Update after the trigger.
			if (AnimationClock == WaitForFrames)
				InstantiateInPlaceAndDestroy();
			
			AnimationClock++;
		}
	}

	public virtual void InstantiateInPlaceAndDestroy ()
	{

		GameObject NewGameObject = Instantiate(TheGameObject) ;
		NewGameObject.transform.SetParent (transform.parent.transform, false);

		RectTransform NewRectTransform = NewGameObject.GetComponent("RectTransform") as RectTransform;
		// Anchors and pivot are not copied and stay as they are in TheGameObject.
		RectTransform RectTransformComponent = GetComponent("RectTransform") as RectTransform;
		
		NewRectTransform.anchoredPosition = RectTransformComponent.anchoredPosition;
		NewRectTransform.sizeDelta = RectTransformComponent.sizeDelta;
		NewRectTransform.localScale = RectTransformComponent.localScale;

		Destroy (gameObject);
	}
}
