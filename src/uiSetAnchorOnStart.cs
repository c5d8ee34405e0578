/*
 * Re-anchors this RectTransform a single time, on Start when TriggerAtStart is set. It moves the
 * anchors to TheAnchoMin and TheAnchoMax, centre by default, and keeps the old width and height.
 * It scales the old anchored position by StartPositionMultiplier and shifts y using the height
 * plus any UiSpacings top and bottom margins.
 */
using UnityEngine;

[System.Serializable]
public class UiSetAnchorOnStart : MonoBehaviour
{
	public bool TriggerAtStart;
	public Vector2 StartPositionMultiplier;
    public Vector2 TheAnchoMin;
    public Vector2 TheAnchoMax;


    public UiSetAnchorOnStart()
    {


        TriggerAtStart = true;
        StartPositionMultiplier = new Vector2(1, 1);
        TheAnchoMin = new Vector2(0.5f, 0.5f);
        TheAnchoMax = new Vector2(0.5f, 0.5f);
    }

    /// <summary>
    /// Once this count is above zero, AnchorAtCenterMiddle returns at once.
    /// </summary>
    int CallCount;

	// Use this for initialization
	public virtual void Start () 
	{
		if (TriggerAtStart)
			AnchorAtCenterMiddle();
	}


	public virtual void AnchorAtCenterMiddle ()
	{

		
		if (CallCount > 0) return;// Do Only Once

		RectTransform RectTransformComponent = (RectTransform)GetComponent(typeof(RectTransform));
		// Size and position are read before the anchors change, so the original values can be
		// written back afterwards.
		Rect TheRect = RectTransformComponent.rect;
		Vector2 CurrentAnchoredPosition = RectTransformComponent.anchoredPosition;

		
		
		// Set Anchors
		RectTransformComponent.anchorMin = TheAnchoMin;
		RectTransformComponent.anchorMax = TheAnchoMax;
		
		RectTransformComponent.sizeDelta = new Vector2( TheRect.width, TheRect.height);
		
		CurrentAnchoredPosition.x = CurrentAnchoredPosition.x * StartPositionMultiplier.x;
		CurrentAnchoredPosition.y = CurrentAnchoredPosition.y * StartPositionMultiplier.y;
		

		
		// Find Correct Height
		float CurrentYSize = TheRect.height;
		float XSize = TheRect.width;
		UiSpacings TheScriptUiSpacings = GetComponent("UiSpacings") as UiSpacings;
		
		if (TheScriptUiSpacings)
		{
			CurrentYSize += TheScriptUiSpacings.TheMargins.Top;
			CurrentYSize += TheScriptUiSpacings.TheMargins.Bottom;
		}
		
		
		
		// Fix Pivot Anchor
        float DiffernceMiddle = CurrentYSize*0.5f - ( CurrentYSize * RectTransformComponent.anchorMax.y );
		
		
		// The shift is the height times (0.5 minus anchorMax.y), which is zero for the centred
		// default. With anchorMax.y 1, height 100 and margins of 10 and 10, it is 60 minus 120,
		// moving y down by 60.
		CurrentAnchoredPosition.y +=  DiffernceMiddle ;
		
		
		
		RectTransformComponent.anchoredPosition = CurrentAnchoredPosition;
		
		CallCount++;

		return;

	}



}
