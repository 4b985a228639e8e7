using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the engine's part for a test: a fresh start, named objects, and the scene loads.</summary>
static class World
{
	public static readonly List<string> loaded = new List<string>();

	/// <summary>A fresh install: no objects, no saved values, no GameManager yet.</summary>
	public static void Fresh()
	{
		Host.Reset();
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		loaded.Clear();
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			loaded.Add(scene.name ?? "#" + scene.buildIndex);
			if (scene.name == "LoadingScene") Make("LoadingScene", typeof(LoadingScene));
		};
		Make("Main Camera", typeof(Camera)).tag = "MainCamera";
	}

	/// <summary>An active object with the named parts.</summary>
	public static GameObject Make(string name, params Type[] parts)
	{
		GameObject go = new GameObject(name);
		foreach (Type part in parts)
			typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(part).Invoke(go, null);
		return go;
	}

	/// <summary>Objects name + first .. name + last with the same parts.</summary>
	public static void MakeMany(string name, int first, int last, params Type[] parts)
	{
		for (int i = first; i <= last; i++) Make(name + i, parts);
	}

	/// <summary>A script on its own object; setup runs before Awake, as the scene's values would.</summary>
	public static T Script<T>(string name, Action<T> setup = null) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T script = go.AddComponent<T>();
		setup?.Invoke(script);
		go.SetActive(true);
		return script;
	}

	public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
