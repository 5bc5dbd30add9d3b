using UnityEngine;

public class PlayerAttack : MonoBehaviour {

	private enum States
	 {
		Idle, //Parado
		Attack //Atacando
	};
		
	public AnimationClip animAttack;
	
	private Animator animator; //Referência para o componente Animator
	private float durationAttack = 1; //Duração do ataque em segundos
	
	private GameObject target; 
	private GameObject[] monsters; //Vetor de monstros na cena
	
	private States currentState; //Estado atual	
	
	//Inicializa o componente Animator do personagem
	void Start () {
		currentState = States.Idle;
		animator = GetComponent<Animator>();
		// The attack lasts as long as the clip, replacing the 1-second default.
		durationAttack = animAttack.length;
	}
	
	void Update () 
	{
		//Ataque ao pressionar Espaço
		if(Input.GetKeyDown(KeyCode.Space) && currentState != States.Attack)
		{
			currentState = States.Attack;
			// GoToIdle is scheduled once, when the attack starts, and returns the state to Idle.
			Invoke("GoToIdle",durationAttack);
		}
		//Controlando estados do jogador com uma máquina de estados
		switch(currentState)
		{
			case States.Idle:
				animator.CrossFade("Idle",0);
				break;
			case States.Attack:
				animator.CrossFade("Attack",0);
				break;
		}
		
		// The lookup runs every frame, so monsters spawned or destroyed since the last frame are
		// included.
		monsters = GameObject.FindGameObjectsWithTag(Tags.Monster);
		
		//Percorre todos os monstros e verifica se está no alcance do ataque do jogador: 2 unidades de distância
		for(int x = 0; x < monsters.Length ; x++)
		{
			// Any monster within 2 units is destroyed on any frame of the attack, not only the
			// first.
			if((Vector2.Distance(monsters[x].transform.position,transform.position) < 2) && 
				currentState == States.Attack)
			{
				Destroy(monsters[x]);
			}
		}
	}
	
	void GoToIdle()
	{
		currentState = States.Idle;
	} 
	
}
