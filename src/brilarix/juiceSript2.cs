/*
 * Runs the final drinking stage of the juice scene. When the jug enters the trigger of
 * glassObject, the glass button appears after 5 s. glassbtn runs wait_glass, which shows the glass
 * and bar and sets drinking. Update then fills loadingBarFront2 at 0.2 per second, so an empty bar
 * takes 5 s. When the bar is full, one health point is restored, up to 3, and the level button
 * slides in. nxtbtn loads scene 2 after 3 s. The static instance lets juiceScene reach obj1 and
 * obj2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace brilarix{
	public class juiceSript2 : MonoBehaviour
	{   
		public GameObject obj1;
		public GameObject obj2;
		public GameObject barobj;
		private float LoadingSpeed;
		private bool drinking;
		public static juiceSript2 instance;
		
		void Awake()
		{
			instance=this;
		}
		void Start()
		{    
			
			LoadingSpeed=0.2f;
			drinking=false;
		}
		void Update()
		{      
			healthController.instance.flag=true;
			if(drinking==true){
				// Image.fillAmount is clamped to 0..1, so the fill stops at exactly 1 and the
				// branch below is reached. That branch clears drinking, so it runs once.
				if(GameObject.Find("loadingBarFront2").GetComponent<Image>().fillAmount<1f){
					Config.AudioSource_fun("drinking (1)",true);
					GameObject.Find("loadingBarFront2").GetComponent<Image>().fillAmount +=LoadingSpeed * Time.deltaTime;
				}else if(GameObject.Find("loadingBarFront2").GetComponent<Image>().fillAmount==1f){
					
					drinking=false;
					GameObject.Find("glassObject").SetActive(false);
					Config.AudioSource_fun("drinking (1)",false);
					barobj.SetActive(false);
					// Health is capped at 3. A health of 3 stays 3 and is not saved again.
					if(GameManager.Instance.health<3){
						GameManager.Instance.health++;
						healthController.instance.flag=true;
						PlayerPrefs.SetInt("health",GameManager.Instance.health);
					}
					// Slides the level button object to local y 0 over one second.
					iTween.MoveTo(GameObject.Find("levelbtnObject"),iTween.Hash("y",0f,"easetype",iTween.EaseType.easeInBack,"time",1,"islocal",true));
				}
			}
		}   
		public void nxtbtn()
		{    
			Config.Button_UI("levelbtn",false);
			Config.Particle_fun("spiral",true);
			Config.Particle_fun("playhit",true);
			Config.Animator_fun("levelbtn",false);
			StartCoroutine(nxtScene());
		}
		IEnumerator nxtScene()
		{  
			yield return new WaitForSeconds(3f); 
			LoadingScene.SceneNumber = 2;
			Application.LoadLevel ("LoadingScene");
		}
		public void glassbtn()
		{ 
			
			Config.Button_UI("glassbtn",false);
			Config.scale_fun("glassbtn",false);
			Config.Animator_fun("glassimg",true);
			
			StartCoroutine("wait_glass");
			
		}
		IEnumerator wait_glass()
		{   
			yield return new WaitForSeconds(1.5f);
			Config.Sprite_fun("upper",true);
			GameObject.Find("glassbtn").SetActive(false);
			yield return new WaitForSeconds(1f);
			Config.Animator_fun("glassObject",true);
			barobj.SetActive(true);
			GameObject.Find("machineObject").SetActive(false);
			GameObject.Find("onbtn").SetActive(false);
			drinking=true;
		}
		
		IEnumerator OnTriggerEnter(Collider other) 
		{   	
			if(this.gameObject.transform.name=="glassObject"){
				
				if(other.gameObject.transform.name=="jug"){
					Config.AudioSource_fun("fruite drop (1)",true);
					Object.Destroy(other.gameObject.GetComponent<Drag>());
					Config.BoxCollider_fun(other.gameObject.name,false);
					Config.Animator_fun(other.gameObject.name,true);
					Config.Sprite_fun("hand3",false);
					yield return new WaitForSeconds (5f);	
					Config.Button_UI("glassbtn",true);
					Config.scale_fun("glassbtn",true);
				}	
			}
			yield return new WaitForSeconds (1f);
		}
	}
}
