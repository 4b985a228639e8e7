/*
 * Runs a two-swimmer race between the player and a computer rival. Awake reads the level and pool
 * from GameManager and shows the matching pool object. Start picks the rival's character index,
 * resets the finish count and starts movefun, which plays the dive and then sends the rival down
 * the lane through player2 and player2_speed. The finish-line trigger adds each finisher to
 * GameManager.listofcount and raises the static count. Once count reaches 2, Update costs one
 * health point and loads scene 10 through LoadingScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace brilarix{
	
	
	public class compitationScene : MonoBehaviour 
	{

		public GameObject btn1;
		public GameObject btn2;
		/// <summary>
		/// Pool index copied from GameManager in Awake. It picks the pool object, the rival's
		/// target x and its snap x.
		/// </summary>
		int pool;
		int level;
		/// <summary>
		/// Character index of the rival. It is static, so it keeps its value across scene loads and
		/// each new pick starts from the last one.
		/// </summary>
		static int rival=1;
		static bool flag =false;
		static bool healthDropped;
		/// <summary>
		/// Static, so once it is set the rival is not picked again on later loads of this scene
		/// while the app runs.
		/// </summary>
		static bool rivalPicked;
		public List<GameObject> listofpools=new List<GameObject>();
		/// <summary>
		/// Number of swimmers that crossed the finish line. It is static, so a rise made by the
		/// finish-line object's trigger is seen by every instance's Update.
		/// </summary>
		static int count;
		static bool partflag;
		public static compitationScene instance;
		void Awake()
		{   
			instance=this;
			level=GameManager.Instance.level;
			pool=GameManager.Instance.pool;  

			// pool must index an entry of listofpools. levelselect only sets values 0 to 4.
			listofpools[pool].SetActive(true);
			Debug.Log("listofpool= "+GameManager.Instance.pool);
		}
		void Start()
		{
			Camera.main.aspect = 1.5f;
			TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.POSITION_BOTTOM);
			if(rivalPicked==false){
				rivalPicked=true;
				// Cycles rival through 0..4 and steps once more when it lands on the player's own
				// character. Example: rival 1, count 2 gives 2, which matches, so it becomes 3.
				if(rival>=4){
					rival=0;  
				}
				else{
					rival=rival+1;
					if(rival==GameManager.Instance.count){
						if(rival>=4){
							rival=0;                      
						}
						else{
							rival=rival+1;
						}
					}
				}
			}
			
			Debug.Log("i m in awake= "+rival+" =count= "+GameManager.Instance.count);
			
			// The finish count and the health-loss guard are reset on every load, because their
			// static values would otherwise carry over from the last race.
			count=0;
			healthDropped=false;
			StartCoroutine("movefun");
		}
		void Update()
		{
			// Sets the flag every frame, so the health bar redraws from GameManager.health every
			// frame.
			healthController.instance.flag=true;
			// Pushes the rival index to char2's charselect every frame, so it always shows the
			// picked rival.
			GameObject.Find("char2").GetComponent<charselect>().val=rival;

			// Runs once both swimmers are in. Health falls by one per race, but not from 1: health
			// 2 becomes 1, and health 1 stays at 1. The new value is saved.
			if((count>=2)&&(GameManager.Instance.health>1)&&healthDropped==false){
				healthDropped=true;
				GameManager.Instance.health--;
				PlayerPrefs.SetInt("health",GameManager.Instance.health);
				Debug.Log("Health= "+GameManager.Instance.health);
				healthController.instance.flag=true;
			}

			// Once both have finished, the scene change waits one second.
			if(count==2){
				Invoke("wait_nxt",1f);
			}
		}

		public void wait_nxt()
		{  
			// SceneNumber is set before LoadingScene loads, for that scene to read.
			LoadingScene.SceneNumber = 10;
			Application.LoadLevel ("LoadingScene");
		}



		/// <summary>
		/// Dive sequence with fixed waits: 3 s, then jump animations, 0.8 s until the splash sound,
		/// 0.25 s, then jump flags off, 0.5 s. The camera follow and both stroke buttons are then
		/// switched on, and after 0.7 s more the rival starts, 5.25 s after Start.
		/// </summary>
		IEnumerator movefun()
		{  
			yield return new WaitForSeconds (3f);
			Config.Animator_fun("char1",true);
			Config.Animator_fun("char2",true);
			GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag2",true);
			GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag2",true);
			yield return new WaitForSeconds (0.8f);
			Config.AudioSource_fun("jump into water (1)",true); 
			yield return new WaitForSeconds (0.25f);
			GameObject.Find("charcontrol").GetComponent<Animator>().SetBool("flag2",false);	
			GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag2",false);
			yield return new WaitForSeconds (0.5f);
			Config.Animator_fun("char1",false);
			Config.Animator_fun("char2",false);
			GameObject.Find("Main Camera").GetComponent<cameramove>().enabled=true;
			btn1.SetActive(true);
			btn2.SetActive(true);
			yield return new WaitForSeconds (0.7f);
			player2();
		}
		public void player2()
		{  

			Config.AudioSource_fun("Swimingsound2",true); 
			// Each pool has its own rival target x, from 15.5 for pool 0 up to 54.5 for pool 4.
			// Any other pool value leaves the rival still while the swim sound plays.
			switch(pool) {
			case 0:
				player2_speed(15.5f);
				break;
			case 1:
				player2_speed(25.5f);        
				break;


			case 2:
				player2_speed(35.4f);        
				break;


			case 3:
				player2_speed(45);        
				break;


			case 4:
				player2_speed(54.5f);        
				break;


			}
		}
		public void player2_speed(float posx)
		{
			Debug.Log("i m in char2 movex= "+level);
			GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag",true);

			// The position of the level within its group of five sets the rival's swim time.
			// Levels 1, 6, 11… take 14 s, 2, 7… take 12.5 s, 3, 8… take 8.2 s, 4, 9… take 10 s and
			// 5, 10… take 9.2 s. Level 8 therefore gives the fastest rival at 8.2 s. Levels
			// outside 1..25 start no tween, so funcomplete2 never runs.
			if(level==1||level==6||level==11||level==16||level==21){
				Debug.Log("in 6==========");
				iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",posx,"islocal",true,"time",14f,"easetype",iTween.EaseType.linear,
				                                                   "OnComplete","funcomplete2",
				                                                   "onCompleteTarget",gameObject));  
			}else if(level==2||level==7||level==12||level==17||level==22){
				iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",posx,"islocal",true,"time",12.5f,"easetype",iTween.EaseType.linear,
				                                                   "OnComplete","funcomplete2",
				                                                   "onCompleteTarget",gameObject));  
			}else if(level==3||level==8||level==13||level==18||level==23){
				iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",posx,"islocal",true,"time",8.2f,"easetype",iTween.EaseType.linear,
				                                                   "OnComplete","funcomplete2",
				                                                   "onCompleteTarget",gameObject));  

			}else if(level==4||level==9||level==14||level==19||level==24){
				iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",posx,"islocal",true,"time",10f,"easetype",iTween.EaseType.linear,
				                                                   "OnComplete","funcomplete2",
				                                                   "onCompleteTarget",gameObject));  

			}else if(level==5||level==10||level==15||level==20||level==25){
				iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",posx,"islocal",true,"time",9.2f,"easetype",iTween.EaseType.linear,
				                                                   "OnComplete","funcomplete2",
				                                                   "onCompleteTarget",gameObject));  

			}


		}


		/// <summary>
		/// Called by iTween when the rival's swim ends. It passes true to Config.BoxCollider_fun
		/// for charcontrol2, stops the swim sound and animation, and jumps char2 past the tween
		/// target. For pool 0 that is from 15.5 to 16.92, in zero time.
		/// </summary>
		public void funcomplete2()
		{  
			GameManager.Instance.charval=GameManager.Instance.charval+1; 
			Debug.Log("i m in complete");
			Config.AudioSource_fun("Swimingsound2",false); 
			Config.BoxCollider_fun("charcontrol2",true);
			iTween.Stop(GameObject.Find("char2"));
			GameObject.Find("charcontrol2").GetComponent<Animator>().SetBool("flag",false);
			
			switch (pool) 
			{
			case 0:
				iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",16.92f,"islocal",true,"time",0f,"easetype",iTween.EaseType.linear));    	 	
				break;
				
			case 1:
				iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",26.53f,"islocal",true,"time",0f,"easetype",iTween.EaseType.linear));    	 	   	
				break;
				
				
			case 2:
				iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",35.98f,"islocal",true,"time",0f,"easetype",iTween.EaseType.linear));    	 	   	
				break;
				
				
			case 3:
				iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",45.66f,"islocal",true,"time",0f,"easetype",iTween.EaseType.linear));    	 	   	
				break;
				
				
			case 4:
				iTween.MoveTo(GameObject.Find("char2"),iTween.Hash("x",55.2f,"islocal",true,"time",0f,"easetype",iTween.EaseType.linear));    	 	   	
				break;
				
				
			}
			
			
		}
		
		
		IEnumerator OnTriggerEnter(Collider other)  
		{  

			// Only the object named finishline scores finishers. Any other object carrying this
			// script ignores the trigger.
			if(this.gameObject.transform.name=="finishline"){
				
				if(other.gameObject.transform.tag=="char"){
					Config.BoxCollider_fun(other.gameObject.name,false);
					Config.AudioSource_fun("finishsound",true);
					if(other.gameObject.name=="charcontrol"){
						Config.Particle_fun("glow2",false);
						Config.Particle_fun("glow4",true);
						// listofcount[0] is whoever finished first, so the next level unlocks only
						// when the player is first. The list must be empty at race start;
						// lastScene clears it. The saved level is raised only, and never past 25.
						GameManager.Instance.listofcount.Add(GameManager.Instance.count);
						count++;
						if(GameManager.Instance.listofcount[0]==GameManager.Instance.count){
							GameManager.Instance.level++;
							if(GameManager.Instance.level<=25 && GameManager.Instance.level>PlayerPrefs.GetInt("level",1)){
								PlayerPrefs.SetInt("level",GameManager.Instance.level);
							}
							Config.Particle_fun("shower_particle (1)",true);
							partflag=true;
							Debug.Log("level= "+GameManager.Instance.level);
						}
					}else{
						Config.Particle_fun("glow1",false);
						Config.Particle_fun("glow3",true);
						// The rival is recorded by its character index, rival.
						GameManager.Instance.listofcount.Add(rival);
						count++;
					}
					
				}
				Debug.Log("i m in trigger Enter"+count);

				yield return new WaitForSeconds (1f);
			}
		}
		
		
	}
}
