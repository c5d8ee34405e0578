using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript;
using UnityScript.Lang;
using Boo;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;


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
	
	public virtual void Main() {
		return;
	}
}
