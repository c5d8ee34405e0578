/*
 * Scales the anchored position by the platform's pixels per point once in Awake, so (10, 20) at 3
 * becomes (30, 60).
 */
using UnityEngine;

[System.Serializable]
public class UiRetinaAnchoredPosition : MonoBehaviour
{




    public UiRetinaAnchoredPosition()
    {



    }



	// Use this for initialization
	public virtual void Awake () {
		
		float PPP = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;


		RectTransform TheRectTransform = GetComponent(typeof(RectTransform)) as RectTransform;
		TheRectTransform.anchoredPosition *= PPP;

	}
	


	
}
