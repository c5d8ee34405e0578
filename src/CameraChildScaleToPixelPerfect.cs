/*
 * Scales a GameObject uniformly so that its size follows the width of the camera's view at the
 * object's local depth, adjusted for screen orientation. Awake reads the screen size and fills in
 * missing references, then ScaleToPixelPerfect reads the depth, asks solveBX for the view width
 * there and writes the scale. The screen fields must be set by Awake before either method runs.
 */
using UnityEngine;

public class CameraChildScaleToPixelPerfect : MonoBehaviour
{
    #region Inspector variables

    public bool ScaleToPixelPerfectAtAwake = true;

    public Camera CameraToUse;

    public GameObject GameObjectToScale;
    #endregion
    
    #region Private variables

    int ScaleOneUnitToPixelSize = 64;
    
    float CameraDistanceFromOrigo = -10;

    float BackgroundPositionZ;

    float ScreenWidth;
    float ScreenHeight;
    #endregion
    
    public virtual new void Awake()
    {
        ScreenWidth = Screen.width;
        ScreenHeight = Screen.height;
        // This is the larger screen side. With ScreenWidth as the divisor below, the ratio is 1 in
        // landscape and height over width in portrait, so 1080x1920 gives about 1.78.
        ScaleOneUnitToPixelSize = (int)Mathf.Max(ScreenWidth,ScreenHeight);

        if (GameObjectToScale == null)
        {
            GameObjectToScale = gameObject;
        }
        if (CameraToUse == null)
        {
            CameraToUse = Camera.main;
        }
        if (ScaleToPixelPerfectAtAwake == true)
        {
            ScaleToPixelPerfect();
        }
    }

    public virtual float solveBX()
    {
        float Depth = BackgroundPositionZ;

        float FieldOfView = (CameraToUse.GetComponent<Camera>().fieldOfView);

        float HalfAngleRadians = FieldOfView*0.5f*Mathf.PI/180.0f;

        float HalfWidth = Mathf.Tan(HalfAngleRadians) * Depth;

        float  Aspect = ScreenWidth/ScreenHeight;

        // This is the full view width at the object's depth, derived from the vertical field of
        // view. For example, 60 degrees, depth 10 and aspect 16/9 give tan(30°)·10 ≈ 5.77, then
        // ×1.78 ≈ 10.26, then ×2 ≈ 20.5. A negative depth gives a negative width.
        return HalfWidth*Aspect*2;
    }

    public virtual new void ScaleToPixelPerfect()
    {
        BackgroundPositionZ = GameObjectToScale.transform.localPosition.z;

        float PixelPerUnit = ScreenWidth;

        float ScreenScale = ScaleOneUnitToPixelSize/PixelPerUnit;

        Debug.Log(ScreenScale);

        float PixelScaleX = solveBX() * ScreenScale;

        float PixelScaleY = PixelScaleX;

        Vector3 ResultScale = GameObjectToScale.transform.localScale;

        // The result is localScale equal to PixelScaleX on every axis.
        ResultScale.x = PixelScaleX;
        ResultScale.y = PixelScaleX;
        ResultScale.z = PixelScaleX;
        GameObjectToScale.transform.localScale = ResultScale;
    }
}
