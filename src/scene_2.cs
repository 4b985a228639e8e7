/*
 * Runs one level's drive-and-continue sequence. Start sets the camera aspect, drops the "banner"
 * object in and lifts it out again, and asks DorbeVan for a bottom banner. While the player holds
 * the button, button_press moves "bg" left and spins the tyres; button_release stops them, so "bg"
 * advances only while the button is held. When "bg" reaches its target, iTween calls
 * level_complete, which hides the button, drives the truck off and slides in "nxt_btn".
 * scene_2_next plays effects and, one second later, hello loads the loading scene with SceneNumber
 * 3.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class scene_2 : MonoBehaviour {
 
	// Use this for initialization
	void Start () {
		Camera.main.aspect = 1.5f;
		iTween.MoveTo(GameObject.Find ("banner"),iTween.Hash("y",0.83f,"easetype",iTween.EaseType.easeInOutBounce,"time",1));
		// The "delay" of 2 starts this move one second after the first one's 1 s drop ends, so the
		// banner holds at 0.83 before leaving.
		iTween.MoveTo(GameObject.Find ("banner"),iTween.Hash("y",4.18f,"easetype",iTween.EaseType.easeInOutBounce,"time",1,"delay",2));
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.BottomBanner);

       

    }
	
	// Update is called once per frame
	void Update () {
	}
	public void button_press(){
	
	
		iTween.Resume (GameObject.Find("bg"));
		iTween.Resume (GameObject.Find("tyre_1"));
		iTween.Resume (GameObject.Find("tyre_2"));

		// A "speed"-based MoveTo works out its duration from the distance left, so each new hold
		// continues from where the last release stopped "bg". For example, from x = 0, reaching
		// -4.5 at speed 4 takes 1.125 s.
		iTween.MoveTo (GameObject.Find("bg"),iTween.Hash("x",-4.5f,"easetype",iTween.EaseType.linear,"speed",4,"onComplete","level_complete","onCompleteTarget",gameObject));
		iTween.RotateBy(GameObject.Find("tyre_1"), iTween.Hash("z",-180,"islocal",true,"looptype",iTween.LoopType.loop,"easetype", iTween.EaseType.easeInOutCirc));
		iTween.RotateBy(GameObject.Find("tyre_2"), iTween.Hash("z",-180f,"islocal",true,"looptype",iTween.LoopType.loop,"easetype", iTween.EaseType.easeInOutCirc));

				GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Truck (1)").GetComponent<AudioSource> ().Play ();

	
	}
	
	public void button_release(){ 
	


		iTween.Stop (GameObject.Find("bg"));
		iTween.Stop (GameObject.Find("tyre_1"));
		iTween.Stop (GameObject.Find("tyre_2"));
		GameObject.Find ("Truck (1)").GetComponent<AudioSource> ().Stop ();


			
		} 
	
		
		
		public void level_complete(){
		
		GameObject.Find ("Button").SetActive(false);	
		iTween.Resume (GameObject.Find("tyre_1"));
		iTween.Resume (GameObject.Find("tyre_2"));
		iTween.RotateBy(GameObject.Find("tyre_1"), iTween.Hash("z",-180,"islocal",true,"looptype",iTween.LoopType.loop,"easetype", iTween.EaseType.easeInOutCirc));
		iTween.RotateBy(GameObject.Find("tyre_2"), iTween.Hash("z",-180f,"islocal",true,"looptype",iTween.LoopType.loop,"easetype", iTween.EaseType.easeInOutCirc));

			iTween.MoveTo(GameObject.Find("truck"), iTween.Hash("x",10,"easetype",iTween.EaseType.linear,"speed",4));
			iTween.MoveTo(GameObject.Find("nxt_btn"), iTween.Hash("x",4,"easetype",iTween.EaseType.easeInOutBounce));
		
		
	}
	public void scene_2_next() {

		GameObject.Find ("Hit_03").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("click_4 (1)").GetComponent<AudioSource> ().Play ();
		// Invoke calls by method name, so renaming hello breaks this call.
		Invoke ("hello", 1f);
				


	}
	public void hello (){


		LoadingScene.SceneNumber = 3;
		SceneManager.LoadScene ("LoadingScene");
	}
	}
