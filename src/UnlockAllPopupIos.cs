/*
 * Draws the iOS unlock popup on the shared UiHandler, with an accept button handed
 * AcceptGameObject and a grey restore button handed RestoreGameObject. UnlockPopupDesignVersion
 * selects one of four layouts. Each branch calls Init, SetMaxPointWidth, its nested New and End
 * calls, and Draw, and a value outside "0" to "3" draws nothing. Every layout has three rows:
 * text, the accept button, and the restore button.
 */
using UnityEngine;

public class UnlockAllPopupIos : MonoBehaviour
{
    #region Inspector variables

    public GameObject AcceptGameObject;

    public GameObject RestoreGameObject;
    #endregion
    
    #region Private variables

    #endregion
    
    public virtual new void Start()
    {
        // Reading the shared handler and the resolution data requires GlobalVariables to be set up
        // before this Start runs.
        UiHandler TheUiHandler = GlobalVariables.UiHandlerScript;


        float RetinaPixelsPerPoint = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;

        Vector2 ScreenPoints = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / RetinaPixelsPerPoint;

        float MinScreenPointsResolution = Mathf.Min(ScreenPoints.x, ScreenPoints.y);

        // The cap is 640 points. For example, a 1536x2048 pixel screen at 2 pixels per point is
        // 768x1024 points, so the cap of 640 applies.
        MinScreenPointsResolution = Mathf.Min(640, MinScreenPointsResolution);

        // This is set to "3", so the last branch, the UnlockPopupPage layout, is the one built.
        string UnlockPopupDesignVersion = "3";
        // Layout "0" is a BottomPage with one bold line, an accept button and a restore button.
        if(UnlockPopupDesignVersion == "0"){

            // Each branch starts with Init and SetMaxPointWidth itself, and only the chosen branch
            // touches the UiHandler.
            TheUiHandler.Init(gameObject);
            TheUiHandler.SetMaxPointWidth(MinScreenPointsResolution);

            TheUiHandler.New("BottomPage");
            {
                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        TheUiHandler.Text("Bold", "Unlock all & remove ads.");

                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();

                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        // Both buttons use the NoDelay styles in every layout.
                        TheUiHandler.New("InlineContainer");
                        TheUiHandler.Button("ButtonNoDelay", "Yes, Upgrade Me Now.", AcceptGameObject);
                        TheUiHandler.End();
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();

                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        TheUiHandler.New("InlineContainer");
                        TheUiHandler.Button("GreyButtonNoDelay", "Restore Old Upgrade", RestoreGameObject);
                        TheUiHandler.End();
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();
            }
            TheUiHandler.End();

            // Draw is called once per branch, after its outermost End.
            TheUiHandler.Draw();
        }else if(UnlockPopupDesignVersion == "1"){
            TheUiHandler.Init(gameObject);
            TheUiHandler.SetMaxPointWidth(MinScreenPointsResolution);

            TheUiHandler.New("BottomPage");
            {
                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        TheUiHandler.Text("Bold", "Theres only one way to childrens hearts...");

                        TheUiHandler.Text("Paragraph", "...and thats unlocked apps.");
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();

                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        TheUiHandler.New("InlineContainer");
                        TheUiHandler.Button("ButtonNoDelay", "Yes, make me a great parent!", AcceptGameObject);
                        TheUiHandler.End();
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();

                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        TheUiHandler.New("InlineContainer");
                        TheUiHandler.Button("GreyButtonNoDelay", "Restore Purchases", RestoreGameObject);
                        TheUiHandler.End();
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();
            }
            TheUiHandler.End();

            TheUiHandler.Draw();
        }else if(UnlockPopupDesignVersion == "2"){
            TheUiHandler.Init(gameObject);
            TheUiHandler.SetMaxPointWidth(MinScreenPointsResolution);

            TheUiHandler.New("BottomPage");
            {
                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        TheUiHandler.Text("Bold", "Unlock & remove ads.");

                        TheUiHandler.Text("Paragraph", "Limited offer, Upgrade Now.");
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();

                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        TheUiHandler.New("InlineContainer");
                        TheUiHandler.Button("ButtonNoDelay", "Yes, Claim My Upgrade Now.", AcceptGameObject);
                        TheUiHandler.End();
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();

                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        TheUiHandler.New("InlineContainer");
                        TheUiHandler.Button("GreyButtonNoDelay", "Restore My Upgrade.", RestoreGameObject);
                        TheUiHandler.End();
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();
            }
            TheUiHandler.End();

            TheUiHandler.Draw();
        }else if(UnlockPopupDesignVersion == "3"){
            TheUiHandler.Init(gameObject);
            TheUiHandler.SetMaxPointWidth(MinScreenPointsResolution);

            // Each Row holds one Column and is closed before the next Row opens, so the three rows
            // are siblings inside the page.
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
                        // The button sits in its own InlineContainer, which is closed before the
                        // Column ends.
                        TheUiHandler.New("InlineContainer");
                        TheUiHandler.Button("ButtonNoDelay", "Yes, I want to unlock!", AcceptGameObject);
                        TheUiHandler.End();
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();

                TheUiHandler.New("Row");
                {
                    TheUiHandler.New("Column");
                    {
                        // The restore button uses the GreyButtonNoDelay style and
                        // RestoreGameObject, unlike the accept button.
                        TheUiHandler.New("InlineContainer");
                        TheUiHandler.Button("GreyButtonNoDelay", "Restore My Upgrade.", RestoreGameObject);
                        TheUiHandler.End();
                    }
                    TheUiHandler.End();
                }
                TheUiHandler.End();
            }
            // This End closes UnlockPopupPage, and the page and all its rows must be closed before
            // Draw.
            TheUiHandler.End();

            TheUiHandler.Draw();
        }
    }
}
