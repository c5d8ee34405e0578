/*
 * Turns button values, set as float fields on opC_GPI_Handler, into axis and button values on the
 * static opC_GPI_Global fields, recomputed every Update. Init registers the handler globally,
 * Execute does nothing before Init, and with DoLog on by default it logs every frame.
 */
using System;
using UnityEngine;


[Serializable]
public class opC_GPI_Global : MonoBehaviour
{
	[NonSerialized()]
	public static opC_GPI_Handler opC_GPI_HandlerScript;
	[NonSerialized()]
	public static float RawInputHorizontal;
	[NonSerialized()]
	public static float RawInputVertical;
	[NonSerialized()]
	public static float RawInputButtonOne;
	[NonSerialized()]
	public static float RawInputButtonTwo;
	
	public opC_GPI_Global() {
	}
}


[Serializable]
public class opC_GPI_Handler : MonoBehaviour
{
	public bool DoLog;
	public bool InitOnAwake;
	public bool InitOnStart;
	public bool ExecuteOnInit;
	bool IsInitiated;
	public float ButtonLeft;
	public float ButtonRight;
	public float ButtonUp;
	public float ButtonDown;
	public float ButtonA;
	public float ButtonB;
	
	public opC_GPI_Handler() {
		this.DoLog = true;
		this.InitOnAwake = true;
		this.ExecuteOnInit = true;
	}
	
	public virtual void Log(String TheMessage) {
		if (this.DoLog) {
			Debug.Log("opC_GamePadInputHandler : " + TheMessage);
		}
		return;
	}
	
	public virtual void Awake() {
		this.Log("Awake");
		if (this.InitOnAwake) {
			this.Init();
		}
		return;
	}
	
	public virtual void Start() {
		this.Log("Start");
		if (this.InitOnStart) {
			this.Init();
		}
		return;
	}
	
	public virtual void Init() {
		this.Log("Init");
		this.IsInitiated = true;
		// Stored before Execute so the global handler reference exists when values are first
		// published.
		opC_GPI_Global.opC_GPI_HandlerScript = this;
		if (this.ExecuteOnInit) {
			this.Execute();
		}
		return;
	}
	
	public virtual void Execute() {
		if (!this.IsInitiated) {
			return;
		}
		this.Log("Execute");
		// Opposing buttons cancel: right 1 and left 0 gives 1, both at 1 gives 0, left alone gives
		// -1.
		opC_GPI_Global.RawInputHorizontal = (this.ButtonRight - this.ButtonLeft);
		opC_GPI_Global.RawInputVertical = (this.ButtonUp - this.ButtonDown);
		opC_GPI_Global.RawInputButtonOne = this.ButtonA;
		opC_GPI_Global.RawInputButtonTwo = this.ButtonB;
		return;
	}
	
	public virtual void Update() {
		this.Execute();
		return;
	}
}
