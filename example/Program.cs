using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the engine's part for the title scene: builds the objects that main_scene looks up, runs
// it, presses Play, builds the loading scene's object when that scene loads, and runs until the
// scene with build index 1 has loaded.
static class Program
{
	static void Main()
	{
		bool done = false;
		SceneManager.sceneLoaded += (scene, mode) =>
		{
			Console.WriteLine("Loaded: " + (scene.name ?? "build index " + scene.buildIndex));
			if (scene.name == "LoadingScene") new GameObject("LoadingScene").AddComponent<LoadingScene>();
			done = scene.buildIndex == 1;
		};

		Console.WriteLine("Loaded: main_scene");
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		foreach (string name in new[] { "salt_machine", "oil_machine", "peper_machine", "text", "character", "hand" })
			new GameObject(name);
		foreach (string name in new[] { "closeEyes", "open-mouth", "3" })
			new GameObject(name).AddComponent<SpriteRenderer>();
		new GameObject("Button").AddComponent<Button>();
		new GameObject("Spiral_02.1.2 Fairydust").AddComponent<ParticleSystem>();
		new GameObject("click_4 (1)").AddComponent<AudioSource>();
		main_scene title = new GameObject("main_scene").AddComponent<main_scene>();

		Host.Run(6f);
		Console.WriteLine("Play pressed");
		title.main_scene_next();
		while (!done) Host.Frame();
	}
}
