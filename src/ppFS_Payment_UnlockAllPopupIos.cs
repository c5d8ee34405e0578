/*
 * Builds the same two-header popup with a 320-point width cap. It has three buttons: "Ok!", "Buy
 * It Now", and "Restore My Upgrade", bound to RestoreGameObject.
 */
using UnityEngine;

[System.Serializable]
public class ppFS_Payment_UnlockAllPopupIos : MonoBehaviour
{
	public	GameObject ButtonGameObject;
	public	GameObject AcceptGameObject;
	public	GameObject RestoreGameObject;
public virtual void Start()
	{
		UiHandler TheTorderenUiHandler = GlobalVariables.UiHandlerScript;
		
		float TheRetina 	= GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		Vector2 TheScreenResolution 	= GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution/TheRetina;
		float TheWidth 	= Mathf.Min(TheScreenResolution.x,TheScreenResolution.y);
			// The smaller screen side in points is capped at 320. For example, 750x1334 at 2 gives
			// 375, which is cut to 320.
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
					// The restore button uses the same style as the buy button and hands over its
					// own object.
					TheTorderenUiHandler.Button("GreyButtonNoDelay","Restore My Upgrade",RestoreGameObject);
				TheTorderenUiHandler.End();
			TheTorderenUiHandler.End();
		TheTorderenUiHandler.End();
		
		TheTorderenUiHandler.Draw();
	}
	////////////////////////////////////	
}
