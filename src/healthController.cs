/*
 * Draws the health bar. While flag is true, each frame sets the fill to 0.6, 0.8 or 1 for health
 * 1, 2 or 3, and any other value shows a full bar. The loops leave the counter text at 60, 80 or
 * 100. Other scripts set flag through the static instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class healthController : MonoBehaviour
{
	
	public bool flag;
	[SerializeField]
	private GameObject filled,counter;
	public static healthController instance;
	void Awake()
	{
		instance=this;
	}
	void Start()
    {  
		flag=false;
    }
	void Update()
	{   
		if(flag==true){
		switch(GameManager.Instance.health) {
		case 1:
			filled.GetComponent<Image>().fillAmount=0.6f;
			for(int i=41;i<61;i++){
				counter.GetComponent<Text>().text=i.ToString();
			}
			break;
			
			
		case 2:
			filled.GetComponent<Image>().fillAmount=0.8f;
			for(int i=61;i<81;i++){
				counter.GetComponent<Text>().text=i.ToString();
			}
			break;
			
			
		case 3:
			filled.GetComponent<Image>().fillAmount=1f;
			for(int i=81;i<101;i++){
				counter.GetComponent<Text>().text=i.ToString();
			}
			break;
			
			
		default:
			filled.GetComponent<Image>().fillAmount=1f;
			for(int i=81;i<101;i++){
				counter.GetComponent<Text>().text=i.ToString();
			}
			break;
		}
		}
	}
}
