/*
 * Holds shared program state and small scene behaviours. GlobalVariables is a static registry that
 * components fill in themselves, as Statehandler does in Awake. Statehandler keeps the application
 * and UI state strings that other scripts compare against. GoToSceneOnStart loads a named scene at
 * Start. opC_H_SinusLocalScale pulses an object's local scale along a sine wave when initialised
 * or when a matching trigger id arrives.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;


[Serializable]
public class PlatformResolutionData
{
	public bool DontUseGameWindowSizePreset;
	public bool IsWide;
	public Vector2 ScreenPixelResolution;
	public int PixelsPerInch;
	public float DiagonalScreenInch;
	public float RetinaPixelsPerPoint;
	public float ScaleFactor;
}


[Serializable]
public class TLBR
{
	public float Top;
	public float Left;
	public float Bottom;
	public float Right;
}


[Serializable]
public class GlobalVariables : MonoBehaviour
{
	[NonSerialized()]
	public static PlatformResolutionData ThePlatformResolutionData;
	[NonSerialized()]
	public static Statehandler StateHandlerScript;
	[NonSerialized()]
	public static UiHandler UiHandlerScript;
	[NonSerialized()]
	public static OnScreenDebug OnScreenDebugScript;
	[NonSerialized()]
	public static float Score;
	[NonSerialized()]
	public static MovingSceneryHandler MovingSceneryHandlerScript;
	[NonSerialized()]
	public static OpInAppPurchaseHandler OpInAppPurchaseHandler;
}


[Serializable]
public class Statehandler : MonoBehaviour
{
	public String ApplicationState;
	public String UiState;
	
	public Statehandler() {
	}
	
	public virtual void Awake() {
		// Registered in Awake, so scripts reading state in Start, or in an Awake that runs later,
		// find it.
		GlobalVariables.StateHandlerScript = this;
		return;
	}
}


[Serializable]
public class GoToSceneOnStart : MonoBehaviour
{
	public bool Async;
	public String SceneName;
	
	public GoToSceneOnStart() {
		this.Async = true;
	}
	
	public virtual void Start() {
		// An empty name only logs and loads nothing.
		if (String.IsNullOrEmpty(this.SceneName)) {
			Debug.Log("Missing Scene Name");
		}
		else if (this.Async) {
			SceneManager.LoadSceneAsync(this.SceneName);
		}
		else {
			SceneManager.LoadScene(this.SceneName);
		}
		return;
	}
}


[Serializable]
public class opC_H_SinusLocalScale : MonoBehaviour
{
	public bool DoLog;
	public bool InitOnAwake;
	public bool InitOnStart;
	public bool ExecuteOnInit;
	bool IsInitiated;
	public String[] TriggerIds;
	public bool Animating;
	public float StartTime;
	Vector3 StartScale;
	public Vector3 AddScale;
	public Vector3 Speed;
	
	public opC_H_SinusLocalScale() {
		this.InitOnAwake = true;
		this.ExecuteOnInit = true;
		this.AddScale = new Vector3(0.1f, 0.1f, 0.1f);
		this.Speed = new Vector3(0.1f, 0.1f, 0.1f);
	}
	
	public virtual void TriggerIdFromSendMessage(String RecivedTriggerId) {
		{ var TheTriggerIds = this.TriggerIds;
		// Execute runs once per matching entry, and each run restarts the animation from the
		// current scale.
		for(var TheIndex = 0; TheIndex < TheTriggerIds.Length; TheIndex++) { var TheTriggerId = TheTriggerIds[TheIndex];
			if (RecivedTriggerId == TheTriggerId) {
				this.Execute();
			}
		} }
		return;
	}
	
	public virtual void Log(object TheMessage) {
		if (this.DoLog) {
			Debug.Log("opC_H_SinusLocalScale : " + TheMessage);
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
		if (this.ExecuteOnInit) {
			this.Execute();
		}
		return;
	}
	
	public virtual void StartAnimation() {
		// The base is whatever scale is current, so re-triggering mid-swing makes that offset
		// scale the new resting point.
		this.StartScale = this.transform.localScale;
		this.StartTime = Time.time;
		this.Animating = true;
		return;
	}
	
	public virtual void StopAnimation() {
		// Leaves the scale wherever the last DrawLocalScale put it.
		this.Animating = false;
		return;
	}
	
	public virtual void Execute() {
		if (!this.IsInitiated) {
			return;
		}
		this.StartAnimation();
		this.DrawLocalScale();
		return;
	}
	
	public virtual void DrawLocalScale() {
		if (!this.Animating) {
			return;
		}
		var NewLocalScale = new Vector3();
		// Each axis swings between StartScale − AddScale and StartScale + AddScale; with Speed 0.1
		// the first peak comes π/2 ÷ 0.1 ≈ 15.7 s after StartTime.
		NewLocalScale.x = (this.StartScale.x + (this.AddScale.x * Mathf.Sin(((Time.time - this.StartTime) * this.Speed.x))));
		NewLocalScale.y = (this.StartScale.y + (this.AddScale.y * Mathf.Sin(((Time.time - this.StartTime) * this.Speed.y))));
		NewLocalScale.z = (this.StartScale.z + (this.AddScale.z * Mathf.Sin(((Time.time - this.StartTime) * this.Speed.z))));
		this.transform.localScale = NewLocalScale;
		return;
	}
	
	public virtual void Update() {
		this.DrawLocalScale();
		return;
	}
}
