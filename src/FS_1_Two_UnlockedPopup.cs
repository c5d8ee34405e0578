/*
 * Builds and shows a single popup through the shared UI handler. Awake or Start calls Init
 * depending on the flags, and Init marks the component ready and, if ExecuteOnInit is set, runs
 * Execute, which draws the popup. The popup width is the smaller screen side in points, capped at
 * 320.
 */
using UnityEngine;

public class FS_1_Two_UnlockedPopup : MonoBehaviour {

	public bool DoLog = false;
	public bool InitOnAwake = true;
	public bool InitOnStart = false;
	public bool ExecuteOnInit = true;
	private bool IsInitiated = false;
	
	// Settings (Set in Inspector)
	public GameObject ButtonGameObject;

	public void Log(object TheMessage) {
		if (DoLog) Debug.Log("ScriptName : " + TheMessage);
	}

	public void Awake() {
		Log("Awake");
		if (InitOnAwake) Init ();
	}
	
	public void Start () {
		Log("Start");
		if (InitOnStart) Init ();
	}

	public void Init () {
		Log("Init");
		IsInitiated = true;
		if (ExecuteOnInit) Execute ();
	}

	public void Execute () {
		if (!IsInitiated) return;
		Log("Execute");
		ShowPopup();
	}

	public void ShowPopup () {

		UiHandler theUiHandler = GlobalVariables.UiHandlerScript;
		float RetinaPixelsPerPoint = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		// Pixels are divided by the pixels-per-point factor. For example, 750x1334 pixels at 2
		// pixels per point gives 375x667 points; the smaller side, 375, is then capped to 320.
		Vector2 ScreenPointResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / RetinaPixelsPerPoint;
		float ScreenPointWidth = Mathf.Min(ScreenPointResolution.x, ScreenPointResolution.y);
		ScreenPointWidth = Mathf.Min(320, ScreenPointWidth);
		
		// Each New opens a nested element and is closed by an End in reverse order before Draw
		// renders the finished tree; ButtonGameObject is handed to the button.
		theUiHandler.Init(gameObject);
		theUiHandler.SetMaxPointWidth (ScreenPointWidth);
		theUiHandler.New("Popup");
			theUiHandler.New("Row");
				theUiHandler.New("Column");
					theUiHandler.Text("Header", "COOL!");
					theUiHandler.Text("Paragraph", "YOU REACED LVL 50!");

					theUiHandler.Text("Header", "A SECRET IS UNLOCKED!");
					theUiHandler.Text("Paragraph", "Use This Fidget Spinner To Level Up Fast!");

					theUiHandler.Button("Button", "Sweet!", ButtonGameObject);
				theUiHandler.End();
			theUiHandler.End();
		theUiHandler.End();
		theUiHandler.Draw();
	}

}
