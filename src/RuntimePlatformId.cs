using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.Assertions;
using UnityEngine.UI;

/// <summary>
/// Pairs a list of runtime platforms with one id string. Each product holds several of these.
/// </summary>
[Serializable]  public class RuntimePlatformId
{
    public string TheName;
    public RuntimePlatform[] TheRuntimePlatform;
    public string TheId;

    public RuntimePlatformId () {
	}
}
