/*
 * Scales this object so that, in an orthographic camera's world units, it matches a chosen screen
 * pixel length: the shorter side, the longer side, or the longer side times the square root of
 * two. Awake or Start call Init when their flags are set. Init marks the component ready, falls
 * back to the main camera and may run Execute at once. Execute can be called again later to
 * rescale, and it does nothing before Init has run.
 */
using UnityEngine;


#pragma warning disable 109


[System.Serializable]
public class opC_OrC_FillScreen : MonoBehaviour
{
    public bool DoLog = false;

    public bool InitOnAwake = true;
    public bool InitOnStart = false;
    public bool ExecuteOnInit = true;
    private bool IsInitiated = false;

    public Camera TheOrtographicCamera = null;
    public opC_OrC_FillScreenStyle FillScreenStyle = opC_OrC_FillScreenStyle.FillSmallest;
    public float MultiplyFactor = 1.0f;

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

        // Unity's object-to-bool test treats an unassigned or destroyed camera as false, so either
        // case falls back to Camera.main.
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

        // Screen pixels per world unit: the camera shows 2 × orthographicSize units vertically, so
        // 1080 pixels at size 5 gives 1080 × 0.5 / 5 = 108.
        float PixelPerUnit = Resolution.y * 0.5f / orthographicSize;

        Vector3 DesignedPixelScale = Vector3.one;

        float TheSmallestPixelDimension = 0;
        float TheLargestPixelDimension = 0;

        // With 1920×1080 and 108 pixels per unit, FillSmallest gives 1080 / 108 = 10, FillLargest
        // 1920 / 108 ≈ 17.8 and FillRadial 17.8 × 1.414 ≈ 25.1. A style matching no case leaves
        // the scale at one.
        switch (FillScreenStyle)
        {
            case opC_OrC_FillScreenStyle.FillSmallest:
                TheSmallestPixelDimension = Mathf.Min(Resolution.x, Resolution.y);
                DesignedPixelScale *= (TheSmallestPixelDimension) / PixelPerUnit;
                break;
            case opC_OrC_FillScreenStyle.FillLargest:
                TheLargestPixelDimension = Mathf.Max(Resolution.x, Resolution.y);
                DesignedPixelScale *= (TheLargestPixelDimension) / PixelPerUnit;
                break;
            case opC_OrC_FillScreenStyle.FillRadial:
                TheLargestPixelDimension = Mathf.Max(Resolution.x, Resolution.y);
                // Length of the (1, 1) diagonal, which is the square root of two.
                var TheFactor = Vector3.Distance(new Vector3(1, 1, 0), new Vector3(0, 0, 0));
                DesignedPixelScale *= (TheLargestPixelDimension * TheFactor) / PixelPerUnit;
                break;
            
        }

        // The scale is uniform, so MultiplyFactor applies to z as well as x and y.
        transform.localScale = DesignedPixelScale * MultiplyFactor;
    }

    //#############################################################################
}
