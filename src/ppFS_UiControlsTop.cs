/*
 * Builds an invisible container along the top, with a fixed "LVL:25" text and a ProgressMeter
 * element. The width is capped at 480 points.
 */
using UnityEngine;

[System.Serializable]
public class ppFS_UiControlsTop : MonoBehaviour
{
	public virtual void Start()
	{
		UiHandler TheTorderenUiHandler = GlobalVariables.UiHandlerScript;
		
		float TheRetina 	= GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		Vector2 TheScreenResolution 	= GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution/TheRetina;
		float TheWidth 	= Mathf.Min(TheScreenResolution.x,TheScreenResolution.y);
			TheWidth 			= Mathf.Min(480,TheWidth);
		TheTorderenUiHandler.Init(gameObject);
		TheTorderenUiHandler.SetMaxPointWidth(TheWidth);
		
		TheTorderenUiHandler.New("InvisibleContainerTop");
			TheTorderenUiHandler.New("Row");
				TheTorderenUiHandler.New("Column");
					TheTorderenUiHandler.Text("LevelHUD","LVL:25");
					// The ProgressMeter node is opened and closed at once, so it carries no
					// children of its own.
					TheTorderenUiHandler.New("ProgressMeter");
					TheTorderenUiHandler.End();
				TheTorderenUiHandler.End();
			TheTorderenUiHandler.End();
		// The last End closes InvisibleContainerTop, and Draw then shows the layout.
		TheTorderenUiHandler.End();
		
		TheTorderenUiHandler.Draw();
	}

}
