using UnityEngine;

/// <summary>
/// Scales an object, by default this one, to the view width of a perspective camera at the object's
/// local z.
/// </summary>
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
        // The larger screen side replaces the initial 64.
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

    /// <summary>
    /// Frustum width at depth z is 2 * tan(fov / 2) * z * aspect. With fov 60, z 10 and 16:9, that
    /// is about 20.5.
    /// </summary>
    public virtual float solveBX()
    {
        float camZ = BackgroundPositionZ;

        float beta = (CameraToUse.GetComponent<Camera>().fieldOfView);

        float gamma = beta*0.5f*Mathf.PI/180.0f;

        float delta = Mathf.Tan(gamma) * camZ;

        float  EPS = ScreenWidth/ScreenHeight;

        return delta*EPS*2;
    }

    public virtual new void ScaleToPixelPerfect()
    {
        BackgroundPositionZ = GameObjectToScale.transform.localPosition.z;

        float PixelPerUnit = ScreenWidth;

        // The larger side divided by the width: 1 in landscape, and 1920/1080, about 1.78, in
        // portrait.
        float ScreenScale = ScaleOneUnitToPixelSize/PixelPerUnit;

        Debug.Log(ScreenScale);

        float PixelScaleX = solveBX() * ScreenScale;

        // Y and Z take the X value, so the object is scaled the same on all three axes.
        float PixelScaleY = PixelScaleX;

        Vector3 ResultScale = GameObjectToScale.transform.localScale;

        var tmp = ResultScale;
        float TmpX;
        float TmpY;
        float TmpZ;

        // Each axis is written back through localScale one at a time. The result is localScale
        // equal to PixelScaleX on every axis.
        tmp.x = TmpX = PixelScaleX;
        GameObjectToScale.transform.localScale = tmp;

        TmpY = PixelScaleX;
        tmp = GameObjectToScale.transform.localScale;
        tmp.y = TmpY;
        GameObjectToScale.transform.localScale = tmp;

        TmpZ = PixelScaleX;
        tmp = GameObjectToScale.transform.localScale;
        tmp.z = TmpZ;
        GameObjectToScale.transform.localScale = tmp;
    }
}
