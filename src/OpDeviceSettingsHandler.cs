/*
 * Applies a target frame rate and screen sleep timeout at Start; the default -1 equals
 * SleepTimeout.NeverSleep, keeping the screen awake.
 */
using System;
using UnityEngine;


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
}
