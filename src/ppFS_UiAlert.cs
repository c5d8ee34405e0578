/*
 * Builds a generic alert on demand through AddPopup. The header, message and button text come from
 * the caller, and the button is bound to ButtonGameObject.
 */
using UnityEngine;

[System.Serializable]
public class ppFS_UiAlert : MonoBehaviour
{
	public virtual void AddPopup(string TheHeader,string TheMessage,string TheButtonText,GameObject ButtonGameObject)
	{
		UiHandler TheTorderenUiHandler = GlobalVariables.UiHandlerScript;
		
		float TheRetina 	= GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		Vector2 TheScreenResolution 	= GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution/TheRetina;
		float TheWidth 	= Mathf.Min(TheScreenResolution.x,TheScreenResolution.y);
			// Width is the smaller screen side in points, capped at 300.
			TheWidth 			= Mathf.Min(300,TheWidth);

		TheTorderenUiHandler.Init(gameObject);
		TheTorderenUiHandler.SetMaxPointWidth(TheWidth);

		TheTorderenUiHandler.New("Popup");
			TheTorderenUiHandler.New("Row");
				TheTorderenUiHandler.New("Column");
					// A null or empty header or message is skipped entirely. For example,
					// AddPopup(null, "Saved", "", go) shows only a paragraph and an "Ok" button.
					if(!string.IsNullOrEmpty(TheHeader)) 		TheTorderenUiHandler.Text("Header",TheHeader);
					if(!string.IsNullOrEmpty(TheMessage)) 		TheTorderenUiHandler.Text("Paragraph",TheMessage);
					// An empty or null button label falls back to "Ok", so the button always has
					// text.
					if(string.IsNullOrEmpty(TheButtonText)) 	TheButtonText = "Ok";
					TheTorderenUiHandler.New("InlineContainer");
						TheTorderenUiHandler.Button("Button",TheButtonText,ButtonGameObject);
					TheTorderenUiHandler.End();
				TheTorderenUiHandler.End();
			TheTorderenUiHandler.End();
		TheTorderenUiHandler.End();

		TheTorderenUiHandler.Draw();
	}
	////////////////////////////////////	
}
