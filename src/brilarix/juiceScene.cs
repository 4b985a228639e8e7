/*
 * Runs a juice-making sequence in steps. The player drags apples and then ice into a jug, and uses
 * the milk, sugar and grinder buttons in between. The static itemCount counts the items that land
 * in the jug and opens each stage: the second and third apple reveal fruit pieces, the third also
 * enables the milk button, and the sixth item (three apples plus three ice) enables the on button.
 * The button handlers chain through Invoke and coroutines: milk, then sugar, then ice, then
 * grinding. The last coroutine hands off to juiceSript2 and makes the jug draggable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace brilarix{
	public class juiceScene : MonoBehaviour
	{
		/// <summary>
		/// Static, so Start resets it. Otherwise a count from an earlier visit would skip the stage
		/// thresholds.
		/// </summary>
		static int itemCount;
		void Start()
		{   
			Camera.main.aspect = 1.5f;
			TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.POSITION_TOP);
			// Shows the player's chosen character.
			GameObject.Find("charObject").GetComponent<charselect>().val=GameManager.Instance.count;
			itemCount=0;
			// Gives apple1..apple3 a looping pulse in scale.
			for(int i=1;i<=3;i++){
				iTween.ScaleTo(GameObject.Find("apple"+i),iTween.Hash("scale",new Vector3(0.87f,0.81f,1f),"time",0.4f,"looptype","pingpong","easetype",iTween.EaseType.linear,"islocal",true));
			}
		}
		void Update()
		{      
			healthController.instance.flag=true;
		}
		public void milkbtn()
		{   
			Config.Button_UI("milkbtn",false);
			Config.Animator_fun("milkimage",false);
			Config.Animator_fun("milkbtn",true);
			StartCoroutine("wait_milkpack");
			
		}
		/// <summary>
		/// The milk pours for 2.5 s after the pack animation starts. The juice level then grows
		/// over 4 s, and the 4.5 s wait lets it finish before the sound stops and the sugar step
		/// appears.
		/// </summary>
		IEnumerator wait_milkpack()
		{  
			yield return new WaitForSeconds (1f);
			Config.AudioSource_fun("water pour 2 (1)",true);
			Config.Animator_fun("milkpack",true);
			yield return new WaitForSeconds (2.5f);
			iTween.ScaleTo(GameObject.Find("juice"),iTween.Hash("scale",new Vector3(0.9412614f,1f,1f),"time",4f,"easetype",iTween.EaseType.linear,"islocal",true));
			yield return new WaitForSeconds (4.5f);
			Config.AudioSource_fun("water pour 2 (1)",false);
			Config.scale_fun("sugarObject",true);
			Config.Button_UI("sugarbtn",true);
		}
		public void canbtn()
		{   
			Config.scale_fun("sugarObject",false);
			Config.Button_UI("sugarbtn",false);
			Config.Animator_fun("spoon",true);          	         
			// Sugar controls hide at once, and the ice appears 4 s later.
			Invoke("wait_can",4f);
			
		}
		public void wait_can()
		{
			Config.Sprite_fun("hand2",true);
			// Shows ice1..ice3 and passes true to Config.BoxCollider_fun for each, so they can
			// reach the jug trigger.
			for(int i=1;i<=3;i++){
				Config.scale_fun("ice"+i,true);
				Config.BoxCollider_fun("ice"+i,true);
			}
		}
		public void onbtn()
		{   
			Config.Button_UI("onbtn",false);
			Config.Animator_fun("onbtnimg",false);
			Config.Animator_fun("pieceObject",true);
			Config.AudioSource_fun("grinder (1)",true);
			Invoke("wait_btn",2f);
		}
		public void wait_btn()
		{     
			Config.Sprite_fun("shake",true);
			
			StartCoroutine("wait_material");
		}
		/// <summary>
		/// Hides the ingredients one at a time, 2 s apart. GameObject.Find only returns active
		/// objects, so each of these must still be active when its turn comes. After about 10 s the
		/// grinder stops and juiceSript2's objects appear. After 2 s more the jug gets a Drag
		/// component. This needs juiceSript2.instance to have been set by its Awake.
		/// </summary>
		IEnumerator wait_material()
		{  
			yield return new WaitForSeconds (2f);
			GameObject.Find("fruiteObject").SetActive(false);
			yield return new WaitForSeconds (2f);
			GameObject.Find("milkObject").SetActive(false);
			yield return new WaitForSeconds (2f);
			GameObject.Find("sugarObject").SetActive(false);
			yield return new WaitForSeconds (2f);
			GameObject.Find("icebowl").SetActive(false);
			yield return new WaitForSeconds (2f);
			GameObject.Find("pieceObject").SetActive(false); 
			Config.Animator_fun("shake",false);
			// A negative x scale mirrors shake1 horizontally, in zero time.
			iTween.ScaleTo(GameObject.Find("shake1"),iTween.Hash("scale",new Vector3(-0.9523919f,1f,1f),"time",0f,"easetype",iTween.EaseType.linear,"islocal",true));
			GameObject.Find("shake").SetActive(false);
			Config.AudioSource_fun("grinder (1)",false);
			juiceSript2.instance.obj1.SetActive(true);
			juiceSript2.instance.obj2.SetActive(true);
			yield return new WaitForSeconds (2f);
			Config.Sprite_fun("hand3",true);
			GameObject.Find("jug").AddComponent<Drag>();
			
		}
		IEnumerator OnTriggerEnter(Collider other) 
		{    		
			if(this.gameObject.transform.name=="jug"){	
				if(other.gameObject.transform.tag=="apple"){
					// Turning off the collider and removing Drag keeps an item from being counted
					// twice or dragged again.
					Config.BoxCollider_fun(other.gameObject.name,false);
					Config.AudioSource_fun("fruite drop (1)",true);
					Object.Destroy(other.gameObject.GetComponent<Drag>());
					Config.Sprite_fun("hand1",false);
					iTween.ScaleTo(other.gameObject,iTween.Hash("scale",new Vector3(0.78f,0.71f,1f),"time",4f,"easetype",iTween.EaseType.linear,"islocal",true));
					Config.Animator_fun(other.gameObject.name,true);
					itemCount++;
					Debug.Log("num= "+itemCount);
					// The first apple adds no stage. The second reveals the first row of pieces
					// after 1 s. The third enables the milk button and reveals the second row.
					if(itemCount==2){
						
						yield return new WaitForSeconds (1f);
						Config.Sprite_fun("piece11",true);
						Config.Sprite_fun("piece12",true); 
						Config.Sprite_fun("piece13",true);        
						
						
					}
					else if(itemCount==3){
						Config.Button_UI("milkbtn",true);			   			
						Config.Animator_fun("milkimage",true);
						yield return new WaitForSeconds (1f);
						Config.Sprite_fun("piece21",true);
						Config.Sprite_fun("piece22",true); 
						Config.Sprite_fun("piece23",true);        
						
					}
					
				}else if(other.gameObject.transform.tag=="ice"){
					Config.BoxCollider_fun(other.gameObject.name,false);
					Object.Destroy(other.gameObject.GetComponent<Drag>());
					Config.Sprite_fun("hand2",false);
					Config.AudioSource_fun("Ice drop (1)",true);
					Config.Animator_fun(other.gameObject.name,true);
					itemCount++;
					// Six comes only after all three apples and all three ice cubes.
					if(itemCount==6){
						Debug.Log("i m in done state");
						Config.Button_UI("onbtn",true);
						Config.Animator_fun("onbtnimg",true);
						
					}
				}
				
				
			}
			yield return new WaitForSeconds (1f);
		}
	}
}
