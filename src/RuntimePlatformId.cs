/*
 * Serializable record tying a name and an id to Unity runtime platforms.
 */
using UnityEngine;
using System;

[Serializable]  public class RuntimePlatformId
{
    public string TheName;
    public RuntimePlatform[] TheRuntimePlatform;
    public string TheId;

    public RuntimePlatformId () {
	}
}
