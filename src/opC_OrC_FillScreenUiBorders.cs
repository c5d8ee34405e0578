/*
 * Performs the same screen-fill scaling as the plain variant, but first subtracts the sizes of up
 * to four UI border elements from the screen before choosing a dimension. Each non-empty name is
 * looked up in the scene with GameObject.Find, and its RectTransform rect is read. The left and
 * right widths shrink the horizontal span, and the top and bottom heights shrink the vertical
 * span. The reduced spans then drive the same smallest, largest or radial choice, which is
 * converted to world units through the orthographic camera and written to this transform's local
 * scale. Init must run, from Awake, Start or a direct call, before Execute does anything.
 */
using UnityEngine;


#pragma warning disable 109

[System.Serializable]
public class opC_OrC_FillScreenUiBorders : MonoBehaviour
{
    public bool DoLog = false;

    public bool InitOnAwake = true;
    public bool InitOnStart = false;
    public bool ExecuteOnInit = true;
    private bool IsInitiated = false;

    public Camera TheOrtographicCamera = null;
    public opC_OrC_FillScreenStyle FillScreenStyle = opC_OrC_FillScreenStyle.FillSmallest;
    public float MultiplyFactor = 1.0f;
    /// <summary>
    /// Scene object names of the border UI elements. An empty string skips that side, leaving its
    /// rect zero-sized so nothing is subtracted.
    /// </summary>
    public string UiTopName = string.Empty;
    public string UiBottomName = string.Empty;
    public string UiLeftName = string.Empty;
    public string UiRightName = string.Empty;

    //#############################################################################

    //MARK LOG
    public virtual void Log(object TheMessage)
    {
        if (DoLog == true) Debug.Log("ScriptName : " + TheMessage);
    }

    //#############################################################################

    //MARK AWAKE
    public virtual void Awake()
    {
        Log("Awake");

        if (InitOnAwake == true) Init();
    }
    //MARK START
    public virtual void Start()
    {
        Log("Start");
        if (InitOnStart == true) Init();
    }

    //#############################################################################

    //MARK INIT
    public virtual void Init()
    {
        Log("Init");

        IsInitiated = true;

        if (this.TheOrtographicCamera == false) this.TheOrtographicCamera = Camera.main;

        if (ExecuteOnInit == true) Execute();
    }
    //MARK EXECUTE
    public virtual void Execute()
    {
        if (IsInitiated == false) { return; }
        Log("Execute");

        var Resolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
        var orthographicSize = TheOrtographicCamera.orthographicSize;

        // Pixels per world unit from the camera's vertical extent, e.g. 1080 × 0.5 / 5 = 108.
        var PixelPerUnit = Resolution.y * 0.5f / orthographicSize;

        var DesignedPixelScale = Vector3.one;

        float TheSmallestPixelDimension = 0;
        float TheLargestPixelDimension = 0;

        Rect UiTop = new Rect();
        Rect UiBottom = new Rect();
        Rect UiLeft = new Rect();
        Rect UiRight = new Rect();

        // The borders are looked up on every Execute, so resized borders are picked up whenever it
        // is called again.
        if (UiTopName.Length != 0)
        {
            var TheBorderGameObject = GameObject.Find(UiTopName);
            var TheBorderRectTransform = TheBorderGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
            UiTop = TheBorderRectTransform.rect;
        }
        if (UiBottomName.Length != 0)
        {
            var TheBorderGameObject = GameObject.Find(UiBottomName);
            var TheBorderRectTransform = TheBorderGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
            UiBottom = TheBorderRectTransform.rect;
        }
        if (UiLeftName.Length != 0)
        {
            var TheBorderGameObject = GameObject.Find(UiLeftName);
            var TheBorderRectTransform = TheBorderGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
            UiLeft = TheBorderRectTransform.rect;
        }
        if (UiRightName.Length != 0)
        {
            var TheBorderGameObject = GameObject.Find(UiRightName);
            var TheBorderRectTransform = TheBorderGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
            UiRight = TheBorderRectTransform.rect;
        }

        // Rect sizes are subtracted from the pixel resolution as they are. Example: 1920×1080 with
        // 200-wide left and right borders and a 100-high top gives 1520 by 980.
        var AreaLengthX = Resolution.x - UiLeft.width - UiRight.width;
        var AreaLengthY = Resolution.y - UiTop.height - UiBottom.height;

        // Continuing the example at 108 pixels per unit: FillSmallest uses 980 for a scale of
        // about 9.07, FillLargest uses 1520 for about 14.07, and FillRadial uses 1520 × 1.414 for
        // about 19.9.
        switch (FillScreenStyle)
        {
            case opC_OrC_FillScreenStyle.FillSmallest:
                TheSmallestPixelDimension = Mathf.Min(AreaLengthX, AreaLengthY);
                DesignedPixelScale *= (TheSmallestPixelDimension) / PixelPerUnit;
                break;
            case opC_OrC_FillScreenStyle.FillLargest:
                TheLargestPixelDimension = Mathf.Max(AreaLengthX, AreaLengthY);
                DesignedPixelScale *= (TheLargestPixelDimension) / PixelPerUnit;
                break;
            case opC_OrC_FillScreenStyle.FillRadial:
                TheLargestPixelDimension = Mathf.Max(AreaLengthX, AreaLengthY);
                var TheFactor = Vector3.Distance(new Vector3(1, 1, 0), new Vector3(0, 0, 0));
                DesignedPixelScale *= (TheLargestPixelDimension * TheFactor) / PixelPerUnit;
                break;

        }

        transform.localScale = DesignedPixelScale * MultiplyFactor;
    }

    //#############################################################################
}
