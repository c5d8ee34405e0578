/*
 * Scatters a set number of randomly picked prefab copies across the area an orthographic camera
 * shows, with that area computed from the screen aspect and the orthographic size. Each copy gets
 * a uniform random x and y inside that area, shifted by OffsetScreen in fractions of the screen
 * size. Its depth steps from TheMinPositionZ toward TheMaxPositionZ according to its index. Init
 * resolves the camera and parent, defaulting to the main camera and to this object, and then
 * optionally runs Execute. Every later Execute call adds another batch.
 */
using UnityEngine;


#pragma warning disable 109

[System.Serializable]
public class opC_OrC_InstantiateBasedOnScreen : MonoBehaviour
{
    public bool DoLog = false;

    public bool InitOnAwake = true;
    public bool InitOnStart = false;
    public bool ExecuteOnInit = true;
	private bool IsInitiated =  false;

    public Camera TheOrtographicCamera = null;

    public GameObject[] GameObjectsToInstantiate = null;

    public int InstantateCount = 0;

    public Vector2 OffsetScreen = new Vector2(0, 0);

    public float TheMinPositionZ = -8;

    public float TheMaxPositionZ = -8;


    public GameObject ParentGameObject = null;
    //#############################################################################

    //MARK LOG
    public virtual void Log(object TheMessage)
    {
        if (DoLog == true) Debug.Log("opC_OrC_InstantiateBasedOnScreen : " + TheMessage);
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
        if (this.ParentGameObject == false) this.ParentGameObject = this.gameObject;

        if (ExecuteOnInit == true) Execute();
    }
    //MARK EXECUTE
    public virtual void Execute()
    {
        if (IsInitiated == false) { return; }
        Log("Execute");

        var Resolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
        var orthographicSize = TheOrtographicCamera.orthographicSize;

        var ResolutionRatio = Resolution.x / Resolution.y;

        // Visible area in world units: 2 × orthographicSize high and that times the aspect wide,
        // e.g. about 17.78 by 10 for size 5 at 1920×1080.
        Vector2 UnitScreenDimensions = new Vector2(orthographicSize * 2  * ResolutionRatio, orthographicSize * 2);

        Log(UnitScreenDimensions);

        GameObject TheInstance = null;
		int TheChosen = 0;

        for(int i = 0; i < InstantateCount; i++)
        {

            // Integer Random.Range excludes its upper bound, so every index of the array can be
            // chosen.
            TheChosen = Random.Range(0, GameObjectsToInstantiate.Length);

            TheInstance = Instantiate(GameObjectsToInstantiate[TheChosen]);

            // Positions are centered on the world origin, not on the camera; an OffsetScreen of
            // (0.5, 0) moves the range half a screen width right. Depth is min + (max − min) × i /
            // count, so for a count of 4 from −8 to −4 the copies sit at −8, −7, −6 and −5 and
            // never reach the max.
            TheInstance.transform.position = new Vector3(-UnitScreenDimensions.x * 0.5f + UnitScreenDimensions.x * UnityEngine.Random.Range(0f, 1f) + UnitScreenDimensions.x * OffsetScreen.x,
                                                         -UnitScreenDimensions.y * 0.5f + UnitScreenDimensions.y * UnityEngine.Random.Range(0f, 1f) + UnitScreenDimensions.y * OffsetScreen.y,
                                                         TheMinPositionZ + (TheMaxPositionZ - TheMinPositionZ) * (i / (InstantateCount + 0f)) );
            
            // Keeping the world position preserves the placement just computed under any parent
            // transform.
            TheInstance.transform.SetParent(ParentGameObject.transform, true);
        }

    }

    //#############################################################################
}
