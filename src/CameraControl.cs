using UnityEngine;

public class CameraControl : MonoBehaviour {

	private Transform player; //Transform do Jogador
	
	private float screenWidth; //Largura da tela
	
	private float minPosition; //Posição mínima em que o jogar pode chegar na tela
	private float maxPosition; //Posição máxima em que o jogar pode chegar na tela
	
	//Inicializa esta classe
	void Start () {
		//Busca jogador na cena
		player = GameObject.Find(Tags.Player).transform;
		
		//Largura da tela
		screenWidth = Screen.width;
		
		//Posições mínima e máxima do jogador na tela
		minPosition = (screenWidth * 20) / 100;
		// On a 1000-pixel-wide screen, the camera scrolls when the player leaves the 200 to 800
		// pixel band.
		maxPosition = (screenWidth * 80) / 100;
	}
	
	/// <summary>
	/// The camera moves 0.07 units per physics step, the player's walking speed, so it keeps pace.
	/// </summary>
	void FixedUpdate () {
		// The result is in screen pixels, so it compares directly with the bounds.
		Vector3 playerPosition = Camera.main.WorldToScreenPoint(player.position);
		
		//Verifica se a posição do Jogador for menor que a posição minima,
		//move a câmera para a esquerda
		if(playerPosition.x < minPosition)
			transform.position += new Vector3(-0.07f,0,0);
		
		//Verifica se a posição do Jogador for maior que a posição máxima
		//move a câmera para a direita
		if(playerPosition.x > maxPosition)
			transform.position += new Vector3(0.07f,0,0);
	}
}
