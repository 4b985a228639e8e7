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

	public static float X(string name) => GameObject.Find(name).transform.position.x;

	/// <summary>Presses a next button; after the wait, LoadingScene loads the given scene.</summary>
	public static void Leaves(Action next, float wait, string loads)
	{
		next();
		Host.Run(wait);
		Assert.Equal(new[] { "LoadingScene", loads }, loaded);
	}

	/// <summary>Sets a field, private or static (target a Type), as the scene or a fresh run would.</summary>
	public static void Set(object target, string field, object value)
	{
		Type type = target as Type ?? target.GetType();
		type.GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)
			.SetValue(target is Type ? null : target, value);
	}

	/// <summary>Runs frames until done holds, for at most the given game time.</summary>
	public static bool RunUntil(Func<bool> done, float seconds = 30f)
	{
		for (int i = 0; i < seconds / Host.frameTime && !done(); i++) Host.Frame();
		return done();
	}

	/// <summary>Two objects meet: each is sent OnTriggerEnter with the other's collider.</summary>
	public static void Trigger(GameObject a, GameObject b)
	{
		a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
		b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
	}

	/// <summary>The parts every conveyor scene looks up; the line starts at x -20.</summary>
	public static void Line()
	{
		Make("line").transform.position = new Vector3(-20f, 0f, 0f);
		foreach (string name in new[] { "banner", "nxt_btn", "skip_btn" }) Make(name);
		MakeMany("bolt_", 1, 18, typeof(Animator));
		foreach (string name in new[] { "click_4 (1)", "click_5 (1)", "conveyer-belt (1)" }) Make(name, typeof(AudioSource));
		foreach (string name in new[] { "Hit_03", "effectsPartical", "Spiral_02.1.2 Fairydust" }) Make(name, typeof(ParticleSystem));
		Make("on", typeof(UnityEngine.UI.Button), typeof(UnityEngine.UI.Image));
	}

	/// <summary>Lever up until the line stops at the next station, then lever down.</summary>
	public static void ToStation(MonoBehaviour scene, GameObject black_image)
	{
		scene.gameObject.SendMessage("lever_Up_pressed");
		Assert.True(RunUntil(() => black_image.activeSelf));
		scene.gameObject.SendMessage("lever_down_pressed");
	}
}
