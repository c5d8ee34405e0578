 /*
  * Mirrors one on-screen UI button into the global gamepad input. Every Update calls Execute,
  * which reads IsPressed from an opC_U_ButtonPressed component on the same GameObject. It then
  * writes 1 or 0 into the one field of opC_GPI_Global.opC_GPI_HandlerScript that SetGamePadButton
  * picks. Execute returns early until Init has run, and Init is what looks up that component, so
  * Awake or Start must reach Init before the mirroring starts.
  */
 using UnityEngine;








/// <summary>
/// Each of the six values selects the field with the same name on the global handler in Execute.
/// </summary>
public enum ENUM_GamePadButtons{ ButtonLeft, ButtonRight, ButtonUp, ButtonDown, ButtonA, ButtonB}





[System.Serializable]
public class kG_OSC_UiButtonPressedTo_opC_GPI_Global : MonoBehaviour
{
	public bool DoLog;
	public bool InitOnAwake;
	public bool InitOnStart;
	public bool ExecuteOnInit;
	private bool IsInitiated;
	/* Pasted For Inheritance */
	
	public	ENUM_GamePadButtons SetGamePadButton;
	public	opC_U_ButtonPressed opC_U_ButtonPressedComponent;

    /// <summary>
    /// Unity runs this to give a newly added component its defaults, and values saved in the scene
    /// or prefab replace them afterwards. With these defaults, Awake runs Init, Init runs Execute,
    /// and the up button is the one mirrored.
    /// </summary>
    public kG_OSC_UiButtonPressedTo_opC_GPI_Global()
    {
        InitOnAwake = true;
        ExecuteOnInit = true;


        SetGamePadButton = ENUM_GamePadButtons.ButtonUp;
    }
	
	public virtual void Log(string TheMessage)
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
		
		
		// The component is looked up only here, so a component added after Init is not picked up.
		opC_U_ButtonPressedComponent = GetComponent(typeof(opC_U_ButtonPressed)) as opC_U_ButtonPressed;
		
		if (ExecuteOnInit)
			Execute();

	}
	
	
	// Is getting called by hand once IsInitiated is true
    public virtual void Execute()
    {
        if (!IsInitiated)
            return;

        Log("Execute");
		
		// Only the selected field is written on each call, and the other five keep their values.
		switch(SetGamePadButton)
		{
		case ENUM_GamePadButtons.ButtonLeft :
			opC_GPI_Global.opC_GPI_HandlerScript.ButtonLeft = opC_U_ButtonPressedComponent.IsPressed ? 1 :0;
			break;
		case ENUM_GamePadButtons.ButtonRight :
			opC_GPI_Global.opC_GPI_HandlerScript.ButtonRight = opC_U_ButtonPressedComponent.IsPressed ? 1 :0;
			break;
			
		case ENUM_GamePadButtons.ButtonUp :
			opC_GPI_Global.opC_GPI_HandlerScript.ButtonUp = opC_U_ButtonPressedComponent.IsPressed ? 1 :0;
			break;
		case ENUM_GamePadButtons.ButtonDown :
			opC_GPI_Global.opC_GPI_HandlerScript.ButtonDown = opC_U_ButtonPressedComponent.IsPressed ? 1 :0;
			break;
		case ENUM_GamePadButtons.ButtonA :
			opC_GPI_Global.opC_GPI_HandlerScript.ButtonA = opC_U_ButtonPressedComponent.IsPressed ? 1 :0;
			break;
		case ENUM_GamePadButtons.ButtonB :
			opC_GPI_Global.opC_GPI_HandlerScript.ButtonB = opC_U_ButtonPressedComponent.IsPressed ? 1 :0;
			break;
		}

    }
	
	
	
	public virtual void Update () 
	{  //Call It Manual In Other Scripts
		Execute();
	}
}
