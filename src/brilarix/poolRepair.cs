/*
 * Runs a pool repair mini-game in two stages: after poolbtn, the draggable hammer strikes three
 * tiles, then three new tiles are dragged onto the same spots. The script sits on several objects
 * and tells them apart in OnTriggerEnter by the hammer's name or the newtile tag, so the static
 * hammering flag and repairCount are shared by every copy. Hits bring the count to 3, which swaps
 * the hammer for the new tiles. Placements bring it to 6, which brings in the level button.
 */
using UnityEngine;
using System.Collections;

namespace brilarix
{
	public class poolRepair : MonoBehaviour {
	/// <summary>
	/// While true, Update pins the hammer's z to 0.166 every frame, so dragging changes only its x
	/// and y.
	/// </summary>
	static bool hammering = false;
	public GameObject obj;
		public GameObject	obj2;
	/// <summary>
	/// repairCount counts hammer hits (1 to 3), then laid tiles (4 to 6). It is static; poolbtn
	/// resets it when a repair starts.
	/// </summary>
	static int repairCount=0;


	void Start () {
		Camera.main.aspect=1.5f;
		DorbeVan.ShowAddBanner(DorbeVan.TeldetixAdPostion.Bottom);	
		hammering=false;
	}
	

	void Update () {
	
		if(hammering)
		{
			GameObject.Find("hamerObject").transform.position=new Vector3(GameObject.Find("hamerObject").transform.position.x,GameObject.Find("hamerObject").transform.position.y,0.1660004f);

		}
	}


	public	void poolbtn()
	{
		Config.Button_UI("Button",false);
		Config.Sprite_fun("hand1",false);
		obj.SetActive(true);
		obj2.SetActive(true);
		Config.scale_fun("hamerObject",true);
		hammering=true;
		repairCount=0;
	}

		/// <summary>
		/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, so the waits below delay only
		/// this contact's follow-up steps, and other contacts can start their own runs meanwhile.
		/// </summary>
		IEnumerator OnTriggerEnter(Collider other)
	{


		if(gameObject.transform.name=="hamerObject" && other.gameObject.tag=="tile")
				{
					
					// Both colliders go off and Drag is removed so the hammer cannot trigger again
					// mid-swing. The tile's collider stays off until the third hit, so each tile
					// counts once.
					Config.BoxCollider_fun(gameObject.name,false);
					Config.BoxCollider_fun(other.gameObject.name,false);
					
					Destroy(gameObject.GetComponent<Drag>());
						
					Config.AudioSource_fun("hammer (1)",true);

					repairCount++;

					switch (other.gameObject.name) {

						case "tile11":
							Config.Sprite_fun("poolhand1",false);
							// Time 0 snaps the hammer straight to its strike spot over tile11.
							// Rebind resets its animator so the swing plays again from the start.
							iTween.MoveTo(gameObject,iTween.Hash("x",-323f ,"y",54f,"easetype","linear","time",0f,"islocal",true));
							gameObject.GetComponent<Animator>().Rebind();
						Config.Animator_fun(gameObject.name,true);

							yield return new WaitForSeconds(0.2f);
							Config.Particle_fun("hit1",true);
							Config.Animator_fun("tile1",true);
							yield return new WaitForSeconds(0.8f);
							// After 0.2 s plus 0.8 s, the hammer returns to its rest position and
							// gets back its collider and a fresh Drag for the next tile.
							gameObject.transform.localPosition=new Vector3(-369,-202,-8983.4f);
							Config.BoxCollider_fun(gameObject.name,true);
							gameObject.AddComponent<Drag>();
							
							Config.Animator_fun(gameObject.name,false);

							break;

						case "tile41":
							Config.Sprite_fun("poolhand2",false);
							iTween.MoveTo(gameObject,iTween.Hash("x",-172f ,"y",-75f,"easetype","linear","time",0f,"islocal",true));
							gameObject.GetComponent<Animator>().Rebind();
						Config.Animator_fun(gameObject.name,true);

							yield return new WaitForSeconds(0.2f);
							Config.Particle_fun("hit2",true);
							Config.Animator_fun("tile4",true);
							yield return new WaitForSeconds(0.8f);
							gameObject.transform.localPosition=new Vector3(-369,-202,-8983.4f);
							Config.BoxCollider_fun(gameObject.name,true);
							gameObject.AddComponent<Drag>();

							Config.Animator_fun(gameObject.name,false);

							break;

						case "tile81":
							Config.Sprite_fun("poolhand3",false);
							iTween.MoveTo(gameObject,iTween.Hash("x",119f ,"y",-92f,"easetype","linear","time",0f,"islocal",true));
							gameObject.GetComponent<Animator>().Rebind();
						Config.Animator_fun(gameObject.name,true);

							yield return new WaitForSeconds(0.2f);
							Config.Particle_fun("hit3",true);
							Config.Animator_fun("tile8",true);
							yield return new WaitForSeconds(0.8f);
						gameObject.transform.localPosition=new Vector3(-369,-202,-8983.4f);
							Config.BoxCollider_fun(gameObject.name,true);
							gameObject.AddComponent<Drag>();
							
						Config.Animator_fun(gameObject.name,false);
							break;
					}

		// This check runs after the case's 1 s of waits, so the third hit hands over to the new
		// tiles one second after contact.
		if(repairCount ==3)
		{
			// hammering is cleared before the hammer is deactivated, since Update finds
			// hamerObject by name and GameObject.Find cannot return an inactive object.
			hammering=false;
			gameObject.SetActive(false);

			Config.BoxCollider_fun("tile11",true);
			Config.BoxCollider_fun("tile41",true);
			Config.BoxCollider_fun("tile81",true);

			iTween.MoveTo(GameObject.Find("newtiles"),iTween.Hash("x",10.11f,"easetype","linear","time",1f,"islocal",true));
			Config.scale_fun("tile21",true);
			Config.scale_fun("tile22",true);
			Config.scale_fun("tile23",true);

			Config.Sprite_fun("poolhand1",true);
			Config.Sprite_fun("poolhand2",true);
			Config.Sprite_fun("poolhand3",true);
		}
	    }
			
if(gameObject.transform.tag=="newtile" && other.gameObject.tag=="tile")
		{
			// A placed tile stops pulsing and loses Drag and both colliders, so it stays where it
			// is tweened and the target tile takes only one replacement.
			Config.scale_fun(gameObject.name,false);
			
			
			Destroy(gameObject.GetComponent<Drag>());
			Config.BoxCollider_fun(other.gameObject.name,false);
			Config.BoxCollider_fun(gameObject.name,false);
			
			Config.AudioSource_fun("digging 1 (1)",true);
			repairCount++;

			switch (other.gameObject.name) {
			case "tile11":
				Debug.Log("i m in trigger");
				Config.Particle_fun("effect1",true);
				Config.Sprite_fun("broke1",false);
				Config.Sprite_fun("poolhand1",false);

				iTween.MoveTo(gameObject,iTween.Hash("x",-10.11f ,"y",0f,"easetype","linear","time",0.5f,"islocal",true));
				break;
			case "tile41":
				Debug.Log("i m in trigger");
				Config.Sprite_fun("broke2",false);
				Config.Particle_fun("effect2",true);
				Config.Sprite_fun("poolhand2",false);

				iTween.MoveTo(gameObject,iTween.Hash("x",-8.71f ,"y",-1.45f,"easetype","linear","time",0.5f,"islocal",true));
				break;
			case "tile81":
				Debug.Log("i m in trigger");
				Config.Sprite_fun("broke3",false);
				Config.Particle_fun("effect3",true);
				Config.Sprite_fun("poolhand3",false);

				iTween.MoveTo(gameObject,iTween.Hash("x",-5.84f ,"y",-1.45f,"easetype","linear","time",0.5f,"islocal",true));
				break;
			
			
			}

			
			// Six means three hits plus three placements, since poolbtn zeroes the count at the
			// start.
			if (repairCount == 6)
				{
					Config.AudioSource_fun("sparkle 2 (1)",true);
					yield return new WaitForSeconds(0.5f);

					iTween.MoveTo(GameObject.Find("levelbtnObject"),iTween.Hash("y",0.0f,"easetype",iTween.EaseType.easeInBack,"time",1,"islocal",true));
					yield return new WaitForSeconds(1.0f);
					obj2.SetActive(false);
					obj.SetActive(false);
					
				}
			
			}

		
					
		yield return new WaitForSeconds(1.0f);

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
}
}
