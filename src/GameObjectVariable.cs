using System;
using UnityEngine;


/// <summary>
/// Holds a GameObject reference for other components on the same object to read
/// (opC_Crosspromote, UiInstantiateInPlaceAndDestroyOnTrigger).
/// </summary>
[Serializable]
public class GameObjectVariable : MonoBehaviour
{
	public GameObject TheGameObject;
	
}
