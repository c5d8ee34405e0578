/*
 * Narrows the touch area of the TouchRotate on the TouchRotateHandler object to the screen strip
 * between two named UI containers. It must run after TouchRotate.Init, which resets the area to
 * the full screen. That holds when TouchRotate initialises in Awake.
 */
using UnityEngine;

public class SetTouchRotateRect : MonoBehaviour
{
    #region Inspector variables

    public string TopContainerName = "DalleTiaUiInvisibleContainerTop(Clone)0";

    public string BottomContainerName = "DalleTiaUiInvisibleContainerBottom(Clone)14";
    #endregion
    
    #region Private variables

    #endregion
    
    public virtual new void Start()
    {
        // The TouchRotateHandler object must exist, or the GetComponent call below throws.
        GameObject TheTouchRotateHandler = GameObject.Find("TouchRotateHandler");

        TouchRotate TheTouchRotateScript = null;
        TheTouchRotateScript = TheTouchRotateHandler.GetComponent("TouchRotate") as TouchRotate;

        Rect TopRect = new Rect();
        GameObject TopContainerGameObject = GameObject.Find(TopContainerName);

        if (TopContainerGameObject != null)
        {
            RectTransform TheRectTransform = (RectTransform) TopContainerGameObject.GetComponent(typeof(RectTransform));

            TopRect = TheRectTransform.rect;
        }


        Rect BottomRect = new Rect();
        GameObject BottomContainerGameObject = GameObject.Find(BottomContainerName);

        if (BottomContainerGameObject != null)
        {
            RectTransform TheRectTransform = (RectTransform) BottomContainerGameObject.GetComponent(typeof(RectTransform));

            BottomRect = TheRectTransform.rect;
        }


        if(TheTouchRotateScript != null){

            // A container that is not found keeps a zero-size rect, so that side gets no margin. A
            // 1080x1920 screen with container heights 200 and 300 gives Rect(0, 200, 1080, 1420).
            TheTouchRotateScript.TheTouchArea = new Rect(0, TopRect.height, Screen.width, Screen.height - TopRect.height - BottomRect.height);
        }
    }
}
