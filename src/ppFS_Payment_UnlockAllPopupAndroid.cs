/*
 * Builds a popup with two header lines and two buttons. "Ok!" is bound to ButtonGameObject and
 * "Buy It Now" to AcceptGameObject. Its width is the screen's smaller side in points, capped at
 * 320.
 */
using UnityEngine;

[System.Serializable]
public class ppFS_Payment_UnlockAllPopupAndroid : MonoBehaviour
{
	public	GameObject ButtonGameObject;
	public	GameObject AcceptGameObject;
public virtual void Start()
	{
		UiHandler TheTorderenUiHandler = GlobalVariables.UiHandlerScript;
		
		float TheRetina 	= GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		Vector2 TheScreenResolution 	= GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution/TheRetina;
		float TheWidth 	= Mathf.Min(TheScreenResolution.x,TheScreenResolution.y);
			// For example, 600x1000 pixels at 2 pixels per point gives 300x500 points. That yields
			// 300, which stays under the 320 cap.
			TheWidth 			= Mathf.Min(320,TheWidth);

		TheTorderenUiHandler.Init(gameObject);
		TheTorderenUiHandler.SetMaxPointWidth(TheWidth);
		
		TheTorderenUiHandler.New("Popup");
			TheTorderenUiHandler.New("Row");
				TheTorderenUiHandler.New("Column");
					TheTorderenUiHandler.Text("Header","THE MOST POWERFUL SECRET...");
					TheTorderenUiHandler.Text("Header","Revealed At LVL 1000");
					TheTorderenUiHandler.Button("Button","Ok!",ButtonGameObject);
					TheTorderenUiHandler.Button("GreyButtonNoDelay","Buy It Now",AcceptGameObject);
				// Closes Column, Row and Popup in reverse order of opening.
				TheTorderenUiHandler.End();
			TheTorderenUiHandler.End();
		TheTorderenUiHandler.End();
		
		TheTorderenUiHandler.Draw();
	}
	////////////////////////////////////	
}
