/*
 * Registers itself as GlobalVariables.OnScreenDebugScript in Awake so other code can call Debug,
 * which replaces the whole text of the attached Text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


[Serializable]
public class OnScreenDebug : MonoBehaviour
{
	public Text TextComponent;
	
	public OnScreenDebug() {
	}
	
	public virtual void Awake() {
		this.TextComponent = (this.GetComponent(typeof(Text)) as Text);
		GlobalVariables.OnScreenDebugScript = this;
		return;
	}
	
	public virtual void Debug(String TheText) {
		this.TextComponent.text = TheText;
	}
}
