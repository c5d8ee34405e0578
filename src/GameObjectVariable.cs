using System;
using UnityEngine;


/// <summary>
/// Holds a GameObject reference. opC_Crosspromote reads it from the object named by its
/// NextScenePrefabVariable; UiInstantiateInPlaceAndDestroyOnTrigger reads it from its own object.
/// </summary>
[Serializable]
public class GameObjectVariable : MonoBehaviour
{
	public GameObject TheGameObject;
	
}
