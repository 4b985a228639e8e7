using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class FactoryTests
{
	static T Scene<T>(out Button up, out GameObject black) where T : MonoBehaviour, new()
	{
		World.Fresh();
		World.Line();
		Button lever_up = World.Make("lever_up", typeof(Button)).GetComponent<Button>();
		Button lever_down = World.Make("lever_down", typeof(Button)).GetComponent<Button>();
		GameObject black_image = World.Make("black_image");
		up = lever_up;
		black = black_image;
		return World.Script<T>(typeof(T).Name, s =>
		{
			World.Set(s, "lever_up", lever_up);
			World.Set(s, "lever_down", lever_down);
			World.Set(s, "black_image", black_image);
		});
	}

	static void LeavesLine(MonoBehaviour line, string next, string loads)
	{
		line.gameObject.SendMessage("lever_Up_pressed");
		Assert.True(World.RunUntil(() => GameObject.Find("nxt_btn").transform.position.x > 3.99f, 40f));
		World.Leaves(() => line.gameObject.SendMessage(next), 1.1f, loads);
	}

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
		Host.Run(2.5f);
		Assert.Equal(23, World.Get<SpriteRenderer>("open-mouth").sortingOrder);
		Host.Run(2.5f);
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

	[Fact]
	public void EscapeAsksToQuitAndNoRestoresTheMainPage()
	{
		World.Fresh();
		GameObject bg = World.Make("ExitPopBg", typeof(Image));
		AudioSource click = World.Make("click", typeof(AudioSource)).GetComponent<AudioSource>();
		GameObject play = World.Make("play");
		ExitPopUp popup = World.Script<ExitPopUp>("ExitPopUp", s =>
		{
			s.ExitPopBg = bg;
			s.playOfMainPage = play;
			s.buttonAudioSource = click;
			s.RateUs_Android = "rate";
			s.MoreFun_Android = "more";
			s.arrayOfColors = new[] { new Color(0.5f, 0f, 0f) };
		});
		Host.Frame();
		Assert.False(bg.activeSelf);

		Input.held.Add(KeyCode.Escape);
		Host.Run(0.5f);
		Assert.True(bg.activeSelf);
		Assert.Equal(0.5f, bg.GetComponent<Image>().color.r);
		Assert.False(play.activeSelf);

		popup.NoButton();
		Assert.True(click.isPlaying);
		Assert.Equal(1f, bg.GetComponent<Image>().color.r);
		Assert.True(play.activeSelf);
		popup.rateButton();
		popup.moreFunButton();
		Assert.Equal(new[] { "rate", "more" }, Application.openedUrls);
		popup.YesButton();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void MusicSurvivesSceneLoads()
	{
		World.Fresh();
		World.Make("music", typeof(AudioSource), typeof(BgSoundScript));
		World.Make("title object");
		Host.Frame();
		SceneManager.LoadScene("scene_2");
		Host.Frame();
		Assert.NotNull(GameObject.Find("music"));
		Assert.Null(GameObject.Find("title object"));
	}

	[Fact]
	public void FixedChildStaysUprightWhenItsParentTurns()
	{
		World.Fresh();
		GameObject parent = World.Make("parent");
		GameObject child = new GameObject("child");
		child.transform.parent = parent.transform;
		child.AddComponent<fixed_child>();
		parent.transform.eulerAngles = new Vector3(0f, 0f, 90f);
		Host.Frame();
		Assert.Equal(0f, child.transform.eulerAngles.z, 2);
	}

	[Fact]
	public void LoadingSceneLoadsTheSceneNumber()
	{
		World.Fresh();
		LoadingScene.SceneNumber = 5;
		World.Make("LoadingScene", typeof(LoadingScene));
		Host.Frame();
		Assert.Equal(new[] { "#5" }, World.loaded);
	}

	[Fact]
	public void TruckDrivesWhileHeldAndLeavesOnArrival()
	{
		World.Fresh();
		foreach (string name in new[] { "banner", "bg", "tyre_1", "tyre_2", "truck", "nxt_btn" }) World.Make(name);
		foreach (string name in new[] { "click_4 (1)", "Truck (1)" }) World.Make(name, typeof(AudioSource));
		World.Make("Hit_03", typeof(ParticleSystem));
		World.Make("Button");
		scene_2 drive = World.Script<scene_2>("scene_2");
		Host.Frame();

		drive.button_press();
		Host.Run(0.5f);
		drive.button_release();
		float stopped = World.X("bg");
		Assert.Equal(-2f, stopped, 1);
		Host.Run(1f);
		Assert.Equal(stopped, World.X("bg"));
		drive.button_press();
		Host.Run(1f);
		Assert.Equal(-4.5f, World.X("bg"), 2);
		Assert.Null(GameObject.Find("Button"));
		Host.Run(2f);
		Assert.True(World.X("truck") > 7f);
		Assert.Equal(4f, World.X("nxt_btn"), 2);

		World.Leaves(drive.scene_2_next, 1.1f, "#3");
	}

	[Fact]
	public void PressingLineRunsThePressAtSixStations()
	{
		scene_3 line = Scene<scene_3>(out Button up, out GameObject black);
		foreach (string name in new[] { "rod", "picker1", "picker2" }) World.Make(name);
		World.Make("machine move downward (1)", typeof(AudioSource));
		World.MakeMany("lam_", 1, 5, typeof(Rigidbody));
		for (int n = 2; n <= 6; n++) World.MakeMany("lam_" + n, 1, 5, typeof(Rigidbody));
		// A slow phone: at 16 fps the line moves 0.19 a frame, and no station may be skipped.
		Host.frameTime = 1f / 16f;
		Host.Frame();

		for (int station = 1; station <= 6; station++)
		{
			World.ToStation(line, black);
			Assert.Equal(station, line.count);
			Assert.Equal(station > 3 ? 3.4f : 0f, World.X("skip_btn"), 2);
			Assert.False(up.enabled);
			Host.Run(1.1f);
			line.on_btn_pressed();
			Assert.True(World.RunUntil(() => up.enabled, 8f));
			Assert.Null(GameObject.Find(station == 1 ? "lam_3" : "lam_" + station + "3"));
		}
		LeavesLine(line, "scene_3_next", "#4");
		Assert.Null(GameObject.Find("skip_btn"));
	}

	[Fact]
	public void WashingLineShowersAndBrushesAtThreeStations()
	{
		scene_4 line = Scene<scene_4>(out Button up, out GameObject black);
		foreach (string name in new[] { "Having A Shower-SoundBible.com-1134591463-1 (1)", "shovel digging (1)" }) World.Make(name, typeof(AudioSource));
		World.Make("shower_particle", typeof(ParticleSystem));
		Host.frameTime = 1f / 16f;
		for (int g = 1; g <= 3; g++)
		{
			World.Make("rub_arm_" + g);
			World.Make("brush_" + g);
			World.Make("rub_brush_arm_" + g, typeof(Animator));
			World.Make("arm" + g + "_on", typeof(Button), typeof(Image));
		}
		Host.Frame();

		for (int station = 1; station <= 3; station++)
		{
			World.ToStation(line, black);
			Host.Run(1.1f);
			line.on_btn_pressed();
			Assert.True(World.Get<ParticleSystem>("shower_particle").isPlaying);
			Host.Run(4.1f);
			Assert.Equal(3.28f, GameObject.Find("rub_arm_3").transform.position.y, 2);
			line.arm_1_pressed();
			line.arm_2_pressed();
			Assert.True(World.Get<Animator>("rub_brush_arm_2").enabled);
			Assert.False(up.enabled);
			line.arm_3_pressed();
			Assert.True(up.enabled);
			Assert.True(black.activeSelf);
			Assert.False(World.Get<ParticleSystem>("shower_particle").isPlaying);
			Assert.False(World.Get<Animator>("rub_brush_arm_2").enabled);
			Assert.True(World.Get<Button>("arm2_on").enabled);
		}
		LeavesLine(line, "scene_4_next", "#5");
	}

	[Fact]
	public void SteamLineBurnsAwayEachStationsDrops()
	{
		scene_5 line = Scene<scene_5>(out Button up, out GameObject black);
		line.rend = World.Make("steam_mesh", typeof(MeshRenderer)).GetComponent<MeshRenderer>();
		World.MakeMany("drop", 1, 18, typeof(SpriteRenderer));
		World.Make("Steam", typeof(ParticleSystem));
		World.Make("Hot Sizzling-SoundBible.com-403305607 (1)", typeof(AudioSource));
		Host.Frame();

		for (int station = 1; station <= 3; station++)
		{
			World.ToStation(line, black);
			Assert.Equal(station > 2 ? 3.4f : 0f, World.X("skip_btn"), 2);
			Host.Run(1.1f);
			line.on_btn_pressed();
			Host.Run(0.6f);
			Assert.True(line.rend.gameObject.activeSelf);
			Assert.True(World.RunUntil(() => up.enabled, 8f));
			Assert.True(World.Get<SpriteRenderer>("drop" + station * 6).color.a < 0.06f);
			Assert.False(line.rend.gameObject.activeSelf);
			Assert.Equal(station < 3 ? 1f : 0f, World.Get<SpriteRenderer>("drop" + (station * 6 + 1) % 18).color.a, 1);
		}
		LeavesLine(line, "scene_5_next", "#6");
	}

	[Fact]
	public void CobStrippingGripsAndStripsSixCobs()
	{
		scene_6 line = Scene<scene_6>(out Button up, out GameObject black);
		GameObject corn_anim = World.Make("corn_anim", typeof(Animator));
		line.corn_anim = corn_anim;
		foreach (string name in new[] { "rad", "corn-stand", "cutter-stand-left1", "cutter-stand-right1" }) World.Make(name);
		World.MakeMany("corn_", 1, 6);
		World.Make("machine_moving", typeof(AudioSource));
		World.Make("arm_on", typeof(Button), typeof(Image)).GetComponent<Button>().enabled = false;
		foreach (string name in new[] { "cutter-right", "cutterleft" }) World.Make(name, typeof(Animator));
		foreach (string name in new[] { "seed_particle", "seed_particle_2", "part_thrd" }) World.Make(name, typeof(ParticleSystem));
		Host.frameTime = 1f / 16f;
		Host.Frame();
		Assert.False(corn_anim.activeSelf);

		for (int cob = 1; cob <= 6; cob++)
		{
			World.ToStation(line, black);
			Assert.Equal(cob, line.count);
			Assert.Equal(cob > 3 ? 3.4f : 0f, World.X("skip_btn"), 2);
			Host.Run(1.1f);
			line.on_btn_pressed();
			Assert.True(World.RunUntil(() => World.Get<Button>("arm_on").enabled, 8f));
			Assert.Null(GameObject.Find("corn_" + cob));
			Assert.True(corn_anim.activeSelf);
			Assert.False(up.enabled);
			line.arm_1_pressed();
			Assert.True(World.RunUntil(() => up.enabled, 7f));
			Assert.False(corn_anim.activeSelf);
		}
		LeavesLine(line, "scene_6_next", "#7");
	}

	[Fact]
	public void PopcornMachineRunsItsStepsInOrderAndFillsFourCups()
	{
		World.Fresh();
		string[] buttons = { "valve_1", "pepper_on", "pepper_off", "salt_on", "salt_off", "oil_on", "fire_btn", "stand_on", "valve_2" };
		Button[] b = buttons.Select(n => World.Make(n, typeof(Button), typeof(Image)).GetComponent<Button>()).ToArray();
		foreach (Button button in b.Skip(1)) button.enabled = false;
		foreach (string name in new[] { "banner", "pop_corns", "pepper_machine", "salt_machine", "oil_machine", "stand", "left", "right", "corn1", "nxt_btn" }) World.Make(name);
		foreach (string name in new[] { "click_4 (1)", "click_5 (1)", "corn_pass_by", "salt and pepper (1)", "Fire_Burning-Sound-810606813 (1)", "popcorn popping (1)", "machine move downward (1)" })
			World.Make(name, typeof(AudioSource));
		foreach (string name in new[] { "seed_particle", "pepper_particle", "salt_particle", "oil_particle", "FireMobile", "popcorn_particle", "popcorn_particle_2", "Spiral_02.1.2 Fairydust" })
			World.Make(name, typeof(ParticleSystem));
		GameObject cup = World.Make("cup"), stand_cup = World.Make("stand_cup"), black = World.Make("black_image");
		scene_7 machine = World.Script<scene_7>("scene_7", s =>
		{
			for (int i = 0; i < buttons.Length; i++) World.Set(s, buttons[i], b[i]);
			s.cup = cup;
			s.stand_cup = stand_cup;
			s.black_image = black;
			s.corns = Enumerable.Range(0, 150).Select(i => new GameObject("raw")).ToArray();
			s.corns_2 = Enumerable.Range(0, 150).Select(i => new GameObject("popped")).ToArray();
		});
		Host.Frame();

		string[] handlers = { "on_valve_press", "pepper_on_pressed", "pepper_off_pressed", "salt_on_pressed", "salt_off_pressed", "oil_on_pressed", "fire_on_pressed" };
		for (int step = 0; step < handlers.Length; step++)
		{
			Assert.False(b[step + 1].enabled);
			machine.gameObject.SendMessage(handlers[step]);
			Assert.False(b[step].enabled);
			Assert.True(World.RunUntil(() => b[step + 1].enabled, 11f));
		}
		Assert.Equal(0.3f, machine.corns_2[0].transform.localScale.x, 2);
		for (int n = 1; n <= 4; n++)
		{
			machine.stand_pressed();
			Assert.True(World.RunUntil(() => b[8].enabled, 6f));
			Assert.True(cup.activeSelf);
			machine.valve_2_pressed();
			Assert.True(World.RunUntil(() => b[7].enabled, 8f));
			Assert.False(cup.activeSelf);
			Assert.Equal(n == 4 ? 4f : 0f, World.X("nxt_btn"), 2);
		}
		World.Leaves(machine.scene_7_next, 1.1f, "#8");
	}

	[Fact]
	public void StampingLinePausesBetweenStationsAndStampsTwoCupsAtEach()
	{
		scene_8 line = Scene<scene_8>(out Button up, out GameObject black);
		foreach (string name in new[] { "corn_stand_1", "corn_stand_2", "stamp-machine_1", "stamp-machine_2" }) World.Make(name);
		World.MakeMany("popcorn_cup_", 1, 4);
		World.Make("stamp machine_1 (1)", typeof(AudioSource));
		foreach (string name in new[] { "effectsPartical_1", "effectsPartical_2" }) World.Make(name, typeof(ParticleSystem));
		foreach (string name in new[] { "stamp_1_up", "stamp_1_down", "stamp_2_up", "stamp_2_down" }) World.Set(line, name, World.Make(name, typeof(Button)).GetComponent<Button>());
		line.hand_1 = World.Make("hand_1");
		line.hand_2 = World.Make("hand_2");
		Host.frameTime = 1f / 16f;
		Host.Frame();

		line.lever_Up_pressed();
		Host.Run(0.5f);
		line.lever_down_pressed();
		float paused = World.X("line");
		Host.Run(1f);
		Assert.Equal(paused, World.X("line"));
		line.hand_1.SetActive(false);
		for (int station = 1; station <= 2; station++)
		{
			World.ToStation(line, black);
			Assert.True(line.hand_1.activeSelf);
			line.stamp_lever_1_pressed();
			Host.Frame();
			Assert.False(up.enabled);
			line.stamp_lever_2_pressed();
			Host.Frame();
			Assert.True(up.enabled);
			Assert.Null(GameObject.Find("popcorn_cup_" + (station * 2)));
		}
		Assert.Null(GameObject.Find("popcorn_cup_3"));
		LeavesLine(line, "scene_8_next", "#9");
	}

	[Fact]
	public void ClosingSceneReturnsToTheTitle()
	{
		World.Fresh();
		World.Make("banner");
		scene_9 closing = World.Script<scene_9>("scene_9");
		Host.Frame();
		closing.scene_9_next();
		Host.Run(0.9f);
		Assert.Empty(World.loaded);
		Host.Run(0.2f);
		Assert.Equal(new[] { "main_scene" }, World.loaded);
	}

	[Fact]
	public void DragMovesWithThePointerPlaysItsEffectsAndReturns()
	{
		World.Fresh();
		World.Make("spray_particle", typeof(ParticleSystem));
		GameObject tool = World.Make("germ_killer", typeof(BoxCollider), typeof(Drag));
		tool.transform.position = new Vector3(1f, 1f, 0f);
		int moves = 0;
		tool.GetComponent<Drag>().ActionMoveEvent += () => moves++;

		tool.SendMessage("OnMouseDown");
		Assert.True(World.Get<ParticleSystem>("spray_particle").isPlaying);
		Input.mousePosition = new Vector3(200f, 100f, 0f);
		tool.SendMessage("OnMouseDrag");
		Assert.Equal(3f, tool.transform.position.x, 3);
		Assert.Equal(2f, tool.transform.position.y, 3);
		Assert.Equal(1, moves);
		tool.SendMessage("OnMouseUp");
		Assert.Equal(1f, tool.transform.position.x, 3);
		Assert.False(World.Get<ParticleSystem>("spray_particle").isPlaying);

		// The blower shrinks its collider while held and can be picked up again once released.
		World.Make("Steam", typeof(ParticleSystem));
		World.Make("hairpart", typeof(ParticleSystem));
		World.Make("airblurSound", typeof(AudioSource));
		GameObject blower = World.Make("blour", typeof(BoxCollider), typeof(Drag));
		blower.SendMessage("OnMouseDown");
		Assert.Equal(0f, blower.GetComponent<BoxCollider>().size.x);
		blower.SendMessage("OnMouseUp");
		Assert.Equal(1f, blower.GetComponent<BoxCollider>().size.x);
	}

	[Fact]
	public void StaminaBarShowsHealth()
	{
		World.Fresh();
		GameObject filled = World.Make("filled", typeof(Image)), counter = World.Make("counter", typeof(Text));
		healthController bar = World.Script<healthController>("health", s => { World.Set(s, "filled", filled); World.Set(s, "counter", counter); });
		Host.Frame();
		bar.flag = true;
		foreach ((int health, float fill, string text) in new[] { (1, 0.6f, "60"), (2, 0.8f, "80"), (3, 1f, "100") })
		{
			GameManager.Instance.health = health;
			Host.Frame();
			Assert.Equal(fill, filled.GetComponent<Image>().fillAmount);
			Assert.Equal(text, counter.GetComponent<Text>().text);
		}
	}

	[Fact]
	public void SavedProgressIsReadBackWhenGameManagerIsFirstMade()
	{
		World.Fresh();
		PlayerPrefs.SetInt("level", 7);
		PlayerPrefs.SetInt("pool", 1);
		PlayerPrefs.SetInt("health", 3);
		Assert.Equal(7, GameManager.Instance.level);
		Assert.Equal(1, GameManager.Instance.pool);
		Assert.Equal(3, GameManager.Instance.health);
		Assert.Same(GameManager.Instance, GameManager.Instance);

		World.Fresh();
		Assert.Equal(1, GameManager.Instance.health);
	}
}
