/*
 * Runs a step-by-step popcorn-making sequence. Each UI button, once pressed, greys itself out and
 * runs a timed coroutine of sounds, particles and iTween moves, then enables the next button:
 * valve_1, pepper on and off, salt on and off, oil, fire, then a repeating stand and valve_2 pair.
 * A button is switched by enabling its Button component and tinting its Image white or dark grey,
 * so the order holds only if the later buttons start out disabled in the scene. stand_count counts
 * stand presses, and Update brings nxt_btn in after the fourth; scene_7_next then loads the
 * loading scene with scene number 8.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scene_7 : MonoBehaviour {

	public Button valve_1;
	public Button salt_on;
	public Button salt_off;
	public Button pepper_on;
	public Button pepper_off;
	public Button oil_on;
	public Button valve_2;
	public Button fire_btn;
	public Button stand_on;

	public GameObject cup;
	public GameObject stand_cup;
	public GameObject black_image;

	/// <summary>
	/// Raised once per stand press; Update acts when it reaches 4 and sets it back to 0.
	/// </summary>
	public int stand_count;

	public Vector3 pos;

	/// <summary>
	/// Both arrays are indexed 0 to 149 in fire, so each needs at least 150 entries; corns shrink
	/// away while corns_2 grow to 0.3.
	/// </summary>
	public GameObject[] corns;
	public GameObject[] corns_2;

	// Use this for initialization
	void Start () {
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomCenter);
		// The banner drops to y 0.83 over one second, and the second tween, delayed two seconds,
		// sends it back up to y 4.18.
		iTween.MoveTo (GameObject.Find ("banner"),iTween.Hash("y",0.83f,"easetype",iTween.EaseType.easeInOutBounce,"time",1));
		iTween.MoveTo (GameObject.Find("banner"),iTween.Hash("y",4.18f,"easetype",iTween.EaseType.easeInOutBounce,"time",1,"delay",2));
		cup.SetActive (false);
		black_image.SetActive (true);
		// Forces a 3:2 view whatever the screen shape.
		Camera.main.aspect = 1.5f;
	}
	
	// Update is called once per frame
	void Update () {
		// Resetting to 0 makes the nxt_btn slide run once rather than every frame; stand_count
		// only rises in stand_pressed, so the slide follows the fourth stand press.
		if (stand_count == 4) {
			stand_count = 0;
			iTween.MoveTo (GameObject.Find ("nxt_btn"), iTween.Hash ("x", 4, "easetype", iTween.EaseType.easeInOutBounce));
		}
	}

	public void on_valve_press()
	{
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("corn_pass_by").GetComponent<AudioSource> ().Play ();
		black_image.SetActive (false);
		StartCoroutine (seed_particle ());
	}

	IEnumerator seed_particle()
	{
		// Disabling the Button component stops further clicks, so the coroutine can't be started
		// twice; the grey Image tint is the visible sign of that state.
		valve_1.GetComponent<Button> ().enabled = false;
		valve_1.GetComponent<Image> ().color = new Color (0.31f, 0.31f, 0.31f, 1);
		GameObject.Find ("seed_particle").GetComponent<ParticleSystem> ().Play ();
		iTween.MoveTo (GameObject.Find ("pop_corns"),iTween.Hash("y",-0.44f,"easetype",iTween.EaseType.linear,"time",4,"islocal",true,"delay",3));
		// The pop_corns move waits 3 s and then lasts 4 s, so this 7 s wait ends just as it
		// finishes; only then do the sound and seeds stop and the pepper machine slide in.
		yield return new WaitForSeconds (7.0f);
		GameObject.Find ("corn_pass_by").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("seed_particle").GetComponent<ParticleSystem> ().Stop ();
		iTween.MoveTo (GameObject.Find ("pepper_machine"), iTween.Hash ("y", 2.5f, "easetype", iTween.EaseType.easeInOutBounce, "time", 2));
		GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().PlayDelayed (1.0f);
		pepper_on.GetComponent<Button> ().enabled = true;
		// 255f / 255f is 1, so this restores full white to mark the button as ready.
		pepper_on.GetComponent<Image> ().color = new Color (255f / 255f, 255f / 255f, 255f / 255f, 1);

	}

	public void pepper_on_pressed()
	{
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("salt and pepper (1)").GetComponent<AudioSource> ().Play ();
		StartCoroutine (pepper ());
	}

	/// <summary>
	/// The pepper runs for a fixed 2 s before pepper_off is enabled, so it can't be stopped sooner.
	/// </summary>
	IEnumerator pepper()
	{
		pepper_on.GetComponent<Button> ().enabled = false;
		pepper_on.GetComponent<Image> ().color = new Color (0.31f, 0.31f, 0.31f, 1);
		GameObject.Find ("pepper_particle").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (2.0f);
		pepper_off.GetComponent<Button> ().enabled = true;
		pepper_off.GetComponent<Image> ().color = new Color (255f / 255f, 255f / 255f, 255f / 255f, 1);
	}

	public void pepper_off_pressed()
	{
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("salt and pepper (1)").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().PlayDelayed (1.0f);
		StartCoroutine (pepper_2 ());
	}

	/// <summary>
	/// Stops the pepper, then after 2 s brings in the salt machine and enables salt_on; salt_2 does
	/// the same for the oil step.
	/// </summary>
	IEnumerator pepper_2()
	{
		GameObject.Find ("pepper_particle").GetComponent<ParticleSystem> ().Stop ();
		pepper_off.GetComponent<Button> ().enabled = false;
		pepper_off.GetComponent<Image> ().color = new Color (0.31f, 0.31f, 0.31f, 1);
		yield return new WaitForSeconds (2.0f);
		iTween.MoveTo (GameObject.Find ("salt_machine"), iTween.Hash ("y", 2.5f, "easetype", iTween.EaseType.easeInOutBounce, "time", 2));
		GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().PlayDelayed (1.0f);
		salt_on.GetComponent<Button> ().enabled = true;
		salt_on.GetComponent<Image> ().color = new Color (255f / 255f, 255f / 255f, 255f / 255f, 1);
	}

	public void salt_on_pressed(){
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("salt and pepper (1)").GetComponent<AudioSource> ().Play ();
		StartCoroutine (salt ());
	}

	IEnumerator salt()
	{
		salt_on.GetComponent<Button> ().enabled = false;
		salt_on.GetComponent<Image> ().color = new Color (0.31f, 0.31f, 0.31f, 1);
		GameObject.Find ("salt_particle").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (2.0f);
		salt_off.GetComponent<Button> ().enabled = true;
		salt_off.GetComponent<Image> ().color = new Color (255f / 255f, 255f / 255f, 255f / 255f, 1);

	}

	public void salt_off_pressed(){
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("salt and pepper (1)").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().PlayDelayed (1.0f);
		StartCoroutine (salt_2 ());
	}

	IEnumerator salt_2()
	{
		GameObject.Find ("salt_particle").GetComponent<ParticleSystem> ().Stop ();
		salt_off.GetComponent<Button> ().enabled = false;
		salt_off.GetComponent<Image> ().color = new Color (0.31f, 0.31f, 0.31f, 1);

		yield return new WaitForSeconds (2.0f);
		iTween.MoveTo (GameObject.Find ("oil_machine"), iTween.Hash ("y", 2.5f, "easetype", iTween.EaseType.easeInOutBounce, "time", 2));
		GameObject.Find ("click_5 (1)").GetComponent<AudioSource> ().PlayDelayed (1.0f);
		oil_on.GetComponent<Button> ().enabled = true; 
		oil_on.GetComponent<Image> ().color = new Color (255f / 255f, 255f / 255f, 255f / 255f, 1);
	}

	public void oil_on_pressed()
	{
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		StartCoroutine (oil ());
	}

	/// <summary>
	/// With no off button, the oil runs 5 s by itself and the fire button is enabled straight
	/// after.
	/// </summary>
	IEnumerator oil()
	{
		oil_on.GetComponent<Button> ().enabled = false;
		oil_on.GetComponent<Image> ().color = new Color (0.31f, 0.31f, 0.31f, 1);
		GameObject.Find ("oil_particle").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (5.0f);
		GameObject.Find ("oil_particle").GetComponent<ParticleSystem> ().Stop ();
		black_image.SetActive (true);
		fire_btn.GetComponent<Button> ().enabled = true;
		fire_btn.GetComponent<Image> ().color = new Color (255f / 255f, 255f / 255f, 255f / 255f, 1);

	}

	public void fire_on_pressed()
	{
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Fire_Burning-Sound-810606813 (1)").GetComponent<AudioSource> ().Play ();
		black_image.SetActive (false);
		StartCoroutine (fire ());

	}

	IEnumerator fire()
	{
		fire_btn.GetComponent<Button> ().enabled = false;
		fire_btn.GetComponent<Image> ().color = new Color (0.31f, 0.31f, 0.31f, 1);
		// Timed from the press, the flame plays at 0.5 s, stops at 1.0 s, plays at 1.5 s, stops at
		// 2.0 s and stays on from 2.5 s, with the burning sound cut and restarted alongside it;
		// popping starts at 4.5 s.
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("FireMobile").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("FireMobile").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Fire_Burning-Sound-810606813 (1)").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("FireMobile").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Fire_Burning-Sound-810606813 (1)").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("FireMobile").GetComponent<ParticleSystem> ().Stop ();
		GameObject.Find ("Fire_Burning-Sound-810606813 (1)").GetComponent<AudioSource> ().Stop ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("FireMobile").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Fire_Burning-Sound-810606813 (1)").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (2.0f);
		GameObject.Find ("popcorn popping (1)").GetComponent<AudioSource> ().Play ();
		// corns_2 reach 0.3 in 3 s while corns take 5 s to vanish, so the two sets overlap on
		// screen while one grows and the other shrinks.
		for (int i = 0; i < 150; i++) {
			iTween.ScaleTo (corns_2 [i], iTween.Hash ("scale", new Vector3 (0.3f, 0.3f, 0.3f), "time", 3, "easetype", iTween.EaseType.linear));
		}
		for (int i = 0; i < 150; i++) {
			iTween.ScaleTo (corns [i], iTween.Hash ("scale", new Vector3 (0.0f, 0.0f, 0.0f), "time", 5, "easetype", iTween.EaseType.linear));
		}
		// The popcorn particle starts as the corns_2 growth ends, at 7.5 s, and stand_on is
		// enabled 3 s later, 10.5 s after the fire press.
		yield return new WaitForSeconds (3.0f);
		GameObject.Find ("popcorn_particle").GetComponent<ParticleSystem> ().Play ();
		yield return new WaitForSeconds (3.0f);
		black_image.SetActive (true);
		stand_on.GetComponent<Button> ().enabled = true;
		stand_on.GetComponent<Image> ().color = new Color (255f / 255f, 255f / 255f, 255f / 255f, 1);

	}

	public void stand_pressed()
	{
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("machine move downward (1)").GetComponent<AudioSource> ().Play ();
		stand_count++;
		StartCoroutine (stand ());

	}

	/// <summary>
	/// Lowers the stand over 2 s, sets left and right to z 0, swaps stand_cup for cup at pos,
	/// raises the stand, slides it to x 6 and back to 3.6, then enables valve_2 about 5.5 s after
	/// the press.
	/// </summary>
	IEnumerator stand()
	{
		black_image.SetActive (false);
		stand_on.GetComponent<Button> ().enabled = false;
		stand_on.GetComponent<Image> ().color = new Color (0.31f, 0.31f, 0.31f, 1);
		iTween.MoveTo (GameObject.Find ("stand"), iTween.Hash ("y", 1.46f, "easetype", iTween.EaseType.linear, "time", 2));
		yield return new WaitForSeconds (2.0f);
		iTween.RotateTo (GameObject.Find ("left"), iTween.Hash ("z", 0));
		iTween.RotateTo (GameObject.Find ("right"), iTween.Hash ("z", 0));
		stand_cup.SetActive(false);
		cup.SetActive (true);
		cup.transform.position = pos;
		yield return new WaitForSeconds (0.5f);

		iTween.MoveTo (GameObject.Find ("stand"), iTween.Hash ("y", 4.13f, "easetype", iTween.EaseType.linear, "time", 2));
		yield return new WaitForSeconds (2.0f);
		GameObject.Find ("machine move downward (1)").GetComponent<AudioSource> ().Stop ();

		iTween.MoveTo (GameObject.Find ("stand"), iTween.Hash ("x", 6.0f, "easetype", iTween.EaseType.linear, "time", 1));
		yield return new WaitForSeconds (0.5f);
		// stand_cup reappears halfway through the 1 s slide to x 6, so it is already shown when
		// the stand returns.
		stand_cup.SetActive (true);
		yield return new WaitForSeconds (0.5f);

		iTween.MoveTo (GameObject.Find ("stand"), iTween.Hash ("x", 3.6f, "easetype", iTween.EaseType.linear, "time", 1));
		iTween.RotateTo (GameObject.Find ("left"), iTween.Hash ("z", 9.4f));
		iTween.RotateTo (GameObject.Find ("right"), iTween.Hash ("z", -8f));
		black_image.SetActive (true);
		valve_2.GetComponent<Button> ().enabled = true;
		valve_2.GetComponent<Image> ().color = new Color (255f / 255f, 255f / 255f, 255f / 255f, 1);
	}

	public void valve_2_pressed()
	{
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		black_image.SetActive (false);
		StartCoroutine (popcorn_cup ());
	}

	/// <summary>
	/// corn1 grows to full size over 5 s while the popcorn stream runs for the first 4 s; at 5 s
	/// the cup slides to x 6, and at 7.1 s, just after that 2 s move, corn1 is shrunk and the cup
	/// hidden.
	/// </summary>
	IEnumerator popcorn_cup()
	{
		valve_2.GetComponent<Button> ().enabled = false;
		valve_2.GetComponent<Image> ().color = new Color (0.31f, 0.31f, 0.31f, 1);
		GameObject.Find ("popcorn_particle_2").GetComponent<ParticleSystem> ().Play ();
		iTween.ScaleTo (GameObject.Find ("corn1"), iTween.Hash ("scale", new Vector3 (1f, 1f, 1f),"easetype",iTween.EaseType.linear,"time",5));
		yield return new WaitForSeconds (4.0f);
		GameObject.Find ("popcorn_particle_2").GetComponent<ParticleSystem> ().Stop ();
		yield return new WaitForSeconds (1.0f);
		iTween.MoveTo (GameObject.Find ("cup"), iTween.Hash ("x", 6.0f, "easetype", iTween.EaseType.linear, "time", 2));
		yield return new WaitForSeconds (2.1f);
		iTween.ScaleTo (GameObject.Find ("corn1"), iTween.Hash ("scale", new Vector3 (0f, 0f, 0f),"easetype",iTween.EaseType.linear,"speed",500));
		// GameObject.Find returns only active objects, so an active object named cup must exist
		// here; stand activates the cup field on each pass.
		GameObject.Find ("cup").SetActive (false);
		black_image.SetActive (true);
		// Re-enabling stand_on closes the loop, so stand and valve_2 can alternate until the
		// fourth stand press brings in nxt_btn.
		stand_on.GetComponent<Button> ().enabled = true;
		stand_on.GetComponent<Image> ().color = new Color (255f / 255f, 255f / 255f, 255f / 255f, 1);
	}

	public void scene_7_next()
	{
		GameObject.Find ("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		// Invoke calls hello by name after 1 s, leaving time for the dust effect and click;
		// renaming hello means changing this string too.
		Invoke ("hello", 1.0f);
	}
	public void hello()
	{
		LoadingScene.SceneNumber = 8;
		SceneManager.LoadScene ("LoadingScene");
	}
}
