using UnityEngine;

public class MonsterMoviment : MonoBehaviour {

	private float speed = 1 ;
	private GameObject actualPlatform;
	private Sprite sprite;
	private Sprite spritePlatform;
	
	void Start () 
	{
		sprite = GetComponent<SpriteRenderer>().sprite;
	}
	
	void Update () 
	{
		// This moves speed/100 units per frame, so 0.01 units with speed 1.
		transform.Translate(Vector2.right * speed / 100);
		
		if (actualPlatform != null && 
			Vector2.Distance(actualPlatform.transform.position, transform.position)
		    >= 0.4f && speed * (transform.position.x - actualPlatform.transform.position.x) > 0)
		{
			// Flipping the sign reverses the patrol once the monster is 0.4 units from the
			// platform's position and still moving away from it.
			speed = speed * -1;
		}	
	}
	
	void OnCollisionEnter2D(Collision2D coll) 
	{
		if (coll.gameObject.tag == Tags.Platform) 
		{
			actualPlatform = coll.gameObject;
			spritePlatform = coll.gameObject.GetComponent<SpriteRenderer>().sprite;			
		}
	}
}
