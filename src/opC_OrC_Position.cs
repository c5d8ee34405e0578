/*
 * Places this object at a screen-relative point, expressed in the world units of an orthographic
 * camera. The position starts at the camera's x and y with this object's own z. It then moves to
 * an anchor given as screen fractions, adds a fraction of a chosen screen axis, and finally adds a
 * pixel offset scaled by the shared retina factor. Screen y runs downward for all three inputs, so
 * larger values move the object lower. Init supplies the camera and can run Execute; Execute must
 * be called again to follow camera moves or resolution changes.
 */
using UnityEngine;


#pragma warning disable 109


[System.Serializable]
public class opC_OrC_Position : MonoBehaviour
{
    public bool DoLog = false;

    public bool InitOnAwake = true;
    public bool InitOnStart = false;
    public bool ExecuteOnInit = true;
    private bool IsInitiated = false;

    public Camera TheOrtographicCamera = null;

    /// <summary>
    /// Anchor as fractions of the screen measured from the top-left corner: (0, 0) is top-left,
    /// (0.5, 0.5) the center and (1, 1) bottom-right.
    /// </summary>
    public Vector2 ScreenOrigo = new Vector2(0.5f, 0.5f);
    /// <summary>
    /// Which screen length a PercentualPosition fraction is measured against on each axis: the axis
    /// itself, the longer side or the shorter side.
    /// </summary>
    public ENUM_OrC_ScreenAxis PercentualAxisX = ENUM_OrC_ScreenAxis.Current;
    public ENUM_OrC_ScreenAxis PercentualAxisY = ENUM_OrC_ScreenAxis.Current;
    public Vector2 PercentualPosition = new Vector2();
    public Vector2 PixelPosition = new Vector2();
    /// <summary>
    /// Pixel offsets are multiplied by RetinaPixelsPerPoint divided by this value, so they apply
    /// unchanged when the two are equal.
    /// </summary>
    public float AtRetinaResolution = 2.0f;
    //#############################################################################

    //MARK LOG
    public virtual void Log(object TheMessage)
    {
        if (DoLog == true) Debug.Log("opC_OrC_Position : " + TheMessage);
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

        var PixelPerUnit = Resolution.y*0.5f / orthographicSize;

        var WorldPosition = Vector3.zero;
        WorldPosition.z = transform.position.z;
        WorldPosition.x = TheOrtographicCamera.transform.position.x;
        WorldPosition.y = TheOrtographicCamera.transform.position.y;

        var ScreenUnitLength = new Vector2();
        // Screen size in world units, e.g. 1920 / 108 ≈ 17.78 by 1080 / 108 = 10 at orthographic
        // size 5.
        ScreenUnitLength.x = Resolution.x / PixelPerUnit;
        ScreenUnitLength.y = Resolution.y / PixelPerUnit;

        // Shifts from the camera center to the anchor: x grows rightward from the left edge, and y
        // falls from the top edge.
        WorldPosition.x = WorldPosition.x - ScreenUnitLength.x * 0.5f + ScreenUnitLength.x * ScreenOrigo.x;
        WorldPosition.y = WorldPosition.y + ScreenUnitLength.y * 0.5f - ScreenUnitLength.y * ScreenOrigo.y;

        var PercentualAxis = new Vector2();

        // Example: Shortest with a PercentualPosition.x of 0.1 on a 17.78 by 10 screen adds 0.1 ×
        // 10 = 1 unit. A value matching no case adds nothing.
        switch (PercentualAxisX)
        {
            case ENUM_OrC_ScreenAxis.Current:
                PercentualAxis.x = ScreenUnitLength.x;
                break;
            case ENUM_OrC_ScreenAxis.Longest:
                PercentualAxis.x = Mathf.Max(ScreenUnitLength.x, ScreenUnitLength.y);
                break;
            case ENUM_OrC_ScreenAxis.Shortest:
                PercentualAxis.x = Mathf.Min(ScreenUnitLength.x, ScreenUnitLength.y);
                break;
        }
        PercentualAxis.x = PercentualAxis.x * PercentualPosition.x;
        WorldPosition.x = WorldPosition.x + PercentualAxis.x;

        switch (PercentualAxisY)
        {
            case ENUM_OrC_ScreenAxis.Current:
                PercentualAxis.y = ScreenUnitLength.y;
                break;
            case ENUM_OrC_ScreenAxis.Longest:
                PercentualAxis.y = Mathf.Max(ScreenUnitLength.x, ScreenUnitLength.y);
                break;
            case ENUM_OrC_ScreenAxis.Shortest:
                PercentualAxis.y = Mathf.Min(ScreenUnitLength.x, ScreenUnitLength.y);
                break;
        }
        PercentualAxis.y = PercentualAxis.y * PercentualPosition.y;
        // Subtracted so that positive fractions move down the screen, matching the anchor
        // convention.
        WorldPosition.y = WorldPosition.y - PercentualAxis.y;

        // Example: a PixelPosition.x of 54 with a retina ratio of 1 adds 54 / 108 = 0.5 units. The
        // y offset is negated for the same downward convention.
        WorldPosition.x = WorldPosition.x + ( PixelPosition.x * (GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint/AtRetinaResolution)) / PixelPerUnit;
        WorldPosition.y = WorldPosition.y + -( PixelPosition.y * (GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint/AtRetinaResolution)) / PixelPerUnit;

        transform.position = WorldPosition;
    }

    //#############################################################################
}
