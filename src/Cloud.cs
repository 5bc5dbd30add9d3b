using UnityEngine;

public class Cloud : MonoBehaviour {

	private float speed; //Velocidade da nuvem no movimento horizontal
	
	void Start () {
		//Velocidade da Nuvem: Mínimo: 0.01 e Máxima: 0.03
		speed = Random.Range(0.01f, 0.03f);
	}
	
	/// <summary>
	/// Speed is per frame, so drift depends on frame rate.
	/// </summary>
	void Update () {
		//Translação horizontal
		transform.Translate(-speed,0,0);
	}
}
