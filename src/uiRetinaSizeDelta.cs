/*
 * Multiplies sizeDelta by pixels-per-point over RetinaLevel once in Awake. At 1 pixel per point
 * and the default level 2, a 100x40 size becomes 50x20.
 */
using UnityEngine;

[System.Serializable]
public class UiRetinaSizeDelta : MonoBehaviour
{
	public float RetinaLevel;

    public UiRetinaSizeDelta()
    {


        RetinaLevel = 2;
    }



	// Use this for initialization
	public virtual void Awake () {
		
		float PPP = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;


		RectTransform TheRectTransform = GetComponent(typeof(RectTransform)) as RectTransform;

		
		float RetinaSize = PPP/RetinaLevel;
		
		
		Vector2 NewSizeDelta = TheRectTransform.sizeDelta*RetinaSize;

		TheRectTransform.sizeDelta = new Vector2(NewSizeDelta.x,NewSizeDelta.y);

	}
	



	
}
