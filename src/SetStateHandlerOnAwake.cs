/*
 * On Awake, optionally writes an application state and a UI state into the global Statehandler.
 * Each is written only when the current value of that same state matches a listed filter, or
 * unconditionally when the filter list is empty. Afterwards it can destroy its own GameObject. It
 * reads GlobalVariables.StateHandlerScript, so the Statehandler's Awake must already have run.
 */
using System;
using UnityEngine;


[Serializable]
public class SetStateHandlerOnAwake : MonoBehaviour
{
	public String[] OnlyActiveOnApplicationState;
	public String[] OnlyActiveOnUiState;
	public bool SetApplicationState;
	public String ApplicationState;
	public bool SetUiState;
	public String UiState;
	public bool DoDestoryGameObject;
	
	public SetStateHandlerOnAwake() {
	}
	
	public virtual void Awake() {
		if (OnlyActiveOnApplicationState.Length == 0) {
			this.SetTheApplicationState();
		}
		{
			var i = 0;
			while (i < OnlyActiveOnApplicationState.Length) {
				if (GlobalVariables.StateHandlerScript.ApplicationState == OnlyActiveOnApplicationState[i]) {
					this.SetTheApplicationState();
				}
				++i;
			}
		}
		if (OnlyActiveOnUiState.Length == 0) {
			this.SetTheUiState();
		}
		{
			var i = 0;
			while (i < OnlyActiveOnUiState.Length) {
				if (GlobalVariables.StateHandlerScript.UiState == OnlyActiveOnUiState[i]) {
					this.SetTheUiState();
				}
				++i;
			}
		}
		if (this.DoDestoryGameObject) {
			UnityEngine.Object.Destroy(this.gameObject);
		}
		return;
	}
	
	public virtual void SetTheApplicationState() {
		// The filters decide when; this flag decides whether anything is written at all.
		if (this.SetApplicationState) {
			Debug.Log("ApplicationState Changed: SetStateHandlerOnAwake from " + this.gameObject.name);
			GlobalVariables.StateHandlerScript.ApplicationState = this.ApplicationState;
		}
		return;
	}
	
	public virtual void SetTheUiState() {
		if (this.SetUiState) {
			Debug.Log("UiState Changed: SetStateHandlerOnAwake from " + this.gameObject.name);
			GlobalVariables.StateHandlerScript.UiState = this.UiState;
		}
		return;
	}
}
