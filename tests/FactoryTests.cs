using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FactoryTests
{
	[Fact]
	public void TitleClearsProgressAnimatesAndLoadsSceneOneThroughLoadingScene()
	{
		World.Fresh();
		GameManager.Instance.p3 = true;
		GameManager.Instance.corn_count = 4;
		foreach (string name in new[] { "salt_machine", "oil_machine", "peper_machine", "text", "character", "hand" })
			World.Make(name);
		foreach (string name in new[] { "closeEyes", "open-mouth", "3" })
			World.Make(name, typeof(SpriteRenderer));
		World.Make("Button", typeof(Button));
		World.Make("Spiral_02.1.2 Fairydust", typeof(ParticleSystem));
		World.Make("click_4 (1)", typeof(AudioSource));
		main_scene title = World.Script<main_scene>("main_scene");

		Host.Run(1.5f);
		Assert.False(GameManager.Instance.p3);
		Assert.Equal(0, GameManager.Instance.corn_count);
		Assert.Equal(1.5f, Camera.main.aspect);
		Assert.True(DorbeVan.bannerShown);
		Assert.Equal(-1, World.Get<SpriteRenderer>("closeEyes").sortingOrder);
		Host.Run(5f);
		Assert.Equal(2.3f, GameObject.Find("peper_machine").transform.position.y, 2);
		Assert.Equal(-1f, GameObject.Find("Button").transform.position.y, 2);
		Assert.Equal(0f, GameObject.Find("text").transform.eulerAngles.z, 1);

		title.main_scene_next();
		Assert.True(World.Get<ParticleSystem>("Spiral_02.1.2 Fairydust").isPlaying);
		Assert.False(World.Get<Button>("Button").enabled);
		Host.Run(2.9f);
		Assert.Empty(World.loaded);
		Host.Run(0.2f);
		Assert.Equal(new[] { "LoadingScene", "#1" }, World.loaded);
		Assert.Equal(1, LoadingScene.SceneNumber);

		title.rate_us();
		title.more();
		Assert.Equal(2, Application.openedUrls.Count);
	}
}
