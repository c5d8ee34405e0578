/*
 * Shows the level 50 not-reached popup through the shared UiHandler. Awake, or Start when
 * InitOnStart is set, calls Init, and Init calls Execute and then ShowPopup. ShowPopup limits the
 * width to the smaller of 320 and the shorter screen side in points. It adds two headers and one
 * Ok button wired to ButtonGameObject under a Popup, Row and Column, and draws after the three
 * matching End calls.
 */
using UnityEngine;

[System.Serializable]
public class Load_FS_1_Two_LvlNotReachedPopup : MonoBehaviour
{
	public bool DoLog;
	public bool InitOnAwake;
	public bool InitOnStart;
	public bool ExecuteOnInit;
	private bool IsInitiated;
	/* Pasted For Inheritance */
	public GameObject ButtonGameObject;

    /// <summary>
    /// These are defaults for a freshly added component, so the popup is drawn during Awake;
    /// serialized values replace them.
    /// </summary>
    public Load_FS_1_Two_LvlNotReachedPopup()
    {
        InitOnAwake = true;
        ExecuteOnInit = true;
       
    }
	
	public virtual void Log(object TheMessage)
	{
		if (DoLog)
			Debug.Log("ScriptName : " + TheMessage);
	}
	
	
	
	public virtual void Awake ()
	{
		Log("Awake");
		
		if (InitOnAwake)
			Init();
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		
		Log("Start");
		
		if (InitOnStart)
			Init();
		
	}
	
	
	
	public virtual void Init ()
	{
		Log("Init");
		IsInitiated = true;
		
		
		
		if (ExecuteOnInit)
			Execute();
	}
	
	
	// Is getting called by hand once IsInitiated is true
	public virtual void Execute ()
	{
		// Execute called before Init stops here, so nothing is drawn.
		if (!IsInitiated)
			return;
		
		Log("Execute");
		
		ShowPopup();

	}

	public virtual void ShowPopup()
	{

		UiHandler ScriptUiHandler = GlobalVariables.UiHandlerScript;
		
		
		float TempRetinaPixelsPerPoint = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		
		
		Vector2 TempScreenPointResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution/TempRetinaPixelsPerPoint;
		
		// For example, 640x1136 pixels at 2 pixels per point gives 320x568 points, so the shorter
		// side is 320, exactly at the cap.
		float MaxPointWidth = Mathf.Min(TempScreenPointResolution.x , TempScreenPointResolution.y);
		
		
		// Set Max Size
		MaxPointWidth = Mathf.Min(320,MaxPointWidth);
		
		ScriptUiHandler.Init(gameObject);
		ScriptUiHandler.SetMaxPointWidth(MaxPointWidth);
		


		ScriptUiHandler.New("Popup");
		
		ScriptUiHandler.New("Row");
		
		ScriptUiHandler.New("Column");
		
		

		ScriptUiHandler.Text("Header","A SECRET...");
		
		ScriptUiHandler.Text("Header","Revealed At LVL 50");




		ScriptUiHandler.Button("Button","Ok!",ButtonGameObject);



		ScriptUiHandler.End();
		
		ScriptUiHandler.End();
		
		ScriptUiHandler.End();
		
		ScriptUiHandler.Draw();
	}
}
