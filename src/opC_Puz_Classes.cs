/*
 * Empty serializable MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;


#pragma warning disable 109


[System.Serializable]
public class opC_Puz_Classes : MonoBehaviour
{
}
