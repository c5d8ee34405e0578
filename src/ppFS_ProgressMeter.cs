using UnityEngine;

/// <summary>
/// Scales the clockwise meter to the part of the current level still to go. It reads
/// LevelUpDistance and Progress from ppFS_HandlerScript every frame.
/// </summary>
[System.Serializable]
public class ppFS_ProgressMeter : MonoBehaviour
{
	// Probably don't need to edit the script below.
	public 	bool DoLog 			= false;
	public 	bool InitOnAwake 	= true;		// Call Init() on Awake
    public 	bool InitOnStart 	= false;	// Call Init() on Start
    public 	bool ExecuteOnInit 	= true;		// Call Execute() at the end of Init()
    private bool IsInitiated 	= false;	// When script is Initiated, this variable is set to true. Update() will only run when this is set to true. This prevents Update() from running when Disabled.
    
    public GameObject ClockWiseMeter;
    public RectTransform ClockWiseMeterRectTransfrom;
    public GameObject ReverseClockWiseMeter;
    public RectTransform ReverseClockWiseMeterRectTransfrom;
	    
    // This is called to log messages to the console if 'DoLog' is set to true.
    // This is usefull for testing purposes.
    public virtual void Log(object TheMessage)
	{
		if(DoLog)
		{
            Debug.Log("ScriptName : " + TheMessage);
		}
	}

	////////////////////////////////////////////////////
	
	public virtual void Awake()								// 'Awake' is similar to 'Start'. When loading the project "Awake" is called before "Start"
    {
    	Log("Awake");
        if(InitOnAwake)
        {
        	Init();
        }
    }
    
	////////////////////////////////////////////////////

	public virtual void Start()								// 'Start' is similar to 'Awake'. When loading the project "Awake" is called before "Start"
    {
    	Log("Start");
        if(InitOnStart)
        {
        	Init();
        }
    }
	
	////////////////////////////////////////////////////

    public virtual void Init()									// In Init we should cache all the GameObjects and Components our Script will need to work
    {
    	Log("Init");
        IsInitiated 					= true;     // Script has been initiated

		// ClockWiseMeter and ReverseClockWiseMeter must be assigned before Init runs, or these
		// GetComponent calls throw on a null reference.
		ClockWiseMeterRectTransfrom		= ClockWiseMeter.GetComponent("RectTransform") as RectTransform;
		ReverseClockWiseMeterRectTransfrom		= ReverseClockWiseMeter.GetComponent("RectTransform") as RectTransform;

        if(ExecuteOnInit)
        {
        	Execute();      	// Once the script has been Initiated. Execute it
        }
    }

	////////////////////////////////////////////////////

	public virtual void Update()								// Runs every Frame. Since we are running the Execute() function
	{
		Execute();
	}
	
	// Functions your script will need to work should go below.
	////////////////////////////////////////////////////////////
	
	////////////////////////////////////////////////////
	
	public virtual void Execute()
	{
    	// Update calls this every frame, and the cached RectTransforms are null until Init has
    	// run.
    	if(!IsInitiated) 						return;
        Log("Execute");

        float MaxDistance 		= ppFS_Global.ppFS_HandlerScript.LevelUpDistance;
		// Example: LevelUpDistance 100 and Progress 250 give 250 % 100 = 50, so 1 - 50/100 = 0.5.
		// At an exact multiple of the distance the meter is full (1). A LevelUpDistance of 0 makes
		// the float modulo NaN.
		float RemainingDistance 	= 1- ( ppFS_Global.ppFS_HandlerScript.Progress % MaxDistance  )/MaxDistance;

		// Only x is scaled, so the meter shrinks along one axis and keeps its height.
		ClockWiseMeterRectTransfrom.localScale = new Vector3(RemainingDistance, 1, 1);

	}

	////////////////////////////////////////////////////
}
