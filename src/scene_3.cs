/*
 * Runs a conveyor level with six press stations. lever_Up_pressed starts the "line" moving right,
 * and Update stops it when its x first enters each station's window, setting atStation.
 * lever_down_pressed at a station raises count, and one second later it enables the "on" button.
 * The lamina coroutine then presses the count-th group of lam_ objects and re-enables lever_up.
 * After the last station, the line's tween completes, btn_in shows "nxt_btn", and scene_3_next
 * loads scene 4. atStation, the stationNDone flags and count are shared state that the handlers
 * read and change in this order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;



public class scene_3 : MonoBehaviour {

	/// <summary>
	/// Public fields on a MonoBehaviour are serialized, so these are assigned in the inspector. The
	/// press handlers swap the active state of lever_up and lever_down so that one shows while the
	/// other is hidden.
	/// </summary>
	public Button lever_up;
	public Button lever_down;
	public GameObject black_image;
	/// <summary>
	/// atStation is true while the line is stopped at a station and that station's press has not
	/// yet been used. station1Done to station6Done mark stations already stopped at so each one
	/// halts the line only once.
	/// </summary>
	bool atStation,station1Done,station2Done,station3Done,station4Done,station5Done,station6Done;
	/// <summary>
	/// Counts only station stops that have been used, so it equals the number of the station the
	/// line is at. lamina uses it to pick the lam_ group, and lever_Up_pressed checks it for 3.
	/// Being public, any inspector value becomes its starting value.
	/// </summary>
	public int count;
	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.5f;
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.BottomCenter);

		// lever_down starts hidden, so the first lever action available is lever_up, which starts
		// the line.
		lever_down.gameObject.SetActive (false);
		iTween.MoveTo(GameObject.Find ("banner"),iTween.Hash("y",0.83f,"easetype",iTween.EaseType.easeInOutBounce,"time",1));
		iTween.MoveTo(GameObject.Find ("banner"),iTween.Hash("y",4.18f,"easetype",iTween.EaseType.easeInOutBounce,"time",1,"delay",2));
	}
	
	// Update is called once per frame
	void Update () {
	
		// Each station is an x window 1 wide, such as -15.47 to -14.47 or 7.2 to 8.2. At speed 3
		// the line moves at most 1 in the longest frame the engine runs (1/3 s), so no frame skips
		// a station.
		if (GameObject.Find ("line").transform.position.x > -15.47) {
			// station1Done is set only here, together with atStation. Since atStation is also
			// checked, later stations setting it also block this station while it is still true.
			if (GameObject.Find ("line").transform.position.x < -14.47f && !atStation && !station1Done   ) {
				// Example: a line at x = -15.0 is above -15.47 and below -14.47. On the first such
				// frame with atStation and station1Done both false, this block runs once.
				atStation = true;
				station1Done = true;
				// Stop removes the line's tween entirely. The destination is not lost, because
				// lever_Up_pressed always issues a fresh MoveTo to 43.4.
				iTween.Stop (GameObject.Find ("line"));
				black_image.SetActive (true);
			}
		}

		if (GameObject.Find ("line").transform.position.x > -4.2f) {
			// Example: at x = -3.7 the line is inside (-4.2, -3.2). Once station2Done is set,
			// later frames in this window skip the block.
			if (GameObject.Find ("line").transform.position.x < -3.2f && !station2Done) {

				// Setting atStation tells lever_down_pressed that this stop is a station stop, so
				// the press will be enabled.
				atStation = true;
				station2Done = true;
				iTween.Stop (GameObject.Find ("line"));
				black_image.SetActive (true);
			}
		}
			   
		if (GameObject.Find ("line").transform.position.x > 7.2f) {
			if (GameObject.Find ("line").transform.position.x < 8.2f && !station3Done ) {
				atStation = true;
				station3Done = true;
				iTween.Stop (GameObject.Find ("line"));
				black_image.SetActive (true);
			}
			}
			if (GameObject.Find ("line").transform.position.x > 19f) {
				if (GameObject.Find ("line").transform.position.x < 20f && !station4Done) {
					atStation = true;
					station4Done = true;
					iTween.Stop (GameObject.Find ("line"));
					black_image.SetActive (true);
				}
			}
			if (GameObject.Find ("line").transform.position.x > 30.3f) {
				if (GameObject.Find ("line").transform.position.x < 31.3f && !station5Done) {
					atStation = true;
					station5Done = true;
					iTween.Stop (GameObject.Find ("line"));
					black_image.SetActive (true);
				}
			}
			// The last station window ends at 41, before the tween's end at 43.4. The line
			// therefore stops here before btn_in can run.
			if (GameObject.Find ("line").transform.position.x > 40f) {
				if (GameObject.Find ("line").transform.position.x < 41f && !station6Done) {
					atStation = true;
					station6Done = true;
					iTween.Stop (GameObject.Find ("line"));
					black_image.SetActive (true);
				}
				}
	}
	/// <summary>
	/// There are two outcomes. At a station (atStation true), the stop counts and the press is
	/// armed. Otherwise, the line is simply paused wherever it is.
	/// </summary>
	public void lever_down_pressed(){
		// The click plays and the belt sound stops on both branches, since in both cases the line
		// is halted.
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("conveyer-belt (1)").GetComponent<AudioSource> ().Stop();

		if (atStation) {
		
			atStation = false;	
			// count rises only here, so reaching the third station and pressing gives count 3, and
			// lamina then uses the lam_31 to lam_35 group.
			count ++;
			lever_up.gameObject.SetActive (true);
			lever_down.gameObject.SetActive (false);
			black_image.SetActive (false);
			// The lever_up object is shown but its Button component is disabled. The line cannot
			// be restarted until lamina re-enables it at the end of the press cycle.
			lever_up.GetComponent<Button> ().enabled = false;

			// i runs from 1 to 18, freezing the Animators on bolt_1 through bolt_18.
			// GameObject.Find returns only active objects, so every bolt must exist and be active,
			// or GetComponent is called on null.
			for (int i = 1; i < 19; i++) {

				GameObject.Find ("bolt_" + i).GetComponent<Animator> ().enabled = false;
			}
			// The one-second delay before on_btn_enabled arms the press. Invoke uses the method
			// name as a string.
			Invoke ("on_btn_enabled",1);

		} 
		else {
			
			lever_up.gameObject.SetActive (true);
			lever_down.gameObject.SetActive (false);

			// Off a station the line is halted where it is. atStation stays false and count is
			// unchanged, so no press cycle follows, and lever_up is left enabled to resume.
			iTween.Stop (GameObject.Find ("line"));

			for (int i = 1; i < 19; i++) {

				GameObject.Find ("bolt_" + i).GetComponent<Animator> ().enabled = false;
			}
			
		}
		
	}

	public void lever_Up_pressed(){
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("conveyer-belt (1)").GetComponent<AudioSource> ().Play ();

		// This runs on every lever_up press while count equals 3, including resuming after a
		// mid-track pause, and slides "skip_btn" in to x 3.4.
		if (count == 3) {
			
			iTween.MoveTo (GameObject.Find("skip_btn"), iTween.Hash("x",3.4f,"easetype",iTween.EaseType.easeInOutBounce,"time",1));
		}


		black_image.SetActive (false);
		lever_up.gameObject.SetActive (false);
		lever_down.gameObject.SetActive (true);

		iTween.Resume (GameObject.Find ("line"));
		// The duration comes from the distance left at speed 3. For example, from station 2 at x =
		// -3.7, the 47.1 units to 43.4 take about 15.7 s. btn_in fires only when the tween
		// actually reaches 43.4, which station 6 delays until the run after it.
		iTween.MoveTo (GameObject.Find ("line"), iTween.Hash ("x", 43.4f, "speed", 3, "easetype", iTween.EaseType.linear, "onComplete", "btn_in", "onCompleteTarget", gameObject));
		// This restarts the 18 bolt Animators that both branches of lever_down_pressed froze.
		for (int i = 1; i < 19; i++) {

			GameObject.Find ("bolt_" + i).GetComponent<Animator> ().enabled = true;
		}
		
	}

	public void btn_in(){
		
		// Find returns null for a missing or inactive object, so this check keeps SetActive from
		// being called on null.
		if (GameObject.Find ("skip_btn") != null) GameObject.Find ("skip_btn").SetActive (false);
		iTween.MoveTo(GameObject.Find ("nxt_btn"),iTween.Hash("x",4,"easetype",iTween.EaseType.easeInOutBounce,"time",1));

		for (int i = 1; i < 19; i++) {

			// The bolts are frozen for good once the line has finished its run.
			GameObject.Find ("bolt_" + i).GetComponent<Animator> ().enabled = false;
		}
	
	}
	public void scene_3_next() {

		GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		Invoke ("hello", 1f);



	}
	public void hello (){

		// The value 4 names the next scene for LoadingScene, and it is set before that scene is
		// loaded.
		LoadingScene.SceneNumber = 4;
		SceneManager.LoadScene ("LoadingScene");
	
	}

	public void on_btn_enabled (){
	
		// This makes the "on" button clickable and tints it full white. lamina reverses both as
		// its first step, so each arming allows one press cycle.
		GameObject.Find ("on").GetComponent<Button> ().enabled = true;
		GameObject.Find ("on").GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

	}
	public void on_btn_pressed(){

		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("machine move downward (1)").GetComponent<AudioSource> ().Play ();
		// lamina runs as a coroutine, so its WaitForSeconds pauses spread the press animation over
		// frames without blocking Update.
		StartCoroutine (lamina ());

	}

	/// <summary>
	/// The press timeline is: the rod lowers over 2 s; after 3 s the pickers close; after 1 s the
	/// group is parented to them; after 1 s they open and particles play; after 0.25 s gravity
	/// drops the pieces and the rod rises; after 1 s the pieces are hidden and lever_up is
	/// re-enabled. That totals 6.25 s from the press.
	/// </summary>
	IEnumerator lamina(){


		GameObject.Find ("on").GetComponent<Button> ().enabled = false;
		// An RGB of 0.31 greys the image, showing that the button is disabled.
		GameObject.Find ("on").GetComponent<Image> ().color = new Color (0.31f, 0.31f, 0.31f, 1f);
		iTween.MoveTo (GameObject.Find ("rod"), iTween.Hash ("y", -1.93f, "time", 2, "easetype", iTween.EaseType.linear,"islocal",true));

		yield return new WaitForSeconds (3);
		iTween.RotateTo (GameObject.Find ("picker2"), iTween.Hash ("z", -5, "easetype", iTween.EaseType.linear,"time",0.1f));
		iTween.RotateTo (GameObject.Find ("picker1"), iTween.Hash ("z", 0, "easetype", iTween.EaseType.linear,"time",0.1f));

		// Only counts 1 to 6 have a branch, and the branches differ only in which group they move.
		// Group 1 is named lam_1 to lam_5, while groups 2 to 6 are named lam_n1 to lam_n5, such as
		// lam_21.
		if (count == 1) {

			yield return new WaitForSeconds (1);

			// Setting transform.parent keeps each world position, so the pieces stay put and then
			// turn with the pickers. picker1 takes pieces 2 to 4, and picker2 takes pieces 1 and
			// 5.
			GameObject.Find ("lam_2").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_3").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_4").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_1").transform.parent=GameObject.Find ("picker2").transform ;
			GameObject.Find ("lam_5").transform.parent=GameObject.Find ("picker2").transform ;

			yield return new WaitForSeconds (1);
			GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
			// The pickers rotate in opposite directions over 0.1 s, swinging the parented pieces
			// apart.
			iTween.RotateTo (GameObject.Find ("picker1"), iTween.Hash ("z", -25, "easetype", iTween.EaseType.linear,"time",0.1f));
			iTween.RotateTo (GameObject.Find ("picker2"), iTween.Hash ("z", 25, "easetype", iTween.EaseType.linear,"time",0.1f));
			GameObject.Find ("effectsPartical").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem> ().Play ();
			yield return new  WaitForSeconds (0.25f);
			// Turning gravity on only after the 0.25 s wait lets the pickers finish opening before
			// the pieces fall. Each piece needs a Rigidbody, or GetComponent returns null.
			GameObject.Find ("lam_1").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_2").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_4").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_5").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_3").GetComponent<Rigidbody> ().useGravity = true;
			iTween.MoveTo (GameObject.Find ("rod"), iTween.Hash ("y", 0.41f, "time", 2, "easetype", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (1);
			// The pieces are hidden after falling for 1 s. From then on, Find can no longer return
			// them.
			GameObject.Find ("lam_1").SetActive (false);
			GameObject.Find ("lam_2").SetActive (false);
			GameObject.Find ("lam_4").SetActive (false);
			GameObject.Find ("lam_5").SetActive (false);
			GameObject.Find ("lam_3").SetActive (false);
			GameObject.Find ("machine move downward (1)").GetComponent<AudioSource> ().Stop ();
			// Re-enabling lever_up's Button ends the cycle, so the player can now resume the line
			// toward the next station.
			lever_up.GetComponent<Button> ().enabled = true;

			black_image.SetActive (true);

		} else if (count == 2) {
			// This branch has the same timeline as count 1 for the second station's group, lam_21
			// to lam_25.
			yield return new WaitForSeconds (1);

			GameObject.Find ("lam_22").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_23").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_24").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_21").transform.parent=GameObject.Find ("picker2").transform ;
			GameObject.Find ("lam_25").transform.parent=GameObject.Find ("picker2").transform ;

			yield return new WaitForSeconds (1);

			GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();

			iTween.RotateTo (GameObject.Find ("picker1"), iTween.Hash ("z", -25, "easetype", iTween.EaseType.linear,"time",0.1f));
			iTween.RotateTo (GameObject.Find ("picker2"), iTween.Hash ("z", 25, "easetype", iTween.EaseType.linear,"time",0.1f));
			GameObject.Find ("effectsPartical").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem> ().Play ();
			yield return new  WaitForSeconds (0.25f);
			GameObject.Find ("lam_21").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_22").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_24").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_25").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_23").GetComponent<Rigidbody> ().useGravity = true;
			iTween.MoveTo (GameObject.Find ("rod"), iTween.Hash ("y", 0.41f, "time", 2, "easetype", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (1);
			GameObject.Find ("lam_21").SetActive (false);
			GameObject.Find ("lam_22").SetActive (false);
			GameObject.Find ("lam_24").SetActive (false);
			GameObject.Find ("lam_25").SetActive (false);
			GameObject.Find ("lam_23").SetActive (false);
			GameObject.Find ("machine move downward (1)").GetComponent<AudioSource> ().Stop ();
			lever_up.GetComponent<Button> ().enabled = true;

			black_image.SetActive (true);

		}  else if (count == 3) {
			
			// This is the third station's group. lever_Up_pressed brings in "skip_btn" after this
			// cycle, because count is then 3.
			yield return new WaitForSeconds (1);

			GameObject.Find ("lam_32").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_33").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_34").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_31").transform.parent=GameObject.Find ("picker2").transform ;
			GameObject.Find ("lam_35").transform.parent=GameObject.Find ("picker2").transform ;

			yield return new WaitForSeconds (1);

			GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();

			iTween.RotateTo (GameObject.Find ("picker1"), iTween.Hash ("z", -25, "easetype", iTween.EaseType.linear,"time",0.1f));
			iTween.RotateTo (GameObject.Find ("picker2"), iTween.Hash ("z", 25, "easetype", iTween.EaseType.linear,"time",0.1f));
			GameObject.Find ("effectsPartical").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem> ().Play ();
			yield return new  WaitForSeconds (0.25f);
			GameObject.Find ("lam_31").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_32").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_34").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_35").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_33").GetComponent<Rigidbody> ().useGravity = true;
			iTween.MoveTo (GameObject.Find ("rod"), iTween.Hash ("y", 0.41f, "time", 2, "easetype", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (1);
			GameObject.Find ("lam_31").SetActive (false);
			GameObject.Find ("lam_32").SetActive (false);
			GameObject.Find ("lam_34").SetActive (false);
			GameObject.Find ("lam_35").SetActive (false);
			GameObject.Find ("lam_33").SetActive (false);
			GameObject.Find ("machine move downward (1)").GetComponent<AudioSource> ().Stop ();
			lever_up.GetComponent<Button> ().enabled = true;

			black_image.SetActive (true);

		}  else if (count == 4) {
			// This is the fourth station's group, lam_41 to lam_45, with the same timing as the
			// other branches.
			yield return new WaitForSeconds (1);

			GameObject.Find ("lam_42").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_43").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_44").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_41").transform.parent=GameObject.Find ("picker2").transform ;
			GameObject.Find ("lam_45").transform.parent=GameObject.Find ("picker2").transform ;

			yield return new WaitForSeconds (1);

			GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();

			iTween.RotateTo (GameObject.Find ("picker1"), iTween.Hash ("z", -25, "easetype", iTween.EaseType.linear,"time",0.1f));
			iTween.RotateTo (GameObject.Find ("picker2"), iTween.Hash ("z", 25, "easetype", iTween.EaseType.linear,"time",0.1f));
			GameObject.Find ("effectsPartical").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem> ().Play ();
			yield return new  WaitForSeconds (0.25f);
			GameObject.Find ("lam_41").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_42").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_44").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_45").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_43").GetComponent<Rigidbody> ().useGravity = true;
			iTween.MoveTo (GameObject.Find ("rod"), iTween.Hash ("y", 0.41f, "time", 2, "easetype", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (1);
			GameObject.Find ("lam_41").SetActive (false);
			GameObject.Find ("lam_42").SetActive (false);
			GameObject.Find ("lam_44").SetActive (false);
			GameObject.Find ("lam_45").SetActive (false);
			GameObject.Find ("lam_43").SetActive (false);
			GameObject.Find ("machine move downward (1)").GetComponent<AudioSource> ().Stop ();
			lever_up.GetComponent<Button> ().enabled = true;

			black_image.SetActive (true);

		} else if (count == 5) {
			// This is the fifth station's group, lam_51 to lam_55.
			yield return new WaitForSeconds (1);

			GameObject.Find ("lam_52").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_53").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_54").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_51").transform.parent=GameObject.Find ("picker2").transform ;
			GameObject.Find ("lam_55").transform.parent=GameObject.Find ("picker2").transform ;

			yield return new WaitForSeconds (1);

			GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();

			iTween.RotateTo (GameObject.Find ("picker1"), iTween.Hash ("z", -25, "easetype", iTween.EaseType.linear,"time",0.1f));
			iTween.RotateTo (GameObject.Find ("picker2"), iTween.Hash ("z", 25, "easetype", iTween.EaseType.linear,"time",0.1f));
			GameObject.Find ("effectsPartical").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem> ().Play ();
			yield return new  WaitForSeconds (0.25f);
			GameObject.Find ("lam_51").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_52").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_54").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_55").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_53").GetComponent<Rigidbody> ().useGravity = true;
			iTween.MoveTo (GameObject.Find ("rod"), iTween.Hash ("y", 0.41f, "time", 2, "easetype", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (1);
			GameObject.Find ("lam_51").SetActive (false);
			GameObject.Find ("lam_52").SetActive (false);
			GameObject.Find ("lam_54").SetActive (false);
			GameObject.Find ("lam_55").SetActive (false);
			GameObject.Find ("lam_53").SetActive (false);
			GameObject.Find ("machine move downward (1)").GetComponent<AudioSource> ().Stop ();
			lever_up.GetComponent<Button> ().enabled = true;

			black_image.SetActive (true);

		} else if (count == 6) {
			// This is the last group, for station 6. After it, lever_up sends the line on to 43.4,
			// where btn_in runs.
			yield return new WaitForSeconds (1);

			GameObject.Find ("lam_62").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_63").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_64").transform.parent=GameObject.Find ("picker1").transform ;
			GameObject.Find ("lam_61").transform.parent=GameObject.Find ("picker2").transform ;
			GameObject.Find ("lam_65").transform.parent=GameObject.Find ("picker2").transform ;

			yield return new WaitForSeconds (1);
			GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();

			iTween.RotateTo (GameObject.Find ("picker1"), iTween.Hash ("z", -25, "easetype", iTween.EaseType.linear,"time",0.1f));
			iTween.RotateTo (GameObject.Find ("picker2"), iTween.Hash ("z", 25, "easetype", iTween.EaseType.linear,"time",0.1f));
			GameObject.Find ("effectsPartical").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Spiral_02.1.2 Fairydust").GetComponent<ParticleSystem> ().Play ();
			yield return new  WaitForSeconds (0.25f);
			GameObject.Find ("lam_61").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_62").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_64").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_65").GetComponent<Rigidbody> ().useGravity = true;
			GameObject.Find ("lam_63").GetComponent<Rigidbody> ().useGravity = true;
			iTween.MoveTo (GameObject.Find ("rod"), iTween.Hash ("y", 0.41f, "time", 2, "easetype", iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (1);
			GameObject.Find ("lam_61").SetActive (false);
			GameObject.Find ("lam_62").SetActive (false);
			GameObject.Find ("lam_64").SetActive (false);
			GameObject.Find ("lam_65").SetActive (false);
			GameObject.Find ("lam_63").SetActive (false);
			GameObject.Find ("machine move downward (1)").GetComponent<AudioSource> ().Stop ();
			// After this final cycle, no further station window lies ahead of the line, so the
			// next lever_up press runs it to the end of its tween.
			lever_up.GetComponent<Button> ().enabled = true;

			black_image.SetActive (true);

		}
		
		
	}
}
