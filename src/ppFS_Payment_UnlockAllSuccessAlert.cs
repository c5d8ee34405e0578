/*
 * Builds a one-button alert with a header, a paragraph and a "Sweet!" button bound to
 * ButtonGameObject. The width is capped at 300 points.
 */
using UnityEngine;

[System.Serializable]
public class ppFS_Payment_UnlockAllSuccessAlert : MonoBehaviour
{
	public	GameObject ButtonGameObject;
	
/// <summary>
/// Uses Awake rather than Start, so the alert is built as soon as the object is loaded, before
/// Start runs on it.
/// </summary>
public virtual void Awake()
	{
		UiHandler TheTorderenUiHandler = GlobalVariables.UiHandlerScript;
		
		float TheRetina 	= GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		Vector2 TheScreenResolution 	= GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution/TheRetina;
		float TheWidth 	= Mathf.Min(TheScreenResolution.x,TheScreenResolution.y);
			// The cap here is 300, not 320. For example, a 360-point side is cut to 300.
			TheWidth 			= Mathf.Min(300,TheWidth);

		TheTorderenUiHandler.Init(gameObject);
		TheTorderenUiHandler.SetMaxPointWidth(TheWidth);
		
		TheTorderenUiHandler.New("Popup");
			TheTorderenUiHandler.New("Row");
				TheTorderenUiHandler.New("Column");
					TheTorderenUiHandler.Text("Header","THE MOST POWERFUL SECRET IS UNLOCKED!");
					TheTorderenUiHandler.Text("Paragraph","Use This Fidget Spinner To Level Up Extremely Fast!");
					// The single button sits inside its own inline container, closed before the
					// column ends.
					TheTorderenUiHandler.New("InlineContainer");
						TheTorderenUiHandler.Button("Button","Sweet!",ButtonGameObject);
					TheTorderenUiHandler.End();
				TheTorderenUiHandler.End();
			TheTorderenUiHandler.End();
		TheTorderenUiHandler.End();
		
		TheTorderenUiHandler.Draw();
	}
	////////////////////////////////////	
}
