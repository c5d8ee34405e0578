/*
 * Multiplies the local x and y scale by pixels-per-point over RetinaLevel once in Awake, leaving z
 * unchanged. At 3 pixels per point and the default level 2, a scale of 1 becomes 1.5.
 */
using UnityEngine;

[System.Serializable]
public class UiRetinaLocalScale : MonoBehaviour
{
	public float RetinaLevel;

    public UiRetinaLocalScale()
    {


        RetinaLevel = 2;
    }



	// Use this for initialization
	public virtual void Awake () {
		
		float PPP = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;


		RectTransform TheRectTransform = GetComponent(typeof(RectTransform)) as RectTransform;

		
		float RetinaScale = PPP/RetinaLevel;
		

		Vector2 OldLocalScale = TheRectTransform.localScale;

		TheRectTransform.localScale = new Vector3(OldLocalScale.x*RetinaScale, OldLocalScale.y*RetinaScale, TheRectTransform.localScale.z);

	}
	



	
}
