using UnityEngine;

namespace brilarix{
	/// <summary>
	/// On the main camera. While it is enabled the camera follows the swimmer along x.
	/// </summary>
	public class cameramove : MonoBehaviour
	{
		public GameObject player;
		void LateUpdate()
		{
			transform.position=new Vector3(player.transform.position.x,transform.position.y,transform.position.z);
		}
	}
}
