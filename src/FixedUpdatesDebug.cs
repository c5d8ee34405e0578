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
public class FixedUpdatesDebug : MonoBehaviour
{
	public Text TextComponent;
	public int i;
	
	public FixedUpdatesDebug() {
	}
	
	public virtual void Awake() {
		this.TextComponent = (this.GetComponent(typeof(Text)) as Text);
		this.i = 0;
		return;
	}
	
	public virtual void FixedUpdate() {
		this.i += 1;
		this.Debug((i + String.Empty));
	}
	
	public virtual void Debug(String TheText) {
		this.TextComponent.text = TheText;
	}
	
	public virtual void Main() {
		return;
	}
}
