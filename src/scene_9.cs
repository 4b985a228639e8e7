/*
 * Drops the banner in and raises it again at start, fixes the camera to a 3:2 aspect, and loads
 * main_scene one second after scene_9_next is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scene_9 : MonoBehaviour {

	public GameObject mouth_b;
	public GameObject mouth_g;
	public GameObject boy_shoulder;
	public GameObject girl_shoulder;
	// Use this for initialization
	void Start () {
		DorbeVan.ShowAddBanner (DorbeVan.TeldetixAdPostion.MiddleLeftBottom);
		Camera.main.aspect = 1.5f;
		iTween.MoveTo (GameObject.Find ("banner"),iTween.Hash("y",0.83f,"easetype",iTween.EaseType.easeInOutBounce,"time",1));
		iTween.MoveTo (GameObject.Find ("banner"),iTween.Hash("y",4.18f,"easetype",iTween.EaseType.easeInOutBounce,"time",1,"delay",2));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void scene_9_next()
	{
		// Invoke finds hello by its name string, so renaming the method means changing this string
		// too.
		Invoke ("hello", 1.0f);
	}
	public void hello()
	{
		SceneManager.LoadScene ("main_scene");
	}

}
