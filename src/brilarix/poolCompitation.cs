/*
 * Drives a two-swimmer scene. 1.1 s after Start, jumpObjectchar2 swims on its own to a fixed local
 * point, while jumpObjectchar moves only when move_forward is called and halts on stop or on
 * arrival. iTween reports each arrival to funcomplete or funcomplete2 on this object, and these
 * clear the matching animator's flag. Update watches jumpObjectchar's world x and removes the
 * camera follow once it reaches 25.
 */
using UnityEngine;
using System.Collections;

namespace brilarix
{
	public class poolCompitation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		StartCoroutine("char_fun");
	}

	IEnumerator char_fun()
	{
		yield return new WaitForSeconds(1.1f);
		Config.Animator_fun("jumpObjectchar",false);
		Config.Animator_fun("jumpObjectchar2",false);

		iTween.MoveTo(GameObject.Find("jumpObjectchar2"),iTween.Hash("x",30.66f,"y",-0.55f,"z",29.22f,"islocal",true,"speed",1.7f ,"easetype",iTween.EaseType.linear,"OnComplete" ,"funcomplete2" ,"OnCompleteTarget",gameObject));
		
		GameObject.Find("charcontrol2").GetComponent<Animator>().Play("swim");
		GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag", true);

	}
	// Update is called once per frame
	void Update () {
		
	if (GameObject.Find("jumpObjectchar").transform.position.x>= 25f)
		{
			Destroy(	GameObject.Find("Main Camera").GetComponent<cameramove>());
			
		}
	}
	public void move_forward()
	{
		// The tween uses speed 2 rather than a time, so the duration is distance / 2: a 4-unit
		// swim lasts 2 s.
		iTween.MoveTo(GameObject.Find("jumpObjectchar"),iTween.Hash("x",29.27f,"y",0.6242193f,"z",31.46f,"islocal",true,"speed",2f ,"easetype",iTween.EaseType.linear,"OnComplete" ,"funcomplete" ,"OnCompleteTarget",gameObject));
		GameObject.Find("charcontrol").GetComponent<Animator>().Play("swim");
		GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag", true);
	}
	public void stop()
	{
		iTween.Stop(GameObject.Find("jumpObjectchar"));
		GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag", false);
	}
	public void funcomplete()
	{
		Config.Button_UI("nextbtn",false);
		// SetActive(false) comes last because once nextbtn is inactive, GameObject.Find can no
		// longer locate it by name.
		GameObject.Find("nextbtn").SetActive(false);
		iTween.Stop(GameObject.Find("jumpObjectchar"));
		GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag", false);
		
	}
	public void funcomplete2()
	{
		
		GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag", false);
		
		
	}
		IEnumerator OnTriggerEnter(Collider other)
			{
				yield return new WaitForSeconds(1.0f);

		}
}
}
