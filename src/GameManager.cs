using UnityEngine;

public class GameManager : MonoBehaviour {
	public GameObject[] lifesUI; 	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Only re-shows the third heart, so lifesUI needs at least three entries.
	/// </summary>
	public void PickLife()
	{
	
		lifesUI[2].SetActive(true); 
		
	}
}
