using System;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;


[Serializable]
public class OpDeviceSettingsHandler : MonoBehaviour
{
	public int TheSleepTimeout;
	public int TargetFrameRate;
	
	public OpDeviceSettingsHandler() {
		this.TheSleepTimeout = -1;
		this.TargetFrameRate = 60;
	}
	
	public virtual void Start() {
		Application.targetFrameRate = this.TargetFrameRate;
		Screen.sleepTimeout = this.TheSleepTimeout;
		return;
	}
	
	public virtual void Main() {
		return;
	}
}
