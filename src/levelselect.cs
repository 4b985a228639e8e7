/*
 * Runs the level-select menu. Start reads the highest unlocked level from PlayerPrefs, which other
 * scenes raise, into GameManager. It enables Button1 through ButtonN and hides Image2 through
 * ImageN, and Image1 is never touched. A button press calls btn_click, which sets the pool and
 * level on GameManager, saves the pool and loads scene 9 through LoadingScene. A saved level of 5
 * enables Button1 to Button5 and hides Image2 to Image5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using	UnityEngine.UI;

public class levelselect : MonoBehaviour 
{   
	static int value;
	void Start()
	{   
		Camera.main.aspect = 1.5f;
		TeldetixAli.ShowAddBanner(TeldetixAli.TeldetixAdPostion.POSITION_TOP);
		
		// Highest unlocked level. A fresh install reads level 1, so its first button is enabled.
		GameManager.Instance.level=PlayerPrefs.GetInt("level",1);
		
		// Objects named Button1 up to the saved level must exist and be active, or Find returns
		// null. compitationScene never saves a level above 25.
		for(int i=1;i<=GameManager.Instance.level;i++){
			GameObject.Find("Button"+i).GetComponent<Button>().enabled=true;
		}
		if(GameManager.Instance.level>1){
			for( int i=2;i<=GameManager.Instance.level;i++){
				GameObject.Find("Image"+i).GetComponent<Image>().enabled=false;
			}
		}
		GameObject.Find("Scroll View").GetComponent<Image>().enabled=false;
		GameObject.Find("Scroll View").GetComponent<Image>().enabled=true;
		
		
		
	}
	void Update()
	{
	}
	/// <summary>
	/// Five levels per pool: pool is (val-1)/5, so val 8 gives pool 1. Every level loads the race
	/// through LoadingScene. Values outside 1..25 do nothing.
	/// </summary>
	public void btn_click(int val)
	{   
		// Static, so the last clicked level stays readable after this scene unloads.
		value=val;
		Debug.Log("value= "+value);
		if(val>=1&&val<=5){
			GameManager.Instance.pool=0;
			// level is set to the clicked value, not the unlocked one. The race uses it for the
			// rival's speed and for the unlock check.
			GameManager.Instance.level=value;
			PlayerPrefs.SetInt("pool",GameManager.Instance.pool);
			LoadingScene.SceneNumber = 9;
			Application.LoadLevel ("LoadingScene");
		}else if(val>=6&&val<=10){
			GameManager.Instance.pool=1;
			GameManager.Instance.level=value;
			PlayerPrefs.SetInt("pool",GameManager.Instance.pool);
			Debug.Log("poolsvalue"+GameManager.Instance.pool);
			LoadingScene.SceneNumber = 9;
			Application.LoadLevel ("LoadingScene");
		}else if(val>=11&&val<=15){
			GameManager.Instance.pool=2;
			GameManager.Instance.level=value;
			PlayerPrefs.SetInt("pool",GameManager.Instance.pool);
			LoadingScene.SceneNumber = 9;
			Application.LoadLevel ("LoadingScene");
		}else if(val>=16&&val<=20){
			GameManager.Instance.pool=3;
			GameManager.Instance.level=value;
			PlayerPrefs.SetInt("pool",GameManager.Instance.pool);
			LoadingScene.SceneNumber = 9;
			Application.LoadLevel ("LoadingScene");
		}else if(val>=21&&val<=25){
			GameManager.Instance.pool=4;
			GameManager.Instance.level=value;
			PlayerPrefs.SetInt("pool",GameManager.Instance.pool);
			LoadingScene.SceneNumber = 9;
			Application.LoadLevel ("LoadingScene");
		}
	}
	IEnumerator nextScene()
	{
		yield return new WaitForSeconds(2f);
	}
	
}
