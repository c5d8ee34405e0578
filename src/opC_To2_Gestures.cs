using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Gesture queries on the touches of opC_To2_Global.opC_To2_HandlerScript, which must be set.
/// Each returns the finger ids of this frame's touches in phase Began that match, or an empty array.
/// </summary>
[Serializable]
public class opC_To2_Gestures : MonoBehaviour
{
	/// <summary>
	/// TheRect is measured from the screen's top-left corner, so a touch at (x, y) is tested as
	/// (x, Screen.height - y); its edges count as inside.
	/// </summary>
	public static int[] TouchIdStartedInsideRect(Rect TheRect) {
		var TheFingerIds = new List<int>();
		var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		for (var i = 0; i < TheTouches.Length; i++) {
			var TheTouch = TheTouches[i];
			if (TheTouch.phase != TouchPhase.Began) {
				continue;
			}
			var X = TheTouch.position.x;
			var Y = (Screen.height - TheTouch.position.y);
			if (X >= TheRect.x && X <= TheRect.xMax && Y >= TheRect.y && Y <= TheRect.yMax) {
				TheFingerIds.Add(TheTouch.fingerId);
			}
		}
		return TheFingerIds.ToArray();
	}
	
	/// <summary>
	/// A touch counts when the ray from the handler's camera through its position hits TheCollider.
	/// </summary>
	public static int[] TouchIdsStartedOnCollider(Collider TheCollider) {
		var TheFingerIds = new List<int>();
		var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		var TheCamera = opC_To2_Global.opC_To2_HandlerScript.TheCamera;
		if (!TheCamera) {
			TheCamera = Camera.main;
		}
		for (var i = 0; i < TheTouches.Length; i++) {
			var TheTouch = TheTouches[i];
			if (TheTouch.phase != TouchPhase.Began) {
				continue;
			}
			var TheRay = TheCamera.ScreenPointToRay(new Vector3(TheTouch.position.x, TheTouch.position.y, 0));
			RaycastHit TheHit;
			if (TheCollider.Raycast(TheRay, out TheHit, Mathf.Infinity)) {
				TheFingerIds.Add(TheTouch.fingerId);
			}
		}
		return TheFingerIds.ToArray();
	}
	
}
