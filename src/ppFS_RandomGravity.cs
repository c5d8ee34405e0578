using UnityEngine;

  	[System.Serializable]
  	public class CLASS_RandomGravitySineMotion
  	{
  		 public float Speed;
  		 public Vector3 Distance;
  		 public float OffsetTime;
  	}
  	
/// <summary>
/// Moves the object from a drifting centre plus sine wobbles. Velocity and force are applied per
/// fixed step with no deltaTime.
/// </summary>
[System.Serializable]
public class RandomGravity : MonoBehaviour
{
	// Probably don't need to edit the script below.
	public 	bool DoLog 			= false;
	public 	bool InitOnAwake 	= true;		// Call Init() on Awake
    public 	bool InitOnStart 	= false;	// Call Init() on Start
    public 	bool ExecuteOnInit 	= true;		// Call Execute() at the end of Init()
    private bool IsInitiated 	= false;	// When script is Initiated, this variable is set to true. Update() will only run when this is set to true. This prevents Update() from running when Disabled.

	public 	Vector3 TheCenterPosition;
	
	public 	Vector3 MinVelocity	= new Vector3(-0.1f,1,0);	
	public 	Vector3 MaxVelocity	= new Vector3(0.1f,5,0);	
	public 	Vector3 TheForce = Vector3.zero;
	
	private Vector3 TheVelocity;
	public 	CLASS_RandomGravitySineMotion[] SinMovement;

    
    ////////////////////////////////////////////
	
	// This is called to log messages to the console if 'DoLog' is set to true.
	// This is usefull for testing purposes.
	public virtual void Log(string TheMessage)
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
    
    ////////////////////////////////////////////
    
	public virtual void Start()								// 'Start' is similar to 'Awake'. When loading the project "Awake" is called before "Start"
    {
    	Log("Start");
        if(InitOnStart)
        {
        	Init();
        }
    }
	
	////////////////////////////////////////////
	
    public virtual void Init()									// In Init we should cache all the GameObjects and Components our Script will need to work
    {
    	Log("Init");
        IsInitiated 					= true;     // Script has been initiated
        // The centre is captured once, and every step overwrites transform.position. Moving the
        // transform from elsewhere is therefore undone on the next step.
        TheCenterPosition 				= transform.position;
		for (int i = 0; i < SinMovement.Length; i++)
		{
			// A random phase from 0 to 1000 keeps several copies from wobbling in step.
			SinMovement[i].OffsetTime	= UnityEngine.Random.Range(0f,1000f);
		}
		
		// Each axis is drawn once, independently. The defaults give x in -0.1..0.1, y in 1..5 and
		// z 0.
		TheVelocity.x 					= UnityEngine.Random.Range(MinVelocity.x,MaxVelocity.x);
		TheVelocity.y 					= UnityEngine.Random.Range(MinVelocity.y,MaxVelocity.y);
		TheVelocity.z 					= UnityEngine.Random.Range(MinVelocity.z,MaxVelocity.z);
        if(ExecuteOnInit)
        {
        	Execute();      	// Once the script has been Initiated. Execute it
        }
    }

    ////////////////////////////////////////////

	public virtual void Execute()
	{
    	if(!IsInitiated) 																return;
        Log("Execute");
		MoveRandomGravity();
	}
	
    ////////////////////////////////////////////

	public virtual void FixedUpdate() 						{ Execute(); }
	
	////////////////////////////////////////////
	
	public virtual void MoveRandomGravity()
	{
		// TheForce is added every fixed step, so it acts as a constant acceleration. With the zero
		// default the velocity stays constant.
		TheVelocity		+= TheForce;
	    // Units here are per fixed step, not per second. A y velocity of 1 at 50 steps per second
	    // moves 50 units per second.
	    TheCenterPosition	+=TheVelocity;


		// The wobble goes on a copy, so it never accumulates into the drifting centre.
		Vector3 TheSinPosition = TheCenterPosition;
		for (int i = 0; i < SinMovement.Length; i++)
		{
			TheSinPosition += SinMovement[i].Distance * Mathf.Sin(Time.time * SinMovement[i].Speed + SinMovement[i].OffsetTime);
		}
		
		transform.position = TheSinPosition;
	}

    ////////////////////////////////////////////
}
