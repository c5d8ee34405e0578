using UnityEngine;

[System.Serializable]
public class PuzzleSelectorTile : MonoBehaviour 
{
	// Global DoLog, Only change this if you want to Debug this specific object.
	public 	bool DoLog 			= false;
	public 	bool InitOnAwake 	= true;		// Call Init() on Awake
    public 	bool InitOnStart 	= false;	// Call Init() on Start
    public 	bool ExecuteOnInit 	= true;		// Call Execute() at the end of Init()
    private bool IsInitiated 	= false;	// When script is Initiated, this variable is set to true. Update() will only run when this is set to true. This prevents Update() from running when Disabled.

	public string[]	TriggerIds;
	public int	TheIndex;
	public 	GameObject InstantiateOnTap;

	////////////////////////////////////////////
	public virtual void TriggerIdFromSendMessage(string RecivedTriggerId)
	{
			// Execute runs once per matching entry. An id listed twice therefore sets the index
			// twice and instantiates twice.
			for (int i = 0; i < TriggerIds.Length; i++)
			{
				if(RecivedTriggerId == TriggerIds[i])
				{
					Execute();
				}
			}
	}
	
	////////////////////////////////////////////
	
	public virtual void SetIndexFromSendMessage(int NewIndex)
	{
    	// This only stores the index. It takes effect at the next Execute.
    	TheIndex = NewIndex;
	}
	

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

        // With the default flags, a tile also fires at Awake. It sets the index and instantiates
        // InstantiateOnTap without being tapped.
        if(ExecuteOnInit)
        {
        	Execute();      	// Once the script has been Initiated. Execute it
        }
    }

	////////////////////////////////////////////////////
	
	public virtual void Execute()
	{
    	if(!IsInitiated) 						return;
        Log("Execute");

		// The index is written before the instance is created, so a puzzle loaded by that instance
		// reads this tile's index.
		opC_Puz_Global.opC_Puz_HandlerScript.PuzzleIndex = TheIndex;
	
		// The new object is created at the scene root with the prefab's own transform, not under
		// this tile.
		Instantiate<GameObject>(InstantiateOnTap);
	}

	////////////////////////////////////////////////////
}
