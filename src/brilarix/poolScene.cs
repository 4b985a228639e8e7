/*
 * Runs a race where char2 swims to the end by tween and char1 moves only by taps on movenext.
 * Awake picks the rival selection, and Start reaches the same timed start sequence through
 * wait_sec and movefun. Update enforces the course: camera follow stops at world x 16.1, and at
 * 17.8 char1 is halted, btn is hidden and char1's collider is turned on. Each stroke's tween ends
 * in funcomplete, which starts wait_fun2 to mark the stroke over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace brilarix
{
	public class poolScene : MonoBehaviour {

	public GameObject btn;
	static int count = 0;
	public float speed;
	public List<int> listofcount=new List<int>();
	static float val=0f;
	static bool strokeEnded=false;
	Vector3 toPos;
	static int rival=4;
	bool stopCharacter=true;
	bool stopval=false;

	void Awake()
	{
		// rival is static and starts at 4, so loads of this scene give 0, 1, 2, 3, 4, 0 and so on.
		if(rival>=4)
		{
			rival=0;
		}
		else
		{
			rival++;
	
		}
		
		charselect.instance.val=rival;
		
		
		// Sets char1's selection from GameManager after the shared instance was given rival.
		GameObject.Find("char1").GetComponent<charselect>().val=GameManager.Instance.count;
		
		Debug.Log("i m in awake= "+ rival+ " =count= "+GameManager.Instance.count);
	}
	void Start () 
	{

		Invoke("wait_sec",3.0f);
		
	}
	
	public void wait_sec()
	{
		movefun();

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameObject.Find("char1").transform.position.x >= 16.1f)
		{
			GameObject.Find("Main Camera").GetComponent<cameramove>().enabled=false;
		}
		if(!stopCharacter)
		{
			Debug.Log("-------------------------");
			GameObject.Find("char1").transform.Translate((toPos) *Time.deltaTime);
			
		}
		
		if (GameObject.Find("char1").transform.position.x >= 17.8f)
		{
			// stopval makes the collider call run once, while the rest of this block repeats every
			// frame as long as char1 stays past 17.8.
			if(!stopval)
			{
				stopval=true;
				Config.BoxCollider_fun("charcontrol",true);
			}
			
			
			// Stopping the tween every frame means a stroke tapped past the line is cancelled on
			// the next frame.
			iTween.Stop(GameObject.Find("char1"));
			btn.SetActive(false);
			
			GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag", false);
			
		}
		if(strokeEnded)
		{
			GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag", false);
		}
	}
	
	public void movefun()
	{
		Config.Animator_fun("char1",true);
		Config.Animator_fun("char2",true);
		
		GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag2", true);
		GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag2", true);
		
		StartCoroutine("wait_fun");
		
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
		// btn, and with it char1's first stroke, becomes available 0.7 s before char2 sets off,
		// which is 5.25 s after Start.
		player2();
		

		
		
	}
	public void player2()
	{
		
		iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",15.5f,"islocal",true,"speed",1.7f ,"easetype",iTween.EaseType.linear,"OnComplete" ,"funcomplete2" ,"onCompleteTarget",gameObject));
		GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag", true);
		
	}
		
	/// <summary>
	/// Each tap moves char1 1.5 units in x over 0.6 s, so x 10 becomes 11.5. strokeEnded is cleared
	/// so Update stops forcing the idle pose.
	/// </summary>
	public void movenext()
	{
		strokeEnded=false;
		// Each stroke resets the charcontrol tilt to the same angle stop uses before turning the
		// swim flag back on.
		GameObject.Find("charcontrol").transform.localRotation = Quaternion.Euler(new Vector3(8.399f, 0.592f, 0));
		GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag", true);
		toPos=GameObject.Find("char1").transform.position;
		
		toPos=new Vector3(toPos.x+1.5f,toPos.y,toPos.z);
		
		iTween.MoveTo(GameObject.Find("char1"),iTween.Hash("x",toPos.x,"islocal",true,"time",0.6f ,"easetype",iTween.EaseType.linear,"OnComplete" ,"funcomplete" ,"OnCompleteTarget",gameObject));
		
			
	}
		
	public void stop()
	{

		GameObject.Find("charcontrol").transform.localRotation = Quaternion.Euler(new Vector3(8.399f, 0.592f, 0));
	}
	
	/// <summary>
	/// 0.15 s after a stroke ends, strokeEnded makes Update hold the swim flag false until the next
	/// movenext.
	/// </summary>
	IEnumerator wait_fun2()
	{
		yield return new WaitForSeconds(0.15f);
		strokeEnded=true;

	}
	public void funcomplete2()
	{
		
		Debug.Log("i m in complete");
		Config.BoxCollider_fun("charcontrol2",true);
		
		
		iTween.Stop(GameObject.Find("char2"));

		GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag", false);
		
		
		// After the tween stops, char2 is snapped with time 0 from its tween target of 15.5 to
		// local x 17.
		iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",17f,"islocal",true,"time",0f , "easetype",iTween.EaseType.linear));
		
		
		
	}
	public void funcomplete()
	{
		Debug.Log("i m in complete2");
	
		iTween.Stop(GameObject.Find("char1"));
		// wait_fun2 starts here, not in movenext, so strokeEnded is set only once a stroke has run
		// its full 0.6 s.
		StartCoroutine("wait_fun2");
	
	}

}
}
