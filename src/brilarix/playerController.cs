/*
 * Moves the player's swimmer, char1. Taps must alternate between the two stroke buttons: move_next
 * acts only when stopButton is false and move_next2 only when it is true, and each flips it. An
 * accepted tap tweens char1 forward by distance over 0.6 s, and funcomplete sets the static
 * strokeEnded so Update stops the swim animation. Every frame, Update starts charstop with the
 * finish x of the pool. Once char1 passes that x, it is halted and set to a fixed x, and the
 * button images are hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace brilarix{
	public class playerController : MonoBehaviour
	{
		GameObject obj;
		public GameObject btn1;
		public GameObject btn2;
		/// <summary>
		/// Static, so its value carries over into the next load of the scene.
		/// </summary>
		static bool strokeEnded=false;
		Vector3 toPos;
		int pool;
		int health;
		bool stopval;
		static bool btnflag;
		float distance;
		float time;
		bool stopButton;
		void Awake()
		{ 
			health=GameManager.Instance.health;
			pool=GameManager.Instance.pool;   
			time=0.6f;
			GameObject.Find("char1").GetComponent<charselect>().val=GameManager.Instance.count;  
			finddistance();
		}
		/// <summary>
		/// Stroke length grows with health: 1 gives 1.0, 2 gives 1.3 and 3 gives 1.8. With health 2
		/// and five strokes, char1 moves 6.5 units. Any other health leaves distance at 0.
		/// </summary>
		public void finddistance()
		{
			if(health==1){
				distance=1.0f;
			}else if(health==2){
				distance=1.3f;
			}else if(health==3){
				distance=1.8f;
			}
			
		}
		void Start()
		{   
			obj=GameObject.Find("char1");
			stopval=false;
		} 
		void Update()
		{   
			if(strokeEnded==true){
				GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag",false);
			}
			
			switch(pool) {
			case 0:
				StartCoroutine(charstop(18.1f,19f));
				break;
				
				
			case 1:
				StartCoroutine(charstop(28.14f,28.9f));
				break;
				
				
			case 2:
				StartCoroutine(charstop(36.8f,38f));
				break;
				
				
			case 3:
				StartCoroutine(charstop(46.47f,47.5f));
				break;
				
				
			case 4:
				StartCoroutine(charstop(56.5f,57.2f));
				break;
				
				
			}
			
		}
		
		/// <summary>
		/// The check runs as soon as the coroutine starts, so with Update starting one each frame
		/// it acts every frame. For pool 0, once world x reaches 18.1, char1 is stopped and set to
		/// local x 19. stopval keeps the collider and button changes to a single run.
		/// </summary>
		IEnumerator charstop(float x,float y)
		{   
			
			if(obj.transform.position.x>=x){
				
				if(stopval==false){
					stopval=true;
					Config.BoxCollider_fun("charcontrol",true);
					GameObject.Find("btnimg1").SetActive(false);
					GameObject.Find("btnimg2").SetActive(false);
				}
				iTween.Stop(GameObject.Find("char1"));
				GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag",false);
				iTween.MoveTo(GameObject.Find("char1"),iTween.Hash("x",y,"islocal",true,"time",0,"easetype",iTween.EaseType.linear)); 
				
			}
			yield return new WaitForSeconds (1f);
		}
		public void move_next()
		{
			Config.AudioSource_fun("Swimingsound1",true);
			// A second tap on the same button is ignored, but the swim sound above still plays.
			if(stopButton==false){
				strokeEnded=false;
				GameObject control=GameObject.Find("charcontrol");
				control.transform.localRotation=Quaternion.Euler(new Vector3(8.399f,0.592f,0f));
				control.GetComponent<Animator>().SetBool("flag",true); 
				
				toPos = obj.transform.position;
				toPos = new Vector3(toPos.x + distance, toPos.y, toPos.z);
				iTween.MoveTo(obj,iTween.Hash("x",toPos.x,"islocal",true,"time",time,"easetype",iTween.EaseType.linear,
				                              "OnComplete","funcomplete",
				                              "OnCompleteTarget",gameObject)); 
			}
			stopButton=true;
		}
		public void move_next2()
		{
			Config.AudioSource_fun("Swimingsound1",true); 
			if(stopButton==true){
				strokeEnded=false;
				GameObject.Find("charcontrol").transform.localRotation=Quaternion.Euler(new Vector3(8.399f,0.592f,0f));
				GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag",true); 
				toPos = GameObject.Find("char1").transform.position;
				toPos = new Vector3(toPos.x +distance, toPos.y, toPos.z);
				iTween.MoveTo(GameObject.Find("char1"),iTween.Hash("x",toPos.x,"islocal",true,"time",time,"easetype",iTween.EaseType.linear,
				                                                   "OnComplete","funcomplete",
				                                                   "OnCompleteTarget",gameObject)); 
				
			}
			stopButton=false;
		}
		/// <summary>
		/// Called by iTween when a stroke ends. It lets Update turn off the swim animation until
		/// the next stroke.
		/// </summary>
		public void funcomplete()
		{   
			Config.AudioSource_fun("Swimingsound1",false);
			Debug.Log("i m in complete2");
			iTween.Stop(GameObject.Find("char1"));
			strokeEnded=true;
		}
		public void stop()
		{
			GameObject.Find("charcontrol").transform.localRotation=Quaternion.Euler(new Vector3(8.399f,0.592f,0f));
		}
	}
}
