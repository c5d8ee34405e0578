/*
 * Builds an invisible container along the bottom. It holds one row of four columns, and each
 * column contains one image. The width is the smaller screen side in points, capped at 480.
 */
using UnityEngine;

[System.Serializable]
public class ppFS_UiControlsBottom : MonoBehaviour
{
	public	GameObject RunGameObject;
	public	GameObject StillGameObject;
	public	GameObject SpecialOneGameObject;
	public	GameObject SpecialTwoGameObject;
		
	public virtual void Start()
	{
		UiHandler TheTorderenUiHandler = GlobalVariables.UiHandlerScript;
		
		float TheRetina 	= GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		Vector2 TheScreenResolution 	= GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution/TheRetina;
		float TheWidth 	= Mathf.Min(TheScreenResolution.x,TheScreenResolution.y);
			// The cap is 480 here. For example, 1242x2208 at 3 gives 414x736 points, so 414 is
			// used unchanged.
			TheWidth 			= Mathf.Min(480,TheWidth);
		TheTorderenUiHandler.Init(gameObject);
		TheTorderenUiHandler.SetMaxPointWidth(TheWidth);
		
		TheTorderenUiHandler.New("InvisibleContainerBottom");
			TheTorderenUiHandler.New("TopBottomRow");
				TheTorderenUiHandler.New("TopBottomColumn");
					// Each column wraps exactly one Image, given by two names. Adding a fifth item
					// needs its own New("TopBottomColumn") and End pair.
					TheTorderenUiHandler.Image("BottomImageButtonOne","BottomImageButtonImageOne");
				TheTorderenUiHandler.End();
				TheTorderenUiHandler.New("TopBottomColumn");
					TheTorderenUiHandler.Image("BottomImageButtonTwo","BottomImageButtonImageTwo");
				TheTorderenUiHandler.End();
				TheTorderenUiHandler.New("TopBottomColumn");
					TheTorderenUiHandler.Image("BottomImageButtonThree","BottomImageButtonImageThree");
				TheTorderenUiHandler.End();
				TheTorderenUiHandler.New("TopBottomColumn");
					TheTorderenUiHandler.Image("BottomImageButtonFour","BottomImageButtonImageFour");
				TheTorderenUiHandler.End();
			// Closes TopBottomRow, then InvisibleContainerBottom, leaving the nesting balanced for
			// Draw.
			TheTorderenUiHandler.End();
		TheTorderenUiHandler.End();
		
		TheTorderenUiHandler.Draw();
	}
	////////////////////////////////////	
}
