using System;
using UnityEngine;


/// <summary>
/// A UiHandler button: a click instantiates TheGameObject and destroys TheUiRootGameObject (the
/// popup), each when set. A touch that ends inside the button's RectTransform clicks it once.
/// </summary>
[Serializable]
public class UiButtonInstantiateOnClick : MonoBehaviour
{
	public GameObject TheGameObject;
	public GameObject TheUiRootGameObject;
	
	public virtual void Update() {
		var TheRectTransform = this.GetComponent<RectTransform>();
		{ var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		for (var i = 0; i < TheTouches.Length; i++) {
			if (TheTouches[i].phase == TouchPhase.Ended && RectTransformUtility.RectangleContainsScreenPoint(TheRectTransform, TheTouches[i].position, null)) {
				this.ButtonClick();
				return;
			}
		} }
		return;
	}
	
	public virtual void ButtonClick() {
		if (this.TheGameObject) {
			Instantiate(this.TheGameObject);
		}
		if (this.TheUiRootGameObject) {
			Destroy(this.TheUiRootGameObject);
		}
		return;
	}
}
