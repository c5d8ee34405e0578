using System;
using UnityEngine;


/// <summary>
/// The scene's touch source: Touches are this frame's touches, and TheCamera is the camera
/// opC_To2_Gestures casts collider rays from (Camera.main while unset).
/// </summary>
[Serializable]
public class opC_To2_Handler : MonoBehaviour
{
	public Camera TheCamera;
	
	/// <summary>
	/// Read from Input at each use, so every reader sees this frame's touches whatever order the
	/// Updates run in.
	/// </summary>
	public virtual Touch[] Touches {
		get {
			return Input.touches;
		}
	}
	
	public virtual void Awake() {
		// Registered on Awake so other scripts can reach it from their Awake or Start.
		opC_To2_Global.opC_To2_HandlerScript = this;
		return;
	}
	
}
