/*
 * Counts each Coin-tagged trigger this object enters and destroys that coin object.
 */
using UnityEngine;

public class CoinsManager : MonoBehaviour {

	private int coins;
	
	void Update () {
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		// Recolhendo moedas
		if(coll.gameObject.tag == Tags.Coin)
		{
			coins++;
			Destroy(coll.gameObject);
		}
	}
}
