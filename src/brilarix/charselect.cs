using System.Collections.Generic;
using UnityEngine;

namespace brilarix{
	/// <summary>
	/// Sits on a character object and shows the one character whose index is val (0 to 4) out of
	/// listofchar, hiding the others.
	/// </summary>
	public class charselect : MonoBehaviour
	{
		public int val;
		public List<GameObject> listofchar=new List<GameObject>();
		public static charselect instance;
		void Awake()
		{
			instance=this;
		}
		void Update()
		{
			for(int i=0;i<listofchar.Count;i++){
				listofchar[i].SetActive(i==val);
			}
		}
	}
}
