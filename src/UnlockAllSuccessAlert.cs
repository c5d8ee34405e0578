/*
 * Draws a purchase-success popup on the shared UiHandler, with a header, a paragraph and a
 * "Great!" button handed ButtonGameObject.
 */
using UnityEngine;

public class UnlockAllSuccessAlert : MonoBehaviour
{
    #region Inspector variables

    public GameObject ButtonGameObject;
    #endregion
    
    #region Private variables
    #endregion
    
    /// <summary>
    /// The popup is built in Awake rather than Start, so GlobalVariables.UiHandlerScript and
    /// ThePlatformResolutionData must already be set when this component awakes.
    /// </summary>
    public virtual new void Awake()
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
                    TheUiHandler.Text("Header", "Purchase Successful!");
                    TheUiHandler.Text("Paragraph", "You unlocked all content forever!");

                    TheUiHandler.New("InlineContainer");
                    TheUiHandler.Button("Button", "Great!", ButtonGameObject);
                    TheUiHandler.End();
                }
                TheUiHandler.End();
            }
            TheUiHandler.End();

        }
        // This closes Popup after Column and Row, so every New is matched before Draw.
        TheUiHandler.End();

        TheUiHandler.Draw();
    }
}
