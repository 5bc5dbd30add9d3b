/*
 * Each frame, sets which of three life icons are active from countoflifes, which starts at three.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour {
	[SerializeField]
	private GameObject[] lifes; 
	private int countoflifes = 3; 
	
	void Update () {
		
	
	if(countoflifes == 3){
	lifes[2].SetActive(true); 
	lifes[1].SetActive(true); 
	lifes[0].SetActive(true); 
		
	}else if(countoflifes == 2){
	lifes[2].SetActive(false); 
	lifes[1].SetActive(true); 
	lifes[0].SetActive(true); 
	
	}else if(countoflifes < 2){
	    // Counts below two, even zero, keep the first icon visible.
	    lifes[2].SetActive(false); 
	    lifes[1].SetActive(false); 
	    lifes[0].SetActive(true); 
    }
	}
}
