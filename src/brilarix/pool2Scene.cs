/*
 * Plays a timed race start. Three seconds after Start, both swimmers' charcontrol animators get
 * flag2 for 1.05 s. Then the camera follow and btn are enabled, and 0.7 s later char2 is tweened
 * to its end mark. Control runs Start, wait_sec, wait_fun, player2, and iTween calls funcomplete2
 * on this object when char2 arrives, so char2 sets off 3 + 1.05 + 0.5 + 0.7 = 5.25 s after Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace brilarix
{
	public class pool2Scene : MonoBehaviour {

	public GameObject btn;
	static int count = 0;
	public Rigidbody rb;
	public float speed;
	public List<int> listofcount=new List<int>();
	
	void Start () {
		
		Invoke("wait_sec",3.0f);
		
	}
	
	
	public void wait_sec()
	{
		Config.Animator_fun("char1",true);
		Config.Animator_fun("char2",true);
		GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag2", true);
		GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag2", true);
		StartCoroutine("wait_fun");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	
	}
	
	IEnumerator wait_fun()
	{
		yield return new WaitForSeconds(1.05f);
		GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag2", false);
		GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag2", false);
		
		yield return new WaitForSeconds(0.5f);
		Config.Animator_fun("char1",false);
		Config.Animator_fun("char2",false);
		GameObject.Find("Main Camera").GetComponent<cameramove>().enabled=true;	
		btn.SetActive(true);
		yield return new WaitForSeconds(0.7f);
		player2();

	}
	public void player2()
	{
		// Because the tween uses speed instead of time, its duration follows distance: from local
		// x 11.2, the 5.1 units take 3 s.
		iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",16.3f,"islocal",true,"speed",1.7f ,"easetype",iTween.EaseType.linear,"OnComplete" ,"funcomplete2" ,"onCompleteTarget",gameObject));
		GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag", true);

	}
	public void funcomplete2()
	{
		Config.BoxCollider_fun("charcontrol2",true);
		iTween.Stop(GameObject.Find("char2"));
		GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag", false);
	}
	

}
}
