using System;
using UnityEngine;


/// <summary>
/// IsPressed is true while a touch that has not ended lies inside this object's RectTransform on
/// screen, else false. Updated each frame.
/// </summary>
[Serializable]
public class opC_U_ButtonPressed : MonoBehaviour
{
	public bool IsPressed;
	
	public virtual void Update() {
		var TheRectTransform = this.GetComponent<RectTransform>();
		this.IsPressed = false;
		{ var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		for (var i = 0; i < TheTouches.Length; i++) {
			if (TheTouches[i].phase != TouchPhase.Ended && TheTouches[i].phase != TouchPhase.Canceled && RectTransformUtility.RectangleContainsScreenPoint(TheRectTransform, TheTouches[i].position, null)) {
				this.IsPressed = true;
			}
		} }
		return;
	}
}
