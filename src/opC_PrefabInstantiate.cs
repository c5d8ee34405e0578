/*
 * Instantiates a named prefab group from the global prefab handler, either at once or after a
 * countdown of physics steps. Init looks the group up by name and may call Execute. Execute either
 * instantiates immediately or starts the clock, which FixedUpdate advances through StepFrame.
 * Instantiation creates every non-null object in the group, or one picked at random, optionally
 * parents the copies here, and can then destroy this object or this component. The trigger method
 * starts the same sequence when it receives a listed id.
 */
using UnityEngine;


#pragma warning disable 109


[System.Serializable]
public class opC_PrefabInstantiate : MonoBehaviour
{
	public bool InitOnAwake = false;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;

    public string[] TriggerIds;

	public bool InstantiateOnExecute = true;

    public int InstantiateAfterFrames = 15;
    public int AddFrames = 0;
    /// <summary>
    /// A value of −1 means no countdown is running; Execute sets it to 0 to start one.
    /// </summary>
    private int TheClock = -1;

	public string ThePrefabName;

	/// <summary>
	/// Filled by Init. A name with no match leaves it as it was, which is null at first.
	/// </summary>
	private GameObject[] GameObjectsToInstantiate = null;

	public bool InstantiateOneRandomly = false;

	public bool ParentToThis = true;

	public bool WorldPositionStays = true;

	public bool IAtPositionZero = false;
	public bool IAtQuaternionIdentity = false;

	public bool DestroyThisGameObject = false;
	public bool DestroyThisComponent = true;

    /// <summary>
    /// Runs Execute once per matching entry, so a duplicated id runs it more than once. Before
    /// the prefabs are looked up, it runs Init instead.
    /// </summary>
    public virtual void TriggerIdFromSendMessage(string RecivedTriggerId)
    {
        for(int i = 0; i < TriggerIds.Length; i++)
        {
            if(RecivedTriggerId == TriggerIds[i])
            {
                if (GameObjectsToInstantiate == null) Init();
                else Execute();
            }
        }
    }

    //MARK Awake
    public virtual void Awake () 
	{
		if (InitOnAwake == true) Init ();
	}
	//MARK Start
	public virtual void Start () 
	{
		if (InitOnStart == true) Init ();
	}
	
	//#############################################################################
	
	//MARK Init
	public virtual void Init () 
	{
        var TheHandler = opC_PrefabGlobalVariables.opC_PrefabHandlerScript;

        // The first entry with a matching name is used.
        for(int i = 0; i < TheHandler.Prefabs.Length; i++)
        {
            if(TheHandler.Prefabs[i].TheName == this.ThePrefabName)
            {
                this.GameObjectsToInstantiate = TheHandler.Prefabs[i].GameObjects;
                break;
            }
        }

        if (ExecuteOnInit == true) Execute();
	}
    //MARK execute
    public virtual void Execute () 
	{
        if (InstantiateOnExecute == true) InstantiatePrefabs();
		else TheClock = 0;
	}
	
	//#############################################################################

	//MARK FixedUpdate
	public virtual void FixedUpdate () 
	{
		StepFrame();
	}	

	//MARK StepFrame
	public virtual void StepFrame () 
	{
        if (TheClock == -1) { return; }

        // Example: with 15 and 0, the check sees 0 through 16 and fires on the 17th fixed step
        // after Execute.
        if (TheClock > (InstantiateAfterFrames + AddFrames)) { InstantiatePrefabs(); }

		// After firing, InstantiatePrefabs has set the clock to −1, so this makes it 0 again.
		// Unless a destroy flag removes this component, the countdown restarts and fires again 17
		// steps later.
		TheClock++;
	}

	//#############################################################################

	//MARK InstantiatePrefabs
	public virtual void InstantiatePrefabs () 
	{
		if (InstantiateOneRandomly == true) InstantiateOneRandomGameObject();
		else InstantiateAllGameObjects();

        TheClock = -1;

		// Destroy is deferred to the end of the frame, so the rest of this call and of StepFrame
		// still runs.
		if (DestroyThisGameObject == true) Destroy (this.gameObject);
		if (DestroyThisComponent == true) Destroy (this);
	}	
	//MARK InstantiateAllGameObjects
	public virtual void InstantiateAllGameObjects () 
	{
		for (int i = 0; i < GameObjectsToInstantiate.Length; i++) 
		{
			// Unity's object-to-bool check skips empty or destroyed slots.
			if (GameObjectsToInstantiate [i]) 
			{
				// Instances use the prefab's own position and rotation unless the flags force the
				// origin or the identity rotation.
				var ThePosition = (IAtPositionZero == false) ? GameObjectsToInstantiate [i].transform.position : Vector3.zero;
				var TheRotation = (IAtQuaternionIdentity == false) ? GameObjectsToInstantiate [i].transform.rotation : Quaternion.identity;

				var TheInstance = Instantiate (GameObjectsToInstantiate [i], ThePosition, TheRotation);

                if (ParentToThis == true)
                {
                    // With WorldPositionStays false, the position above is treated as local to
                    // this transform instead.
                    TheInstance.transform.SetParent(this.transform, WorldPositionStays);
                }
            }
		}

	}
	//MARK InstantiateOneRandomGameObject
	public virtual void InstantiateOneRandomGameObject () 
	{
		// Integer Random.Range excludes its upper bound. A null pick instantiates nothing rather
		// than retrying.
		int TheRandomNumber = Random.Range (0, GameObjectsToInstantiate.Length);

		if (GameObjectsToInstantiate [TheRandomNumber]) 
		{
			var ThePosition = (IAtPositionZero == false) ? GameObjectsToInstantiate [TheRandomNumber].transform.position : Vector3.zero;
			var TheRotation = (IAtQuaternionIdentity == false) ? GameObjectsToInstantiate [TheRandomNumber].transform.rotation : Quaternion.identity;

			var TheInstance = Instantiate (GameObjectsToInstantiate [TheRandomNumber], ThePosition, TheRotation);

            if (ParentToThis == true) TheInstance.transform.SetParent(this.transform, WorldPositionStays);
            }

	}

	//#############################################################################
}
