using UnityEngine;

public class PlayerMoviment : MonoBehaviour {

	private bool canJump;
	private bool jumpKey; //W apertado desde o último passo de física
	private Rigidbody2D rigibody2d;
	/// <summary>
	/// The player walks 0.07 units per physics step.
	/// </summary>
	private float speed = 0.07f; //Velocidade do Personagem	
	private float jump = 4; //Altura do pulo do Personagem
	
	//Inicializa o Rigibody do jogador
	void Start () {
		rigibody2d = GetComponent<Rigidbody2D>();
	}
	
	//W é lido a cada frame, pois pode haver frame sem passo de física
	void Update () {
		if(Input.GetKeyDown(KeyCode.W))
			jumpKey = true;
	}
	
	void FixedUpdate () {
		//jump ao apertar w
		if(canJump && jumpKey) 
		{
			// This is cleared before the force so only one jump happens until the floor is touched
			// again.
			canJump = false;
			// A jump of 4 scaled by 100 gives an upward force of 400.
			rigibody2d.AddForce(Vector3.up * jump * 100);
		}
		jumpKey = false;
		//Andar pra direita
		if(Input.GetKey(KeyCode.D))
		{
			transform.Translate(Vector2.right * speed);
			transform.eulerAngles = Vector3.zero;
		}
		//Andar pra esquerda
		else if(Input.GetKey(KeyCode.A))
		{
			// Local right points left while the player is rotated 180 degrees on Y.
			transform.Translate(Vector2.right * speed);
			transform.eulerAngles = new Vector3(0,180,0);
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll) 
	{
		if (coll.gameObject.tag == Tags.Floor) 
		{
			canJump = true;
		}

		if(coll.gameObject.tag == "GameOver")
		{
			// Touching a GameOver object sends both player and camera back to their start
			// positions.
			transform.position = new Vector3(-5.32f,-2.68f);
			Camera.main.transform.position = new Vector3(0 , 0 , -10);
		}
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(coll.gameObject.name == "Coracao")
	    {
		    GameObject.Find("GameManager").GetComponent<GameManager>().PickLife();
		    Destroy(coll.gameObject);
	    }
	    
   }
}
