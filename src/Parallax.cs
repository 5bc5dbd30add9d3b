using UnityEngine;
using System.Collections;

public class Parallax : MonoBehaviour {
	
	public GameObject[] clouds; //Nuvens
	
	public Transform cloudPosition; //Posição das nuvens
	
	void Start () {
		//Inicializa as corrotinas
		StartCoroutine(CloudsInstantiate());
	}
	
	//Nuvens surgem a cada 2 segundos em uma altura aleatória entre 0.5f e 4f
	IEnumerator CloudsInstantiate(){
		// The loop runs until the object is destroyed, and clouds needs at least two entries
		// because the integer Random.Range(0,2) returns 0 or 1.
		while(true){
			//2 segundos
			yield return new WaitForSeconds(2f);
			
			//Posição da nuvem com a altura aleatória
			Vector3 position = new Vector3( cloudPosition.position.x ,
												Random.Range(0.5f,4),0 );
			
			//Gera uma das duas nuvens
			Instantiate(clouds[Random.Range(0,2)],position,
												Quaternion.identity);
		}
	}
}
