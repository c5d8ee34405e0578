/*
 * Shows the level 250 unlock popup through the shared UiHandler. The Awake or Start callback runs
 * Init, Init runs Execute when ExecuteOnInit is set, and Execute runs ShowPopup. ShowPopup sets
 * the width to the shorter screen side in points, capped at 320. It then builds a Popup holding a
 * Row and a Column with two headers, two paragraphs and a button wired to ButtonGameObject, and
 * draws it.
 */
using UnityEngine;

[System.Serializable]
public class FS_1_Three_UnlockedPopup : MonoBehaviour
{
	public bool DoLog;
	public bool InitOnAwake;
	public bool InitOnStart;
	public bool ExecuteOnInit;
	private bool IsInitiated;
	/* Pasted For Inheritance */
	public GameObject ButtonGameObject;

    /// <summary>
    /// These values are defaults for a new component, so it initialises and shows its popup in
    /// Awake unless the saved component says otherwise.
    /// </summary>
    public FS_1_Three_UnlockedPopup()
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
		
		
		
		// If both InitOnAwake and InitOnStart are set, Init runs in both callbacks, and with this
		// flag ShowPopup is built twice.
		if (ExecuteOnInit)
			Execute();
	}
	
	
	// Is getting called by hand once IsInitiated is true
	public virtual void Execute ()
	{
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
		
		// On a small screen the cap has no effect: 480x800 pixels at 2 pixels per point gives
		// 240x400 points, and 240 stays below 320.
		float MaxPointWidth = Mathf.Min(TempScreenPointResolution.x , TempScreenPointResolution.y);
		
		
		// Set Max Size
		MaxPointWidth = Mathf.Min(320,MaxPointWidth);
		
		ScriptUiHandler.Init(gameObject);
		ScriptUiHandler.SetMaxPointWidth(MaxPointWidth);
		
		
		
		ScriptUiHandler.New("Popup");
		
		ScriptUiHandler.New("Row");
		
		ScriptUiHandler.New("Column");
		
		
		
		ScriptUiHandler.Text("Header","WOW!");
	    ScriptUiHandler.Text("Paragraph", "YOU REACED LVL 250!");
		ScriptUiHandler.Text("Header","A POWERFUL SECRET IS UNLOCKED!");
        ScriptUiHandler.Text("Paragraph", "Use This Fidget Spinner To Level Up REALLY Fast!");

			

		ScriptUiHandler.Button("Button","Sweet!",ButtonGameObject);
		
		ScriptUiHandler.End();
		
		ScriptUiHandler.End();
		
		ScriptUiHandler.End();
		
		ScriptUiHandler.Draw();
	}
}
