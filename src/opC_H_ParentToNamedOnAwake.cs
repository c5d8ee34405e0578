/*
 * Reparents this object in Awake under an active object found by name; an empty or unmatched name
 * leaves it in place.
 */
using UnityEngine;
using System;
//using System.Collections;

[Serializable] public class opC_H_ParentToNamedOnAwake : MonoBehaviour
{
	public string ParentGameObjectName;
	public bool WorldPositionStays = true;

	public virtual void Awake()
	{
		if (!string.IsNullOrEmpty(ParentGameObjectName)) {
			var ParentGameObject = GameObject.Find(ParentGameObjectName);

			if (!ParentGameObject) { return; }

			transform.SetParent(ParentGameObject.transform, WorldPositionStays);
		}

	}

}
