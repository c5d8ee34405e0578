using UnityEngine;
using System.Collections;

[System.Serializable]
public class GoToPuzzle : MonoBehaviour
{
	// Probably don't need to edit the script below.
	public 	bool DoLog 			= false;
	public 	bool InitOnAwake 	= true;		// Call Init() on Awake
    public 	bool InitOnStart 	= false;	// Call Init() on Start
    public 	bool ExecuteOnInit 	= true;		// Call Execute() at the end of Init()
    private bool IsInitiated 	= false;	// When script is Initiated, this variable is set to true. Update() will only run when this is set to true. This prevents Update() from running when Disabled.
    
    ////////////////////////////////////////////////////
    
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
	
	public virtual void Awake()   								// 'Awake' is similar to 'Start'. When loading the project "Awake" is called before "Start"
    {
    	Log("Awake");
        if(InitOnAwake)
        {
        	Init();
        }
    }
    
	////////////////////////////////////////////////////
    
	public virtual void Start() 			// 'Start' is similar to 'Awake'. When loading the project "Awake" is called before "Start"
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

        if(ExecuteOnInit)
        {
        	// Execute is an iterator, so calling it directly would run none of its body. It has to
        	// be started as a coroutine.
        	StartCoroutine(Execute()); 				// Once the script has been Initiated. Execute it
        }
    }

	////////////////////////////////////////////////////
	
	public virtual IEnumerator Execute()
	{
    	if(!IsInitiated) 						yield break;
        Log("Execute");
        
        // The wait of one frame lets other objects created alongside this one run Awake and Start
        // before the handlers below are called.
        yield return null;

		// The selector is disabled before the puzzle loads, using the PuzzleIndex that was already
		// written.
		opC_Sel_Global.opC_Sel_HandlerScript.DisableSelector();
		opC_Puz_Global.opC_Puz_HandlerScript.LoadPuzzle();
		// The object destroys itself afterwards, so each instance triggers the puzzle load once.
		Destroy(gameObject);

	}
	////////////////////////////////////////////////////
}
