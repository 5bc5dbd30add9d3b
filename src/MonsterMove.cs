/*
 * Moves the object along its local left axis each frame and half-turns it on touching a Limit
 * trigger.
 */
using UnityEngine;

public class MonsterMove : MonoBehaviour {

	public float speed; // Velocidade do goblin
	
	void Start () {
	
	}
	
	void Update () {
	
		transform.Translate( Vector2.right * -speed);
	
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag.Equals(Tags.Limit))
		{
			transform.eulerAngles += new Vector3(0,-180,0);
		}
		
	}
}
