/*
 * Draws the unlock popup on the shared UiHandler, with one button that is handed AcceptGameObject.
 * UnlockPopupDesignVersion picks one of two fixed layouts. Any value other than "0" or "1" would
 * draw nothing, because each branch does its own Init, SetMaxPointWidth and Draw.
 */
using UnityEngine;

public class UnlockAllPopupAndroid : MonoBehaviour
{
    #region Inspector variables

    public GameObject AcceptGameObject;
    #endregion
    
    #region Private variables

    #endregion
    
    public virtual new void Start()
    {
        UiHandler TheUiHandler = GlobalVariables.UiHandlerScript;


        float RetinaPixelsPerPoint = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;

        Vector2 ScreenPoints = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / RetinaPixelsPerPoint;

        float MinScreenPointsResolution = Mathf.Min(ScreenPoints.x, ScreenPoints.y);

        // The width cap is 640 points. For example, 828x1792 pixels at 2 pixels per point gives
        // 414x896 points, so 414 is used.
        MinScreenPointsResolution = Mathf.Min(640, MinScreenPointsResolution);


        // This is set to "1", so the UnlockPopupPage layout is the one built.
        string UnlockPopupDesignVersion = "1";
        // Layout "0" is a BottomPage with a header, a paragraph and an OK button. Each Row and
        // Column pair is closed before the next Row opens.
        if(UnlockPopupDesignVersion == "0"){
        TheUiHandler.Init(gameObject);
        TheUiHandler.SetMaxPointWidth(MinScreenPointsResolution);

        TheUiHandler.New("BottomPage");
        {
            TheUiHandler.New("Row");
            {
                TheUiHandler.New("Column");
                {
                    TheUiHandler.Text("Header", "Unlock All Animals!");
                    TheUiHandler.Text("Paragraph", "You deserve the full experience!");
                }
                TheUiHandler.End();
            }
            TheUiHandler.End();

            TheUiHandler.New("Row");
            {
                TheUiHandler.New("Column");
                {
                    TheUiHandler.New("InlineContainer");
                    TheUiHandler.Button("ButtonNoDelay", "OK", AcceptGameObject);
                    TheUiHandler.End();
                }
                TheUiHandler.End();
            }
            TheUiHandler.End();
        }
        TheUiHandler.End();

        TheUiHandler.Draw();
        }else if(UnlockPopupDesignVersion == "1"){
            TheUiHandler.Init(gameObject);
            TheUiHandler.SetMaxPointWidth(MinScreenPointsResolution);

            TheUiHandler.New("UnlockPopupPage");
            {
                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        TheUiHandler.Text("Bold", "Unlock to remove ads & play with all.");

                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();

                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        TheUiHandler.New("InlineContainer");
                        TheUiHandler.Button("ButtonNoDelay", "Yes, I want to unlock!", AcceptGameObject);
                        TheUiHandler.End();
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();
            }
            // This End closes UnlockPopupPage, and Draw must come after it.
            TheUiHandler.End();

            TheUiHandler.Draw();
        }
    }
}
