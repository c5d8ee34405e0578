using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and its own PlayerPrefs file.
public abstract class EngineTest : IDisposable
{
	protected readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");

	protected EngineTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PrefsPath);
		Host.Reset();
	}

	public virtual void Dispose()
	{
		Host.Reset();
		File.Delete(PrefsPath);
	}

	// A component added before its object is active: its fields are set before Awake, as a scene holds them.
	protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		bool was = go.activeSelf;
		go.SetActive(false);
		T c = go.AddComponent<T>();
		if (set != null) set(c);
		go.SetActive(was);
		return c;
	}

	protected static Touch Finger(int id, float x, float y, TouchPhase phase)
	{
		return new Touch { fingerId = id, position = new Vector2(x, y), phase = phase };
	}

	protected static void NoErrors() { Assert.Empty(Host.Errors); }
}
