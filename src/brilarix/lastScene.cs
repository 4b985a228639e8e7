/*
 * Shows the race result. Start reads the first two entries of GameManager.listofcount, the first
 * and second finishers, into the characters on obj1 and obj2. Reading entry 1 needs at least two
 * finishers to be recorded. waitscene then clears the list before its first wait, so the next race
 * starts empty. Home button 1 loads scene 2 and button 2 loads scene 8, each after 2 s.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace brilarix{
	public class lastScene : MonoBehaviour
	{
		
		public GameObject obj1,obj2;
		
		void Start()
		{    
			
			Camera.main.aspect = 1.5f;
			TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.POSITION_BOTTOM);
			Debug.Log("count0= "+GameManager.Instance.listofcount[0]);
			Debug.Log("count1= "+GameManager.Instance.listofcount[1]);
			
			obj1.GetComponent<charselect>().val=GameManager.Instance.listofcount[0];
			obj2.GetComponent<charselect>().val=GameManager.Instance.listofcount[1];
			StartCoroutine(waitscene());
			
		}
		IEnumerator waitscene()
		{
			GameManager.Instance.listofcount.Clear();
			yield return new WaitForSeconds(1f);
		}
		void Update()
		{


		}
		
		public void homebtn(int val)
		{    
			Config.Button_UI("homebtn"+val,false);
			Config.Particle_fun("hit"+val,true);
			Config.Particle_fun("spiral",true);
			StartCoroutine(nxtscene(val)); 
			
		}
		IEnumerator nxtscene(int value)
		{  
			
			if(value==1){
				yield return new WaitForSeconds(2f);
				LoadingScene.SceneNumber = 2;
				Application.LoadLevel ("LoadingScene");
			}else if(value==2){
				yield return new WaitForSeconds(2f);
				LoadingScene.SceneNumber = 8;
				Application.LoadLevel ("LoadingScene");
			}
			
		}
		
		
	}
	
}
