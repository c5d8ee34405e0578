using UnityEngine;

  	[System.Serializable]
  	public class CLASS_BalloonSineMotion
  	{
  		 public float Speed;
  		 public Vector3 Distance;
  		 public float OffsetTime;
  	}
  	
[System.Serializable]
public class Balloon : MonoBehaviour
{
	// Probably don't need to edit the script below.
	public 	bool DoLog 			= false;
	public 	bool InitOnAwake 	= true;		// Call Init() on Awake
    public 	bool InitOnStart 	= false;	// Call Init() on Start
    public 	bool ExecuteOnInit 	= true;		// Call Execute() at the end of Init()
    private bool IsInitiated 	= false;	// When script is Initiated, this variable is set to true. Update() will only run when this is set to true. This prevents Update() from running when Disabled.

	public Vector3 TheCenterPosition;
	
	public 	Vector3 MinVelocity	= new Vector3(-0.1f,1,0);	
	public 	Vector3 MaxVelocity	= new Vector3(0.1f,5,0);	
	
	private Vector3 TheVelocity;

	public 	CLASS_BalloonSineMotion[] SinMovement;


	private Collider ColliderComponent;
	
    
    
    ////////////////////////////////////////////
	
	public virtual void Log(string TheMessage) // This is called to log messages to the console if 'DoLog' is set to true. This is usefull for testing purposes.
	{
		if(DoLog)
		{
            Debug.Log("ScriptName : " + TheMessage);
		}
	}
	
	public virtual void Awake()					// 'Awake' is similar to 'Start'. When loading the project "Awake" is called before "Start"
    {
    	Log("Awake");
        if(InitOnAwake)
        {
        	Init();
        }
    }
    public virtual void Start()					// 'Start' is similar to 'Awake'. When loading the project "Awake" is called before "Start"
    {
    	Log("Start");
        if(InitOnStart)
        {
        	Init();
        }
    }
	
    public virtual void Init()						// In Init we should cache all the GameObjects and Components our Script will need to work
    {
    	Log("Init");
        IsInitiated 					= true;     // Script has been initiated
        ColliderComponent 				= (GetComponent("Collider") as Collider);

        // The centre is captured once, and later outside moves of the transform are overwritten
        // each frame.
        TheCenterPosition 				= transform.position;
		for (int i = 0; i < SinMovement.Length; i++)
		{
			// A random phase from 0 to 1000 desynchronises balloons that share the same settings.
			SinMovement[i].OffsetTime	= UnityEngine.Random.Range(0f,1000f);
		}
		
		// The velocity is drawn once per axis. The defaults give a slight sideways drift, a rise
		// of 1 to 5, and no z motion.
		TheVelocity.x 					= UnityEngine.Random.Range(MinVelocity.x,MaxVelocity.x);
		TheVelocity.y 					= UnityEngine.Random.Range(MinVelocity.y,MaxVelocity.y);
		TheVelocity.z 					= UnityEngine.Random.Range(MinVelocity.z,MaxVelocity.z);
        if(ExecuteOnInit)
        {
        	Execute();      	// Once the script has been Initiated. Execute it
        }
    }

	public virtual void Execute()
	{
    	if(!IsInitiated) 																return;
        Log("Execute");
		MoveBalloon();
	}
	
	public virtual void Update() 									{ Execute(); }
	
	////////////////////////////////////////////
	
	public virtual void MoveBalloon()
	{
	    // Scaling by deltaTime makes TheVelocity units per second. A y of 3 rises 3 units each
	    // second whatever the frame rate.
	    TheCenterPosition+=TheVelocity * Time.deltaTime;

		Vector3 TheSinPosition = TheCenterPosition;
		for (int i = 0; i < SinMovement.Length; i++)
		{
			// Each entry adds Distance times a sine at Speed radians per second. The sum is
			// applied to a copy, so the centre path stays smooth.
			TheSinPosition += SinMovement[i].Distance * Mathf.Sin(Time.time * SinMovement[i].Speed + SinMovement[i].OffsetTime);
		}
		
		transform.position = TheSinPosition;
	}
	
	////////////////////////////////////////////
}
