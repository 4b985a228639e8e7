/*
 * Runs a conveyor-belt scene. lever_Up_pressed starts the line moving right at speed 3 with its
 * bolt animators on, and Update halts it once in each of two x windows. At a halt,
 * lever_down_pressed brings both corn stands under the stamps and shows the hands; each stamp
 * lever then shakes its machine, counts the press, hides a popcorn cup and sends its stand back.
 * When both counts reach 1, and later 2, Update re-enables lever_up so the belt can go on. btn_in,
 * called when the line reaches x 18.4, ends the run and brings in nxt_btn, and scene_8_next loads
 * the loading scene with number 9.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class scene_8 : MonoBehaviour {


	public Button lever_up;
	public Button lever_down;
	public Button stamp_1_up;
	public Button stamp_1_down;
	public Button stamp_2_up;
	public Button stamp_2_down;
	public GameObject black_image;
	/// <summary>
	/// atStation marks a stop at a station that still needs stamping; station1Done and station2Done
	/// make each station window fire only once; firstRoundDone makes the first-round check run
	/// once.
	/// </summary>
	bool atStation,station1Done,station2Done,b,c,firstRoundDone,e;
	/// <summary>
	/// Stamp presses at station 1; press 1 hides popcorn_cup_1 and press 2 hides popcorn_cup_3, and
	/// count_2 does the same for station 2 with cups 2 and 4.
	/// </summary>
	public int count_1;
	public int count_2;
	public GameObject hand_1;
	public GameObject hand_2;
	// Use this for initialization

	void Start () {
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.MiddleRightBottom);
		iTween.MoveTo (GameObject.Find("banner"),iTween.Hash("y",0.83f,"easetype",iTween.EaseType.easeInOutBounce,"time",1));
		iTween.MoveTo (GameObject.Find("banner"),iTween.Hash("y",4.18f,"easetype",iTween.EaseType.easeInOutBounce,"time",1,"delay",2));

		Camera.main.aspect = 1.5f;
        // Only the up lever and up stamps show at start, so the first move has to come from
        // lever_Up_pressed.
        lever_down.gameObject.SetActive(false);
		stamp_1_down.gameObject.SetActive (false);
		stamp_2_down.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// The belt moves at speed 3, so the 3.16 to 4.16 window holds even a 1/3 s frame's travel;
		// the flags stop it re-triggering once halted inside it.
		if (GameObject.Find ("line").transform.position.x > 3.16) {
			if (GameObject.Find ("line").transform.position.x < 4.16f && !atStation && !station1Done) {
				atStation = true;
				station1Done = true;
				iTween.Stop (GameObject.Find ("line"));
				black_image.SetActive (true);
			}
		}
		if (GameObject.Find ("line").transform.position.x > 10.8f) {
			if (GameObject.Find ("line").transform.position.x < 11.8f && !station2Done) {
				atStation = true;
				station2Done = true;
				iTween.Stop (GameObject.Find ("line"));
				black_image.SetActive (true);
			}
		}
		// firstRoundDone stops this from re-enabling lever_up on every frame while both counts
		// stay at 1.
		if (count_1 == 1 && count_2 == 1 && !firstRoundDone) {
			firstRoundDone = true;
			black_image.SetActive (true);
			lever_up.GetComponent<Button> ().enabled = true;
		}
		// Clearing count_1 alone stops this from repeating, since count_1 == 2 no longer holds
		// while count_2 stays 2.
		if (count_1 == 2 && count_2 == 2) {
			count_1 = 0;
			black_image.SetActive (true);
			lever_up.GetComponent<Button> ().enabled = true;
		}

	}

	public void lever_down_pressed()
	{
		GameObject.Find ("conveyer-belt (1)").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
        // atStation is true only after Update halted the belt at a station, so this branch moves
        // the cups under the stamps and shows the hands; otherwise the lever simply pauses the
        // belt.
        if (atStation) {
			atStation = false;
            lever_up.gameObject.SetActive(true);
            lever_down.gameObject.SetActive(false);
            black_image.SetActive(false);
            // lever_up stays visible but unclickable until Update sees both stamps pressed.
            lever_up.GetComponent<Button>().enabled = false;
            // Covers bolt_1 to bolt_18; each must exist and be active, or Find returns null.
            for (int i = 1; i < 19; i++)
            {
                GameObject.Find("bolt_" + i).GetComponent<Animator>().enabled = false;
            }
            iTween.MoveTo(GameObject.Find("corn_stand_1"), iTween.Hash("x", -0.76f, "easetype", iTween.EaseType.linear, "time", 1));
            iTween.MoveTo(GameObject.Find("corn_stand_2"), iTween.Hash("x", -4.17f, "easetype", iTween.EaseType.linear, "time", 1));
            hand_1.SetActive(true);
            hand_2.SetActive(true);
        }
		else{
			lever_up.gameObject.SetActive (true);
			lever_down.gameObject.SetActive (false);
			iTween.Stop(GameObject.Find("line"));
			for (int i = 1; i < 19; i++) {
				GameObject.Find ("bolt_" + i).GetComponent<Animator> ().enabled = false;
			}
		}
	}

	public void lever_Up_pressed()
	{
		stamp_1_up.gameObject.SetActive (true);
		stamp_1_down.gameObject.SetActive (false);
		stamp_2_up.gameObject.SetActive (true);
		stamp_2_down.gameObject.SetActive (false);
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("conveyer-belt (1)").GetComponent<AudioSource> ().Play ();
		black_image.SetActive (false);
        lever_up.gameObject.SetActive(false);
        lever_down.gameObject.SetActive(true);
		iTween.Resume (GameObject.Find ("line"));
		// A speed-based MoveTo starts from wherever the belt halted, so its length follows the
		// remaining distance: from x 4 to 18.4 at speed 3 takes about 4.8 s. On arrival iTween
		// calls btn_in by name on this object.
		iTween.MoveTo (GameObject.Find("line"),iTween.Hash("x",18.4f,"speed",3,"easetype",iTween.EaseType.linear,"onComplete","btn_in","onCompleteTarget",this.gameObject));
		for (int i = 1; i < 19; i++) {
			GameObject.Find ("bolt_" + i).GetComponent<Animator> ().enabled = true;
		}
	}

	/// <summary>
	/// Reached only when the belt ends at x 18.4; it freezes the bolts and disables lever_up so the
	/// run can't restart, then slides nxt_btn in.
	/// </summary>
	public void btn_in()
	{
		for (int i = 1; i < 19; i++) {
			GameObject.Find ("bolt_" + i).GetComponent<Animator> ().enabled = false;
		}
		lever_up.GetComponent<Button> ().enabled = false;
		iTween.MoveTo (GameObject.Find ("nxt_btn"),iTween.Hash("x",4,"easetype",iTween.EaseType.easeInOutBounce));
	}

	public void scene_8_next()
	{
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		Invoke ("hello", 1.0f);
	}
	public void hello()
	{
		// The scene number is set before LoadScene, 1 s after scene_8_next through Invoke.
		LoadingScene.SceneNumber = 9;
		SceneManager.LoadScene ("LoadingScene");
	}

	public void stamp_lever_1_pressed()
	{
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("stamp machine_1 (1)").GetComponent<AudioSource> ().Play ();
		iTween.ShakeRotation (GameObject.Find ("stamp-machine_1"), iTween.Hash ("amount", new Vector3 (5,5,5), "time", 5.0f,"islocal",true,"easetype",iTween.EaseType.easeInOutBounce));
		hand_1.SetActive (false);
		count_1++;
        stamp_1_up.gameObject.SetActive(false);
        stamp_1_down.gameObject.SetActive(true);
		if (count_1 == 1) {
			GameObject.Find ("popcorn_cup_1").SetActive (false);
		}
		if (count_1 == 2) {
			GameObject.Find ("popcorn_cup_3").SetActive (false);
		}
		GameObject.Find ("effectsPartical_1").GetComponent<ParticleSystem> ().Play ();
		// The 2 s delay keeps the stamp shake and particles in view before the stand leaves over
		// 0.5 s.
		iTween.MoveTo (GameObject.Find ("corn_stand_1"), iTween.Hash ("x", -8.36f, "easetype", iTween.EaseType.linear, "time", 0.5f,"delay",2));
	}

	public void stamp_lever_2_pressed()
	{
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("stamp machine_1 (1)").GetComponent<AudioSource> ().Play ();

		hand_2.SetActive (false);
		iTween.ShakeRotation (GameObject.Find ("stamp-machine_2"), iTween.Hash ("amount", new Vector3 (5,5,5), "time", 5.0f,"islocal",true,"easetype",iTween.EaseType.easeInOutBounce));

		count_2++;
        stamp_2_up.gameObject.SetActive(false);
        stamp_2_down.gameObject.SetActive(true);
		if (count_2 == 1) {
			GameObject.Find ("popcorn_cup_2").SetActive (false);
		}
		if (count_2 == 2) {
			GameObject.Find ("popcorn_cup_4").SetActive (false);
		}
		GameObject.Find ("effectsPartical_2").GetComponent<ParticleSystem> ().Play ();
		iTween.MoveTo (GameObject.Find ("corn_stand_2"), iTween.Hash ("x", -8.36f, "easetype", iTween.EaseType.linear, "time", 0.5f,"delay",2));
	}
}
