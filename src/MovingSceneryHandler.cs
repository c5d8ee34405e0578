using System;
using UnityEngine;


/// <summary>
/// Moves its object toward -z by Speed units per second. PlayAnimation and PlayAnimator set Speed
/// through GlobalVariables.MovingSceneryHandlerScript, which Awake registers.
/// </summary>
[Serializable]
public class MovingSceneryHandler : MonoBehaviour
{
	public float Speed;
	
	public virtual void Awake() {
		GlobalVariables.MovingSceneryHandlerScript = this;
		return;
	}
	
	public virtual void Update() {
		this.transform.position = (this.transform.position + ((Vector3.back * this.Speed) * Time.deltaTime));
		return;
	}
	
}
