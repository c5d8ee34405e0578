/*
 * Draws a bottom bar of four image buttons using the shared UiHandler. Each button sits in its own
 * TopBottomColumn inside one TopBottomRow of an InvisibleContainerBottom.
 */
using UnityEngine;

public class UiInteractiveAnimalsControlsBottom : MonoBehaviour
{
    #region Inspector variables

    public GameObject RunGameObject;
    public GameObject StillGameObject;
    public GameObject SpecialOneGameObject;
    public GameObject SpecialTwoGameObject;
    #endregion
    
    #region Private variables
    #endregion
    
    public virtual new void Start()
    {
        UiHandler TheUiHandler = GlobalVariables.UiHandlerScript;


        float RetinaPixelsPerPoint = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;

        Vector2 ScreenPoints = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / RetinaPixelsPerPoint;

        float MinScreenPointsResolution = Mathf.Min(ScreenPoints.x, ScreenPoints.y);

        // The cap here is 480 points. For example, 2048x1536 pixels at 2 pixels per point gives
        // 1024x768 points, the minimum is 768, and that is capped to 480.
        MinScreenPointsResolution = Mathf.Min(480, MinScreenPointsResolution);

        TheUiHandler.Init(gameObject);
        TheUiHandler.SetMaxPointWidth(MinScreenPointsResolution);

        TheUiHandler.New("InvisibleContainerBottom");
        {
            TheUiHandler.New("TopBottomRow");
            {
                // Each column is closed with End before the next one opens, so the four columns
                // are siblings in the row.
                TheUiHandler.New("TopBottomColumn");
                TheUiHandler.Image("ImageButtonFive", "MotionOneImageButton");
                TheUiHandler.End();

                TheUiHandler.New("TopBottomColumn");
                TheUiHandler.Image("ImageButtonSix", "MotionTwoImageButton");
                TheUiHandler.End();

                TheUiHandler.New("TopBottomColumn");
                TheUiHandler.Image("ImageButtonSeven", "MotionThreeImageButton");
                TheUiHandler.End();

                TheUiHandler.New("TopBottomColumn");
                TheUiHandler.Image("ImageButtonEight", "MotionFourImageButton");
                TheUiHandler.End();
            }
            TheUiHandler.End();
        }
        // The last two End calls close TopBottomRow and then InvisibleContainerBottom. Draw
        // follows once every container is closed.
        TheUiHandler.End();

        TheUiHandler.Draw();
    }
}
