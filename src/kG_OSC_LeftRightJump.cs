 /*
  * Builds an on-screen control strip in Start through the shared UiHandler. Its width is the
  * screen's shorter side in points, capped at 480. A bottom container holds one row of three
  * columns showing the left, right and jump button images, and Draw renders the strip. Five New
  * calls are balanced by five End calls.
  */
 using UnityEngine;


[System.Serializable]
public class kG_OSC_LeftRightJump : MonoBehaviour
{

    public kG_OSC_LeftRightJump()
    {

    }

    public virtual void Start()
    {







		UiHandler ScriptUiHandler = GlobalVariables.UiHandlerScript;

		
		
		float TempRetinaPixelsPerPoint = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		Vector2 TempScreenPointResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution/TempRetinaPixelsPerPoint;
		// For example, 2048x1536 pixels at 2 pixels per point gives 1024x768 points, so the
		// shorter side is 768, and the next step caps it to 480.
		float MaxPointWidth = Mathf.Min( TempScreenPointResolution.x, TempScreenPointResolution.y );
		
		// Set Max Size
		MaxPointWidth = Mathf.Min( 480, MaxPointWidth );
		
		ScriptUiHandler.Init(gameObject);
		ScriptUiHandler.SetMaxPointWidth(MaxPointWidth);
		

		
		ScriptUiHandler.New("GamePadContainerBottom");//The 2 GamePads


		ScriptUiHandler.New("TopBottomRow");



		ScriptUiHandler.New("TopBottomColumn");//ButtonLeft

		ScriptUiHandler.Image("Image","ButtonLeft");


		ScriptUiHandler.End();





		ScriptUiHandler.New("TopBottomColumn");//GamePadRight

		ScriptUiHandler.Image("Image","ButtonRight");


		ScriptUiHandler.End();






		ScriptUiHandler.New("TopBottomColumn");//ButtonJump

		ScriptUiHandler.Image("Image","ButtonJump");


		ScriptUiHandler.End();





		ScriptUiHandler.End();





		ScriptUiHandler.End();

		ScriptUiHandler.Draw();






    }

}
