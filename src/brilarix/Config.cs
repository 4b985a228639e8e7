using UnityEngine;
using UnityEngine.UI;

namespace brilarix{
	/// <summary>
	/// Helpers that find an object by name and switch one part of it on or off.
	/// </summary>
	public static class Config
	{
		public static void Animator_fun(string name,bool flag)
		{
			GameObject.Find(name).GetComponent<Animator>().enabled=flag;
		}
		public static void AudioSource_fun(string name,bool flag)
		{
			if(flag){
				GameObject.Find(name).GetComponent<AudioSource>().Play();
			}else{
				GameObject.Find(name).GetComponent<AudioSource>().Stop();
			}
		}
		public static void BoxCollider_fun(string name,bool flag)
		{
			GameObject.Find(name).GetComponent<BoxCollider>().enabled=flag;
		}
		public static void Particle_fun(string name,bool flag)
		{
			if(flag){
				GameObject.Find(name).GetComponent<ParticleSystem>().Play();
			}else{
				GameObject.Find(name).GetComponent<ParticleSystem>().Stop();
			}
		}
		public static void Button_UI(string name,bool flag)
		{
			GameObject.Find(name).GetComponent<Button>().enabled=flag;
		}
		public static void Sprite_fun(string name,bool flag)
		{
			GameObject.Find(name).GetComponent<SpriteRenderer>().enabled=flag;
		}
		/// <summary>
		/// Starts the pulse, or ends it back at scale 1, as spaScene.scale_fun does.
		/// </summary>
		public static void scale_fun(string name,bool flag)
		{
			if(flag){
				iTween.ScaleTo(GameObject.Find(name),iTween.Hash("scale",new Vector3(1.1f,1.1f,1.0f),"time",0.4f,"looptype","pingpong","easetype",iTween.EaseType.linear,"islocal",true));
			}else{
				iTween.ScaleTo(GameObject.Find(name),iTween.Hash("scale",new Vector3(1.0f,1.0f,1.0f),"time",0.4f,"easetype",iTween.EaseType.linear,"islocal",true));
			}
		}
	}
}
