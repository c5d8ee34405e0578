/*
 * Counts fixed-timestep updates and writes the running count into the Text on the same GameObject,
 * replacing it each step.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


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
}
