/*
 * Runs a bathing sequence of five tools in listoftool, each shown by btn_fun when its button is
 * pressed. Soap reveals bubble sprites, shampoo reveals shampoo spots, the shower clears both, the
 * towel wipes away drops, and a fifth tool ends the bath. Copies of this script on tool-tagged
 * objects do the counting in OnTriggerEnter, keyed on the tool's object name. Reaching a step's
 * count hides the tool, stops its sound and particles, and enables and pulses the next button.
 * When the bath ends, waitblur raises health and brings in the level button, and nxtbtn loads
 * LoadingScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

namespace brilarix
{
public class spaScene : MonoBehaviour {
	
	public List<GameObject> listoftool = new List<GameObject>();
	/// <summary>
	/// The counters are instance fields: each tool's own copy of the script counts only that tool's
	/// contacts, and Start zeroes them on every load.
	/// </summary>
	int bubblecount;
	int shamcount;
	int showercount;
	int dropcount;
	bool bathing = false;
	/// <summary>
	/// Because it is static, it stays false for later loads in the same run, so only the first
	/// Awake ever pulses btn0.
	/// </summary>
	static bool firstVisit = true;

	void Awake()
	{
		if(firstVisit)
		{
			firstVisit = false;
			scale_fun("btn0",true);
		}
	}

	void Start()
	{

		Debug.Log("Health= " + GameManager.Instance.health);
		Camera.main.aspect=1.5f;
		DorbeVan.HideAddBanner();
		GameObject.Find("charObject").GetComponent<charselect>().val=GameManager.Instance.count;
		
		bubblecount = 0;
		shamcount= 0;

		showercount=0;
		dropcount=0;

		bathing = true;

	}

	void Update()
	{
		healthController.instance.flag = true;
		// The last tool hiding its sprite ends the bath. bathing lets this fire once per scene load,
		// and listoftool needs at least five entries.
		if(!listoftool[4].GetComponent<SpriteRenderer>().enabled)
		{
			if(bathing)
			{
				bathing = false;
				Debug.Log("i m in blour");
				listoftool[4].SetActive(false);
				StartCoroutine(waitblur());

				}

		}
	}
	
	public void scale_fun(string name,bool flag)
	{
		
		if(flag)
		{
			// flag true pulses the object between its scale and 1.1 in a 0.4 s pingpong loop; flag
			// false tweens it back to scale 1.
			iTween.ScaleTo(GameObject.Find(name),iTween.Hash("scale",new Vector3(1.1f,1.1f,1.0f),"time",0.4f,"looptype","pingpong","easetype",iTween.EaseType.linear,"islocal",true));
		}
		else if(!flag)
		{
			iTween.ScaleTo(GameObject.Find(name),iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",0.4f,"easetype",iTween.EaseType.linear,"islocal",true));
			
		}		
		
	}
		
		
		public	void btn_fun(int val)
	{
		// val indexes both listoftool and the btn, hit and hand names, so btn_fun(2) shows tool 2,
		// disables btn2, fires hit2 and shows hand3.
		listoftool[val].SetActive(true);
		Config.Button_UI("btn"+val,false);
		scale_fun("btn"+val,false);
		Config.Particle_fun("hit"+val,true);

		switch (val) {
		case 0:
			Config.Sprite_fun("hand1",true);		
			break;
		case 1:
			Config.Sprite_fun("hand2",true);		
			scale_fun("shampo",true);

			break;
		case 2:
			Config.Sprite_fun("hand3",true);		
			scale_fun("shower",true);

			break;
		case 3:
			Config.Sprite_fun("hand4",true);		
			break;
		case 4:
			break;
		}
	}

	IEnumerator waitblur()
	{
		yield return new WaitForSeconds(1.0f);
		// Health is capped at 3: from 2 it becomes 3 and is saved, and at 3 it stays unchanged.
		if(GameManager.Instance.health<3)
		{
			GameManager.Instance.health++;
			healthController.instance.flag = true;
			PlayerPrefs.SetInt("health",GameManager.Instance.health);
		}
		iTween.MoveTo(GameObject.Find("levelbtnObject"),iTween.Hash("y",0.0f,"easetype",iTween.EaseType.easeInBack,"time",1,"islocal",true));
	}

	public void nxtbtn()
	{
		
		
		
		Config.Button_UI("levelbtn",false);
		Config.Particle_fun("spiral",true);
		Config.Particle_fun("playhit",true);
		Config.Animator_fun("levelbtn",false);
	
		StartCoroutine(nxtScene());
		
		
	}
	
	IEnumerator nxtScene ()
	{
		
		
		yield return new WaitForSeconds(3.0f);
		LoadingScene.SceneNumber=2;
		Application.LoadLevel("LoadingScene");
		
		
	}
	
	IEnumerator OnTriggerEnter(Collider other)
	{
		// Only copies on tool-tagged objects react. name is this object's name, so the switch
		// picks the tool that made contact.
		if(transform.tag == "tool")
		{
			switch(name)
			{
			case "saboon":
                if (other.transform.tag == "bubles")
                {
                    bubblecount++;
                    Debug.Log("count= " + bubblecount);
                    Config.Sprite_fun(other.name, true);
                    Config.BoxCollider_fun(other.name, false);
                    // Once all 112 bubbles are shown, their colliders are turned back on so the
                    // shower can hit them.
                    if (bubblecount >= 112)
                    {

                        Config.Sprite_fun("hand1", false);
                        listoftool[0].SetActive(false);
                        GameObject.Find("soap").GetComponent<AudioSource>().Stop();
                        GameObject.Find("bodypart").GetComponent<ParticleSystem>().Stop();
                        GameObject.Find("btn1").GetComponent<Button>().enabled = true;
                        scale_fun("btn1", true);

                        for (int i = 1; i <= 112; i++)
                        {

                            Config.BoxCollider_fun("bubbles (" + i + ")", true);
                        }
                    }
                }
                break;
			case "shampo":
				if(other.transform.tag=="shampo")
				{
					shamcount++;
					Debug.Log("shamcount= " + shamcount);
					Config.Sprite_fun(other.name,true);
					Config.BoxCollider_fun(other.name,false);
					if(shamcount>=99)
					{
						
						listoftool[1].SetActive(false);
						GameObject.Find("shampoSound").GetComponent<AudioSource>().Stop();
						Config.Sprite_fun("hand2",false);
						GameObject.Find("btn2").GetComponent<Button>().enabled = true;
						GameObject.Find("hairpart").GetComponent<ParticleSystem>().Stop();
						scale_fun("btn2",true);
						// This is the same hand-off as the soap: the 99 spots get their colliders
						// back for the shower.
						for(int i=1;i<=99;i++)
						{
							Config.BoxCollider_fun("sham ("+i+")",true);
						}
					}
				}							
				break;
			case "shower":
                if (other.transform.tag == "bubles" || other.transform.tag == "shampo")
                {
                    Config.Sprite_fun(other.name, false);
                    Config.BoxCollider_fun(other.name, false);

                    showercount++;
                    Debug.Log("showercount 379= " + showercount);

                    // 211 is 112 bubbles plus 99 shampoo spots, and the shower hides each one once
                    // because its collider goes off on contact.
                    if (showercount == 211)
                    {
                        Debug.Log("i m in shower false");
                        Config.Sprite_fun("hand3", false);
                        GameObject.Find("showerSound").GetComponent<AudioSource>().Stop();
                        listoftool[2].SetActive(false);

                        GameObject.Find("btn3").GetComponent<Button>().enabled = true;
                        GameObject.Find("bodypart").GetComponent<ParticleSystem>().Stop();
                        GameObject.Find("hairpart").GetComponent<ParticleSystem>().Stop();
                        scale_fun("btn3", true);

                        // Turns on the 57 drop colliders that the towel then clears.
                        for (int i = 1; i <= 57; i++)
                        {
							Config.BoxCollider_fun("drop ("+i+")",true);
                        }

                    }
                }
                else if (other.transform.tag == "drop")
                {
                    Config.Sprite_fun(other.name, true);
					Config.BoxCollider_fun(other.name,false);
                    dropcount++;
                    Debug.Log("dropcount= " + dropcount);
                }
				break;

			case "towel":

				if (other.transform.tag == "drop") {
					Config.Sprite_fun(other.name, false);
					Config.BoxCollider_fun(other.name, false);
				
					Config.AudioSource_fun("cleaning (1)",true);
					
					dropcount++;
					Debug.Log("dropcount= " + dropcount);

					// Exactly 57 ends the towel step; each drop counts once because its collider
					// is switched off on contact.
					if (dropcount == 57)
                    {
                        Config.Sprite_fun("hand4",false);
                        GameObject.Find("towelSound").GetComponent<AudioSource>().Stop();
                        listoftool[3].SetActive(false);
						
						GameObject.Find("btn4").GetComponent<Button>().enabled = true;
						GameObject.Find("showerSound").GetComponent<AudioSource>().Stop();
						GameObject.Find("hairpart").GetComponent<ParticleSystem>().Stop();
						GameObject.Find("bodypart").GetComponent<ParticleSystem>().Stop();
                        scale_fun("btn4",true);
                    }
				}							
				break;
			case "blour":
				Config.BoxCollider_fun(other.name,false);
				break;
			default:
				break;
			}
		}

		// The trailing wait only ends the coroutine that Unity runs for this IEnumerator trigger
		// handler.
		yield return new WaitForSeconds(1.0f);
	}
}
}
