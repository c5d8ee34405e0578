using UnityEngine;

/// <summary>
/// Sizes this view to the screen pixel resolution every frame, parents it to the canvas and
/// publishes TheViewUiState unless DontChangeUiState is set.
/// </summary>
[System.Serializable]
public class UiViewHandeler : MonoBehaviour
{
	public string TheViewUiState;
	public bool DontChangeUiState;
	private GameObject TheUiViewRootGameObject;
	public GameObject RootInstantiateDelayPrefab;

	// Width
	public float UiViewWidth;
	
	private RectTransform TheRectTransformComponent;

    public UiViewHandeler()
    {
        


    }

	// Use this for initialization
	public virtual void Awake ()
	{
		UiHandler ScriptUiHandler = GlobalVariables.UiHandlerScript;

		// The size is set before SetParent below, which uses false, so the local size survives the
		// parenting.
		Vector2 TheScreenResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
		// Keep Widths
        UiViewWidth = TheScreenResolution.x;

		// Get Game Object
		TheUiViewRootGameObject = gameObject;
		
		// Get Rect Transform for SetToCanvasSize
		TheRectTransformComponent = TheUiViewRootGameObject.GetComponent("RectTransform") as RectTransform;
		
		
		// Set Size To Canvas
		SetToCanvasSize();

		// Make To Be Parent To Canvas
        transform.SetParent(ScriptUiHandler.theCanvas.transform, false);



		// Set UiState
		if (!DontChangeUiState)
			SetUiState();


	}

	public virtual void SetUiState ()
	{
        Debug.Log( "UiState Changed: UiViewHandler from "+ this.gameObject.name  );
        // A plain write, so the last view to run Awake sets the state.
        GlobalVariables.StateHandlerScript.UiState = TheViewUiState;

	}



    public virtual void SetToCanvasSize()
	{

		
		// Writes only when the resolution differs, so unchanged frames leave the layout untouched.
		if (GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution != TheRectTransformComponent.sizeDelta)
        TheRectTransformComponent.sizeDelta = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution ;
	}
	
	
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// Runs every frame so the view follows resolution changes.
		SetToCanvasSize();

	}
}
