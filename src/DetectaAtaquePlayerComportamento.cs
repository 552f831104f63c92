using UnityEngine;

public class DetectaAtaquePlayerComportamento : MonoBehaviour {

		
	//Objeto guardado para pegar o ComportamentoKrypo
	public GameObject go;

	void Start () {
		
	}
	
	void Update () {
		
	}
	
	// para detectar o ataque nos krypo.
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag == "Player")
		{

			// A player touch in this trigger marks the linked enemy as dead.
			go.transform.GetComponent<ComportamentoKrypo>().morto = true;


		}
	}
}
