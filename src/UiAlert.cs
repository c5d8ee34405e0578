/*
 * Builds and draws a popup on the shared UiHandler with an optional header, an optional message
 * and one button that is handed ButtonGameObject. Popup, Row, Column and InlineContainer are
 * opened with New and closed with End in reverse order before Draw. The braces only mirror that
 * nesting.
 */
using UnityEngine;

public class UiAlert : MonoBehaviour
{
    #region Inspector variables
    #endregion
    
    #region Private variables
    #endregion
    
    public virtual void AddPopup(string TheHeader, string TheMessage, string TheButtonText, GameObject ButtonGameObject)
    {
        UiHandler TheUiHandler = GlobalVariables.UiHandlerScript;


        float RetinaPixelsPerPoint = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;

        Vector2 ScreenPoints = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / RetinaPixelsPerPoint;

        float MinScreenPointsResolution = Mathf.Min(ScreenPoints.x, ScreenPoints.y);

        // The width is the smaller screen side in points, capped at 320.
        MinScreenPointsResolution = Mathf.Min(320, MinScreenPointsResolution);


        TheUiHandler.Init(gameObject);
        TheUiHandler.SetMaxPointWidth(MinScreenPointsResolution);

        TheUiHandler.New("Popup");
        {
            TheUiHandler.New("Row");
            {
                TheUiHandler.New("Column");
                {
                    // A null or empty header or message is left out entirely, not drawn as empty
                    // text.
                    if (!string.IsNullOrEmpty(TheHeader))
                    {
                        TheUiHandler.Text("Header", TheHeader);
                    }

                    if (!string.IsNullOrEmpty(TheMessage))
                    {
                        TheUiHandler.Text("Paragraph", TheMessage);
                    }

                    // A null or empty label becomes "Ok", so the popup always gets a labelled
                    // button.
                    if(string.IsNullOrEmpty(TheButtonText))
                    {
                        TheButtonText = "Ok";
                    }
                    
                    TheUiHandler.New("InlineContainer");
                    TheUiHandler.Button("Button", TheButtonText, ButtonGameObject);
                    TheUiHandler.End();
                }
                TheUiHandler.End();
            }
            TheUiHandler.End();
        }
        TheUiHandler.End();

        TheUiHandler.Draw();
    }
}
