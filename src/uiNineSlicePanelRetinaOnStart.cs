using UnityEngine;

/// <summary>
/// Scales the panel by PPP/RetinaLevel and divides its size by the same factor. The on-screen
/// footprint stays the same while the nine-slice borders draw at density scale.
/// </summary>
[System.Serializable]
public class UiNineSlicePanelRetinaOnStart : MonoBehaviour
{
	public float RetinaLevel;

    public UiNineSlicePanelRetinaOnStart()
    {


        RetinaLevel = 2;
    }

	public virtual void Start () {
		Debug.Log("NineSlice");

		// Get PPP
		UiHandler ScriptUiHandler = GlobalVariables.UiHandlerScript;	
		float PPP = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;

		// Get NewSize from RT
		GameObject TheGameObject = gameObject;

		// Get Childrens
		GameObject[] BackUpGameObjects = new GameObject[TheGameObject.transform.childCount];


		// Each SetParent removes child 0, so index 0 is always the next child. Using i here would
		// skip children.
		for(int i = 0; i < BackUpGameObjects.Length; i++)
		{
			// Copy Childs
			BackUpGameObjects[i] = TheGameObject.transform.GetChild(0).gameObject;
			
			// Make Them Childs Not Addicted With The Mother RT
			BackUpGameObjects[i].transform.SetParent(ScriptUiHandler.theCanvas.transform , true);
		}

		
		
		// Calc New Scale & Size
		float RetinaScale = PPP/RetinaLevel;
		// PPP 3 and RetinaLevel 2 give a scale of 1.5 and a size factor of 0.667. A 300x120 rect
		// becomes 200x80, drawn 1.5x as 300x120.
		float RetinaSize = RetinaLevel/PPP;
		
		// Set New Scale & Size
		RectTransform TheRectTransform = TheGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
		Vector2 NewSize = TheRectTransform.rect.size*RetinaSize;

		TheRectTransform.localScale = new Vector3(RetinaScale,RetinaScale,RetinaScale);
		// sizeDelta equals the rect size only when anchorMin equals anchorMax.
		TheRectTransform.sizeDelta = NewSize;
		
		
		// Get Childs Back And Changing Them Parent Back To Mother
		for(int i = 0; i < BackUpGameObjects.Length; i++)
		{
			// Keeping world values gives children a local scale of 1/RetinaScale, so their
			// on-screen size does not change.
			BackUpGameObjects[i].transform.SetParent( TheGameObject.transform , true);
		}


		// The Vector3 converts implicitly to Vector2, so receivers get only x and y.
		SendStartScaleToTargets(new Vector3(RetinaScale,RetinaScale,RetinaScale));


	}




	
	public virtual void SendStartScaleToTargets ( Vector2 NewStartScale  )
	{
		
		// Goes only to components on this object. DontRequireReceiver avoids an error when none
		// handles it.
		gameObject.SendMessage("SetStartScaleFromSendMessage",NewStartScale  , SendMessageOptions.DontRequireReceiver);

	}



}
