/*
 * Drives the swimming game's scenes end to end under xUnit. Each test resets the world with
 * World.Fresh, creates every object the scene script under test looks for, and then attaches the
 * script. It then advances game time with Host.Frame, Host.Run or World.RunUntil. Finally it
 * checks saved PlayerPrefs, GameManager.Instance fields, object states and the scenes recorded in
 * World.loaded. Static builders set up the health display, the two swimmers with their controls
 * and following camera, draggable items and wash spots, so several tests share one layout.
 */
using System.Collections.Generic;
using System.Linq;
using brilarix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SwimTests
{
	/// <summary>
	/// Creates a filled Image and a counter Text and sets them into a healthController's fields
	/// named filled and counter, for scenes that show or change health.
	/// </summary>
	static void Health()
	{
		GameObject filled = World.Make("filled", typeof(Image)), counter = World.Make("counter", typeof(Text));
		World.Script<healthController>("health", s => { World.Set(s, "filled", filled); World.Set(s, "counter", counter); });
	}

	/// <summary>A swimmer object that shows one of five characters.</summary>
	static GameObject Swimmer(string name)
	{
		// Gives the charselect five plain character objects named like char1_0 to char1_4. The
		// race test expects GameObject.Find, which only sees active objects, to find char1_2 but
		// not char1_3.
		GameObject swimmer = World.Script<charselect>(name, s => s.listofchar = Enumerable.Range(0, 5).Select(i => new GameObject(name + "_" + i)).ToList()).gameObject;
		swimmer.AddComponent<Animator>();
		return swimmer;
	}

	/// <summary>The swimmers, their controls, the following camera (off) and a hidden button.</summary>
	static GameObject Pool(string button)
	{
		// Only char1 is kept because it is the object the following camera tracks.
		GameObject char1 = Swimmer("char1");
		Swimmer("char2");
		foreach (string name in new[] { "charcontrol", "charcontrol2" })
		{
			// charcontrol and charcontrol2 start with their colliders off. The tests read a
			// collider turning on as that swimmer arriving, and then fire the finish-line trigger
			// themselves.
			GameObject control = World.Make(name, typeof(Animator), typeof(BoxCollider));
			control.tag = "char";
			control.GetComponent<BoxCollider>().enabled = false;
		}
		// The follower targets char1 and starts disabled; tests later expect the scene to enable
		// it.
		cameramove follow = Camera.main.gameObject.AddComponent<cameramove>();
		follow.player = char1;
		follow.enabled = false;
		// The returned button starts inactive so tests can wait for the scene to show it.
		GameObject btn = World.Make(button);
		btn.SetActive(false);
		return btn;
	}

	/// <summary>
	/// Builds a draggable item whose tag names its kind, such as apple, ice or tile.
	/// </summary>
	static GameObject Item(string name, string tag)
	{
		GameObject item = World.Make(name, typeof(BoxCollider), typeof(Drag), typeof(Animator));
		item.tag = tag;
		return item;
	}

	[Fact]
	public void LevelSelectEnablesSavedLevelsAndLoadsTheRace()
	{
		World.Fresh();
		// With level 3 saved, buttons up to 3 are expected to turn on. Among the images checked,
		// only the one for the saved level is expected to turn off.
		PlayerPrefs.SetInt("level", 3);
		for (int i = 1; i <= 4; i++)
		{
			World.Make("Button" + i, typeof(Button)).GetComponent<Button>().enabled = false;
			World.Make("Image" + i, typeof(Image));
		}
		World.Make("Scroll View", typeof(Image));
		levelselect select = World.Script<levelselect>("levelselect");
		Host.Frame();
		Assert.True(World.Get<Button>("Button3").enabled);
		Assert.False(World.Get<Button>("Button4").enabled);
		Assert.True(World.Get<Image>("Image1").enabled);
		Assert.False(World.Get<Image>("Image3").enabled);
		Assert.True(World.Get<Image>("Image4").enabled);

		// Level 7 is expected to fall in pool 1. After 0.1 s, LoadingScene and then #9 should be
		// recorded.
		select.btn_click(7);
		Assert.Equal(1, GameManager.Instance.pool);
		Assert.Equal(7, GameManager.Instance.level);
		Host.Run(0.1f);
		Assert.Equal(new[] { "LoadingScene", "#9" }, World.loaded);
	}

	[Fact]
	public void FreshInstallOpensTheFirstLevel()
	{
		// With no level saved by the test, level select should open Button1 and set health to 1.
		World.Fresh();
		World.Make("Button1", typeof(Button)).GetComponent<Button>().enabled = false;
		World.Make("Scroll View", typeof(Image));
		World.Script<levelselect>("levelselect");
		Host.Frame();
		Assert.True(World.Get<Button>("Button1").enabled);
		Assert.Equal(1, GameManager.Instance.health);
	}

	[Fact]
	public void EachLevelRangePicksItsPoolAndOthersDoNothing()
	{
		// Each pair is a level and its expected pool, and -1 means the click must change nothing.
		// Levels 0 and 26 do nothing, 1 maps to 0, 10 to 1, 11 to 2, 20 to 3, and both 21 and 25
		// to 4.
		foreach ((int level, int pool) in new[] { (0, -1), (1, 0), (10, 1), (11, 2), (20, 3), (21, 4), (25, 4), (26, -1) })
		{
			World.Fresh();
			// SceneNumber is reset so a no-op click leaves it at 0, while a valid click is
			// expected to set it to 9 and load one scene.
			LoadingScene.SceneNumber = 0;
			levelselect select = World.Make("levelselect").AddComponent<levelselect>();
			// A disabled MonoBehaviour gets no Start or Update calls, so only the direct btn_click
			// call acts.
			select.enabled = false;
			select.btn_click(level);
			Host.Frame();
			Assert.Equal(pool < 0 ? 0 : level, GameManager.Instance.level);
			Assert.Equal(pool < 0 ? 0 : pool, GameManager.Instance.pool);
			Assert.Equal(pool < 0 ? 0 : 9, LoadingScene.SceneNumber);
			Assert.Equal(pool < 0 ? 0 : 1, World.loaded.Count);
		}
	}

	/// <summary>
	/// Sets up the race scene for level 1 in pool 0 with two swimmers and the given health, and
	/// returns the playerController the tests tap with.
	/// </summary>
	static playerController Race(int health)
	{
		World.Fresh();
		// Presets the compitationScene values rival and rivalPicked before the scene script is
		// attached.
		World.Set(typeof(compitationScene), "rival", 1);
		World.Set(typeof(compitationScene), "rivalPicked", false);
		GameManager.Instance.level = 1;
		GameManager.Instance.pool = 0;
		GameManager.Instance.count = 2;
		GameManager.Instance.health = health;
		Health();
		foreach (string name in new[] { "jump into water (1)", "Swimingsound1", "Swimingsound2", "finishsound" }) World.Make(name, typeof(AudioSource));
		foreach (string name in new[] { "glow1", "glow2", "glow3", "glow4", "shower_particle (1)" }) World.Make(name, typeof(ParticleSystem));
		foreach (string name in new[] { "btnimg1", "btnimg2" }) World.Make(name);
		// btn1 comes from Pool already hidden, and btn2 is hidden here as well.
		GameObject btn1 = Pool("btn1"), btn2 = World.Make("btn2");
		btn2.SetActive(false);
		World.Script<compitationScene>("finishline", s =>
		{
			s.btn1 = btn1;
			s.btn2 = btn2;
			// Five hidden pool objects; after the first frame only pool0, matching pool 0, is
			// expected to be active.
			s.listofpools = Enumerable.Range(0, 5).Select(i => new GameObject("pool" + i)).ToList();
			s.listofpools.ForEach(p => p.SetActive(false));
		});
		return World.Script<playerController>("player");
	}

	[Fact]
	public void RaceWinIsRecordedUnlocksTheNextLevelAndCostsStamina()
	{
		playerController player = Race(2);
		Host.Frame();
		Assert.NotNull(GameObject.Find("pool0"));
		Assert.Null(GameObject.Find("pool1"));
		// Waits up to 6 s of game time for btn1 to appear. The test then checks that the camera
		// follows and that char2 has picked 3.
		Assert.True(World.RunUntil(() => GameObject.Find("btn1") != null, 6f));
		Assert.True(Camera.main.GetComponent<cameramove>().enabled);
		Assert.Equal(3, World.Get<charselect>("char2").val);
		Assert.NotNull(GameObject.Find("char1_2"));
		Assert.Null(GameObject.Find("char1_3"));

		// Alternates move_next and move_next2, 0.65 s apart, until charcontrol's collider turns
		// on. The 40-tap cap bounds the loop at 26 s of game time if the finish never comes.
		for (int tap = 0; !World.Get<BoxCollider>("charcontrol").enabled && tap < 40; tap++)
		{
			if (tap % 2 == 0) player.move_next();
			else player.move_next2();
			Host.Run(0.65f);
		}
		Assert.Equal(19f, World.X("char1"), 2);
		Assert.Equal(19f, Camera.main.transform.position.x, 2);
		Assert.Null(GameObject.Find("btnimg1"));
		// The finish trigger is fired by hand; the player arriving first is expected to save level
		// 2.
		World.Trigger(GameObject.Find("finishline"), GameObject.Find("charcontrol"));
		Assert.Equal(2, PlayerPrefs.GetInt("level"));

		// The rival swims on its own, and its collider turning on within 20 s marks its arrival at
		// x 16.92.
		Assert.True(World.RunUntil(() => World.Get<BoxCollider>("charcontrol2").enabled, 20f));
		Assert.Equal(16.92f, World.X("char2"), 2);
		World.Trigger(GameObject.Find("finishline"), GameObject.Find("charcontrol2"));
		Assert.Equal(new List<int> { 2, 3 }, GameManager.Instance.listofcount);
		Host.Frame();
		// One frame after both finishes, saved health drops from 2 to 1. After 1.1 s more,
		// LoadingScene and then #10 should be loaded.
		Assert.Equal(1, PlayerPrefs.GetInt("health"));
		Host.Run(1.1f);
		Assert.Equal(new[] { "LoadingScene", "#10" }, World.loaded);
	}

	[Fact]
	public void LosingKeepsTheLevelAndStaminaNeverDropsBelowOne()
	{
		// Health starts at 1 and the rival reaches the finish first. Level must stay 1 and health
		// must not fall below 1.
		Race(1);
		Host.Frame();
		World.Trigger(GameObject.Find("finishline"), GameObject.Find("charcontrol2"));
		World.Trigger(GameObject.Find("finishline"), GameObject.Find("charcontrol"));
		Host.Frame();
		Assert.Equal(1, GameManager.Instance.level);
		Assert.Equal(1, GameManager.Instance.health);
	}

	[Fact]
	public void WinningNeverLowersTheSavedLevelNorPassesLevel25()
	{
		// Winning level 4 with 9 saved must keep 9, and winning 25 with 25 saved must keep 25.
		foreach ((int played, int saved) in new[] { (4, 9), (25, 25) })
		{
			Race(2);
			PlayerPrefs.SetInt("level", saved);
			GameManager.Instance.level = played;
			Host.Frame();
			World.Trigger(GameObject.Find("finishline"), GameObject.Find("charcontrol"));
			Assert.Equal(saved, PlayerPrefs.GetInt("level"));
		}
		// No Fresh call follows the loop, so the level select below reads the 25 saved in the last
		// case and should open Button25 and turn off Image25.
		for (int i = 1; i <= 25; i++)
		{
			World.Make("Button" + i, typeof(Button)).GetComponent<Button>().enabled = false;
			World.Make("Image" + i, typeof(Image));
		}
		World.Make("Scroll View", typeof(Image));
		World.Script<levelselect>("levelselect");
		Host.Frame();
		Assert.True(World.Get<Button>("Button25").enabled);
		Assert.False(World.Get<Image>("Image25").enabled);
	}

	[Fact]
	public void StrokesNeedAlternatingTapsAndStaminaSetsTheirLength()
	{
		playerController player = Race(3);
		Host.Frame();
		// Two move_next taps then one move_next2, each followed by 0.7 s. With health 3 the test
		// expects x 1.8 after the first pair and 3.6 after the other tap.
		player.move_next();
		Host.Run(0.7f);
		player.move_next();
		Host.Run(0.7f);
		Assert.Equal(1.8f, World.X("char1"), 2);
		player.move_next2();
		Host.Run(0.7f);
		Assert.Equal(3.6f, World.X("char1"), 2);
	}

	[Fact]
	public void ResultsShowTheWinnerAndRunnerUpThenGoOn()
	{
		foreach ((int button, string loads) in new[] { (1, "#2"), (2, "#8") })
		{
			World.Fresh();
			// The picks 2 and 3 are expected to appear on the first and second charselect, and the
			// list is then expected to be emptied.
			GameManager.Instance.listofcount.AddRange(new[] { 2, 3 });
			charselect first = World.Script<charselect>("first"), second = World.Script<charselect>("second");
			for (int i = 1; i <= 2; i++)
			{
				World.Make("homebtn" + i, typeof(Button));
				World.Make("hit" + i, typeof(ParticleSystem));
			}
			World.Make("spiral", typeof(ParticleSystem));
			lastScene results = World.Script<lastScene>("lastScene", s => { s.obj1 = first.gameObject; s.obj2 = second.gameObject; });
			Host.Frame();
			Assert.Equal(2, first.val);
			Assert.Equal(3, second.val);
			Assert.Empty(GameManager.Instance.listofcount);
			// Button 1 is expected to load #2 and button 2 to load #8, each after LoadingScene
			// within 2.1 s. The pressed button is disabled at once.
			results.homebtn(button);
			Assert.False(World.Get<Button>("homebtn" + button).enabled);
			Host.Run(2.1f);
			Assert.Equal(new[] { "LoadingScene", loads }, World.loaded);
		}
	}

	[Fact]
	public void PracticePoolStartsSwimsAndFinishesBoth()
	{
		World.Fresh();
		// With rival preset to 4, char2 should show pick 0 and char1 pick 2 right after the script
		// is attached.
		World.Set(typeof(poolScene), "rival", 4);
		GameManager.Instance.count = 2;
		GameObject btn = Pool("btn");
		poolScene pool = World.Script<poolScene>("poolScene", s => s.btn = btn);
		Assert.Equal(0, World.Get<charselect>("char2").val);
		Assert.Equal(2, World.Get<charselect>("char1").val);
		// After 4.7 s the start button shows and the camera follows char1.
		Host.Run(4.7f);
		Assert.True(btn.activeSelf);
		Assert.True(Camera.main.GetComponent<cameramove>().enabled);

		// Taps movenext every 0.7 s while the button shows, at most 20 times. The player should
		// end between x 17.8 and 17.9, with the camera no longer following and short of x 17. The
		// rival should later stop at x 17.
		for (int tap = 0; btn.activeSelf && tap < 20; tap++)
		{
			pool.movenext();
			Host.Run(0.7f);
		}
		Assert.InRange(World.X("char1"), 17.8f, 17.9f);
		Assert.False(Camera.main.GetComponent<cameramove>().enabled);
		Assert.True(Camera.main.transform.position.x < 17f);
		Assert.True(World.Get<BoxCollider>("charcontrol").enabled);
		Assert.True(World.RunUntil(() => World.Get<BoxCollider>("charcontrol2").enabled, 10f));
		Assert.Equal(17f, World.X("char2"), 2);
	}

	[Fact]
	public void SecondPracticePoolStartsAndTheRivalFinishes()
	{
		World.Fresh();
		GameObject btn = Pool("btn");
		World.Script<pool2Scene>("pool2Scene", s => s.btn = btn);
		// At 3.1 s charcontrol2 has flag2 set while char1's Animator is still on. By 4.7 s the
		// button shows, the camera follows and char1's Animator is off.
		Host.Run(3.1f);
		Assert.True(World.Get<Animator>("charcontrol2").GetBool("flag2"));
		Assert.True(World.Get<Animator>("char1").enabled);
		Host.Run(1.6f);
		Assert.True(btn.activeSelf);
		Assert.True(Camera.main.GetComponent<cameramove>().enabled);
		Assert.False(World.Get<Animator>("char1").enabled);
		// The rival's collider turns on within 12 s with flag cleared, and one second later it
		// rests at x 16.3.
		Assert.True(World.RunUntil(() => World.Get<BoxCollider>("charcontrol2").enabled, 12f));
		Assert.False(World.Get<Animator>("charcontrol2").GetBool("flag"));
		Host.Run(1f);
		Assert.Equal(16.3f, World.X("char2"), 2);
	}

	[Fact]
	public void OpenWaterSwimMovesOnlyWhileSwimmingAndFinishes()
	{
		World.Fresh();
		// The swimmers and their controls need only Animators, and the camera follows
		// jumpObjectchar.
		foreach (string name in new[] { "jumpObjectchar", "jumpObjectchar2", "charcontrol", "charcontrol2" }) World.Make(name, typeof(Animator));
		World.Make("nextbtn", typeof(Button));
		Camera.main.gameObject.AddComponent<cameramove>().player = GameObject.Find("jumpObjectchar");
		poolCompitation swim = World.Script<poolCompitation>("poolCompitation");
		// After 1.2 s the jump Animator is off and charcontrol2 has flag set.
		Host.Run(1.2f);
		Assert.False(World.Get<Animator>("jumpObjectchar").enabled);
		Assert.True(World.Get<Animator>("charcontrol2").GetBool("flag"));

		// The swimmer moves for two seconds and then stops. Its x must not change during the next
		// second, and charcontrol's flag must be cleared.
		swim.move_forward();
		Host.Run(2f);
		swim.stop();
		float stopped = World.X("jumpObjectchar");
		Host.Run(1f);
		Assert.Equal(stopped, World.X("jumpObjectchar"));
		Assert.False(World.Get<Animator>("charcontrol").GetBool("flag"));
		swim.move_forward();
		// Swimming resumes until nextbtn is destroyed, within 30 s, at x 29.27. The cameramove
		// component is then removed, and the rival's flag clears within 5 s more.
		Assert.True(World.RunUntil(() => GameObject.Find("nextbtn") == null, 30f));
		Assert.Equal(29.27f, World.X("jumpObjectchar"), 2);
		Assert.Null(Camera.main.GetComponent<cameramove>());
		Assert.True(World.RunUntil(() => !World.Get<Animator>("charcontrol2").GetBool("flag"), 5f));
	}

	[Fact]
	public void JuiceIsMadeFromApplesMilkSugarAndIce()
	{
		World.Fresh();
		Health();
		World.Script<charselect>("charObject");
		foreach (string name in new[] { "hand1", "hand2", "hand3", "shake", "piece11", "piece12", "piece13", "piece21", "piece22", "piece23" })
			World.Make(name, typeof(SpriteRenderer), typeof(Animator));
		foreach (string name in new[] { "milkbtn", "sugarbtn", "onbtn" }) World.Make(name, typeof(Button), typeof(Animator)).GetComponent<Button>().enabled = false;
		foreach (string name in new[] { "milkimage", "milkpack", "spoon", "onbtnimg", "pieceObject" }) World.Make(name, typeof(Animator));
		foreach (string name in new[] { "fruite drop (1)", "water pour 2 (1)", "Ice drop (1)", "grinder (1)" }) World.Make(name, typeof(AudioSource));
		foreach (string name in new[] { "juice", "sugarObject", "fruiteObject", "milkObject", "icebowl", "shake1" }) World.Make(name);
		// Three apples and three ice cubes, built as draggable items tagged apple and ice.
		GameObject[] apples = Enumerable.Range(1, 3).Select(i => Item("apple" + i, "apple")).ToArray();
		GameObject[] ice = Enumerable.Range(1, 3).Select(i => Item("ice" + i, "ice")).ToArray();
		GameObject glass = World.Make("glass");
		glass.SetActive(false);
		// The hidden glass is given to juiceSript2 as both obj1 and obj2, and the juice step is
		// expected to end with it shown.
		World.Script<juiceSript2>("juiceSript2", s => { s.obj1 = glass; s.obj2 = glass; });
		juiceScene juice = World.Script<juiceScene>("jug");
		// Within 0.2 s every apple is expected to be scaled below 1 on x.
		Host.Run(0.2f);
		Assert.All(apples, apple => Assert.True(apple.transform.localScale.x < 1f));

		// Dropping all three apples on the jug enables milkbtn. Milk should then lead to sugarbtn
		// within 9 s, and the can to hand2 within 5 s.
		foreach (GameObject apple in apples) World.Trigger(juice.gameObject, apple);
		Assert.True(World.Get<Button>("milkbtn").enabled);
		juice.milkbtn();
		Assert.True(World.RunUntil(() => World.Get<Button>("sugarbtn").enabled, 9f));
		juice.canbtn();
		Assert.True(World.RunUntil(() => World.Get<SpriteRenderer>("hand2").enabled, 5f));
		// onbtn stays disabled before each ice cube and turns on only after the third.
		foreach (GameObject cube in ice)
		{
			Assert.False(World.Get<Button>("onbtn").enabled);
			World.Trigger(juice.gameObject, cube);
		}
		Assert.True(World.Get<Button>("onbtn").enabled);
		juice.onbtn();
		// The jug becomes draggable within 15 s of pressing on, the glass shows and milkObject is
		// destroyed.
		Assert.True(World.RunUntil(() => juice.GetComponent<Drag>() != null, 15f));
		Assert.True(glass.activeSelf);
		Assert.Null(GameObject.Find("milkObject"));
	}

	[Fact]
	public void DrinkingFillsTheBarRaisesStaminaAndGoesOn()
	{
		World.Fresh();
		GameManager.Instance.health = 2;
		Health();
		GameObject bar = World.Make("bar");
		bar.SetActive(false);
		World.Make("loadingBarFront2", typeof(Image)).GetComponent<Image>().fillAmount = 0f;
		foreach (string name in new[] { "fruite drop (1)", "drinking (1)" }) World.Make(name, typeof(AudioSource));
		foreach (string name in new[] { "hand3", "upper" }) World.Make(name, typeof(SpriteRenderer));
		World.Make("glassbtn", typeof(Button)).GetComponent<Button>().enabled = false;
		World.Make("glassimg", typeof(Animator));
		World.Make("levelbtn", typeof(Button), typeof(Animator));
		foreach (string name in new[] { "machineObject", "onbtn", "levelbtnObject" }) World.Make(name);
		foreach (string name in new[] { "spiral", "playhit" }) World.Make(name, typeof(ParticleSystem));
		// An untagged draggable jug that the glass reacts to when triggered.
		GameObject jug = Item("jug", "Untagged");
		juiceSript2 drink = World.Script<juiceSript2>("juiceSript2", s => s.barobj = bar);
		// A second juiceSript2 on glassObject, with an Animator added, receives the jug trigger.
		GameObject glass = World.Script<juiceSript2>("glassObject").gameObject;
		glass.AddComponent<Animator>();
		Host.Frame();

		// The jug should lose its Drag and glassbtn turn on within 6 s. Pressing glassbtn should
		// then show the bar within 3 s and destroy onbtn.
		World.Trigger(glass, jug);
		Assert.True(World.RunUntil(() => World.Get<Button>("glassbtn").enabled, 6f));
		Assert.Null(jug.GetComponent<Drag>());
		drink.glassbtn();
		Assert.True(World.RunUntil(() => bar.activeSelf, 3f));
		Assert.Null(GameObject.Find("onbtn"));
		// glassObject is destroyed within 6 s, and saved health rises from 2 to 3.
		Assert.True(World.RunUntil(() => GameObject.Find("glassObject") == null, 6f));
		Assert.Equal(3, PlayerPrefs.GetInt("health"));
		World.Leaves(drink.nxtbtn, 3.1f, "#2");
	}

	/// <summary>
	/// Triggers the tool on each named spot in turn. The next button must stay disabled until the
	/// last spot, and then be enabled while the tool is hidden.
	/// </summary>
	static void Wash(GameObject tool, IEnumerable<string> spots, string next)
	{
		foreach (string spot in spots)
		{
			Assert.False(World.Get<Button>(next).enabled);
			World.Trigger(tool, GameObject.Find(spot));
		}
		Assert.True(World.Get<Button>(next).enabled);
		Assert.False(tool.activeSelf);
	}

	/// <summary>
	/// Creates count spots named like bubbles (1), each with a sprite, a collider and the given
	/// tag. Returns their names as a fixed list so Wash can find each one by name.
	/// </summary>
	static IEnumerable<string> Spots(string name, int count, string tag)
	{
		for (int i = 1; i <= count; i++)
		{
			GameObject spot = World.Make(name + " (" + i + ")", typeof(SpriteRenderer), typeof(BoxCollider));
			spot.tag = tag;
		}
		return Enumerable.Range(1, count).Select(i => name + " (" + i + ")").ToList();
	}

	[Fact]
	public void SpaBathWashesDriesAndKeepsStaminaAtThree()
	{
		World.Fresh();
		GameManager.Instance.health = 3;
		// firstVisit is preset on spaScene before the scene starts.
		World.Set(typeof(spaScene), "firstVisit", true);
		Health();
		World.Script<charselect>("charObject");
		for (int i = 0; i < 5; i++)
		{
			// Only btn0 starts enabled; each wash step is expected to enable the next.
			World.Make("btn" + i, typeof(Button)).GetComponent<Button>().enabled = i == 0;
			World.Make("hit" + i, typeof(ParticleSystem));
		}
		World.MakeMany("hand", 1, 4, typeof(SpriteRenderer));
		foreach (string name in new[] { "soap", "shampoSound", "showerSound", "towelSound", "cleaning (1)" }) World.Make(name, typeof(AudioSource));
		foreach (string name in new[] { "bodypart", "hairpart", "spiral", "playhit" }) World.Make(name, typeof(ParticleSystem));
		World.Make("levelbtnObject");
		World.Make("levelbtn", typeof(Button), typeof(Animator));
		// 112 bubble spots, 99 shampoo spots and 57 drops.
		IEnumerable<string> bubbles = Spots("bubbles", 112, "bubles"), sham = Spots("sham", 99, "shampo"), drops = Spots("drop", 57, "drop");
		List<GameObject> tools = new[] { "saboon", "shampo", "shower", "towel", "blour" }.Select(name =>
		{
			GameObject tool = new GameObject(name);
			tool.SetActive(false);
			tool.tag = "tool";
			tool.AddComponent<SpriteRenderer>();
			tool.AddComponent<BoxCollider>();
			return tool;
		}).ToList();
		// Every tool carries its own spaScene that shares the same tool list as the scene's main
		// spaScene.
		tools.ForEach(tool => tool.AddComponent<spaScene>().listoftool = tools);
		spaScene spa = World.Script<spaScene>("spaScene", s => s.listoftool = tools);
		Host.Frame();
		Assert.False(DorbeVan.bannerShown);

		string[] next = { "btn1", "btn2", "btn3", "btn4" };
		// Soap is run over the bubbles, shampoo over the shampoo spots, the shower over both (211
		// spots) and the towel over the drops. Each step should enable the next button.
		IEnumerable<string>[] spots = { bubbles, sham, bubbles.Concat(sham), drops };
		for (int step = 0; step < 4; step++)
		{
			spa.btn_fun(step);
			Host.Frame();
			Wash(tools[step], spots[step], next[step]);
		}
		// In the blower step, once its sprite is off and 1.1 s pass, blour is destroyed and health
		// stays 3.
		spa.btn_fun(4);
		Host.Frame();
		// The blower's clip turns its sprite off at its end; the test does that step as the engine would.
		tools[4].GetComponent<SpriteRenderer>().enabled = false;
		Host.Run(1.1f);
		Assert.Null(GameObject.Find("blour"));
		Assert.Equal(3, GameManager.Instance.health);
		World.Leaves(spa.nxtbtn, 3.1f, "#2");
	}

	[Fact]
	public void PoolRepairBreaksThreeTilesThenLaysThreeNewOnEveryVisit()
	{
		// Runs twice, each from Fresh, to check the repair behaves the same on a repeat visit.
		for (int visit = 0; visit < 2; visit++)
		{
			World.Fresh();
			GameObject obj = World.Make("hammerArea"), obj2 = World.Make("tileArea");
			obj.SetActive(false);
			obj2.SetActive(false);
			World.Make("Button", typeof(Button));
			foreach (string name in new[] { "hand1", "poolhand1", "poolhand2", "poolhand3", "broke1", "broke2", "broke3" }) World.Make(name, typeof(SpriteRenderer));
			foreach (string name in new[] { "hit1", "hit2", "hit3", "effect1", "effect2", "effect3", "spiral", "playhit" }) World.Make(name, typeof(ParticleSystem));
			foreach (string name in new[] { "tile1", "tile4", "tile8" }) World.Make(name, typeof(Animator));
			foreach (string name in new[] { "hammer (1)", "digging 1 (1)", "sparkle 2 (1)" }) World.Make(name, typeof(AudioSource));
			foreach (string name in new[] { "newtiles", "levelbtnObject" }) World.Make(name);
			World.Make("levelbtn", typeof(Button), typeof(Animator));
			// Cracked tiles tagged tile, which the hammer hits and the new tiles are laid on.
			GameObject[] cracked = new[] { "tile11", "tile41", "tile81" }.Select(name => Item(name, "tile")).ToArray();
			// Builds a draggable poolRepair object with the given tag that shares the hammer and
			// tile areas.
			GameObject Repair(string name, string tag)
			{
				GameObject go = World.Script<poolRepair>(name, s => { s.obj = obj; s.obj2 = obj2; }).gameObject;
				go.AddComponent<BoxCollider>();
				go.AddComponent<Drag>();
				go.AddComponent<Animator>();
				go.tag = tag;
				return go;
			}
			GameObject hammer = Repair("hamerObject", "hammer");
			GameObject[] laid = new[] { "tile21", "tile22", "tile23" }.Select(name => Repair(name, "newtile")).ToArray();
			poolRepair repair = World.Script<poolRepair>("poolRepair", s => { s.obj = obj; s.obj2 = obj2; });
			Host.Frame();

			// poolbtn is expected to show the hammer area.
			repair.poolbtn();
			Assert.True(obj.activeSelf);
			// Each hit turns that tile's collider off at once, with 1.1 s between hits. After the
			// third hit the hammer hides and the cracked tiles accept triggers again. newtiles
			// should then move past x 10 within 1.1 s.
			for (int i = 0; i < 3; i++)
			{
				Assert.True(hammer.activeSelf);
				World.Trigger(hammer, cracked[i]);
				Assert.False(cracked[i].GetComponent<BoxCollider>().enabled);
				Host.Run(1.1f);
			}
			Assert.False(hammer.activeSelf);
			Assert.True(cracked[0].GetComponent<BoxCollider>().enabled);
			Assert.True(World.RunUntil(() => World.X("newtiles") > 10f, 1.1f));
			// Each new tile dropped on its cracked tile loses its Drag after a frame. After the
			// third, broke3 is hidden and the hammer area closes within 3 s.
			for (int i = 0; i < 3; i++)
			{
				World.Trigger(laid[i], cracked[i]);
				Host.Frame();
				Assert.Null(laid[i].GetComponent<Drag>());
			}
			Assert.False(World.Get<SpriteRenderer>("broke3").enabled);
			Assert.True(World.RunUntil(() => !obj.activeSelf, 3f));
			World.Leaves(repair.nxtbtn, 3.1f, "#2");
		}
	}
}
