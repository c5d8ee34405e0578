using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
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

	// A UI style's prefab: a RectTransform of w × h points, with a Text if `text`.
	protected static GameObject Style(string name, float h, bool text = false, float w = 0)
	{
		GameObject p = Host.Prefab(name);
		p.AddComponent<RectTransform>().sizeDelta = new Vector2(w, h);
		if (text) p.AddComponent<Text>();
		return p;
	}

	// The scene's prefab handler, holding each prefab under its own name.
	protected static void Prefabs(IEnumerable<GameObject> prefabs)
	{
		Add<opC_PrefabHandler>(new GameObject("Prefabs"), h => h.Prefabs = prefabs.Select(p => new opC_Prefab { TheName = p.name, GameObjects = new[] { p } }).ToArray());
	}

	// The project's root (the folder holding Assets/), or a path under it.
	protected static string Root(string path = "")
	{
		string d = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(d, "Assets"))) d = Path.GetDirectoryName(d);
		return Path.Combine(d, path);
	}
}
