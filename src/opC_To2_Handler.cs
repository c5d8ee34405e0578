using System;
using UnityEngine;


/// <summary>
/// The scene's touch source: Touches are this frame's touches, and TheCamera is the camera
/// opC_To2_Gestures casts collider rays from (Camera.main while unset).
/// </summary>
[Serializable]
public class opC_To2_Handler : MonoBehaviour
{
	public bool DoLog;
	public bool InitOnAwake;
	public bool InitOnStart;
	public bool ExecuteOnInit;
	bool IsInitiated;
	public Camera TheCamera;
	
	public opC_To2_Handler() {
		this.InitOnAwake = true;
		this.ExecuteOnInit = true;
	}
	
	/// <summary>
	/// Read from Input at each use, so every reader sees this frame's touches whatever order the
	/// Updates run in.
	/// </summary>
	public virtual Touch[] Touches {
		get {
			return Input.touches;
		}
	}
	
	public virtual void Log(object TheMessage) {
		if (this.DoLog) {
			Debug.Log("opC_To2_Handler : " + TheMessage);
		}
		return;
	}
	
	public virtual void Awake() {
		this.Log("Awake");
		// Registered before Init so other scripts can reach it from their Awake or Start.
		opC_To2_Global.opC_To2_HandlerScript = this;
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
	
	public virtual void Execute() {
		if (!this.IsInitiated) {
			return;
		}
		this.Log("Execute");
		return;
	}
	
}
