using UnityEngine;

public class DetectaPresenca : MonoBehaviour {
	
	//Objeto guardado para pegar o ComportamentoKrypo
	public GameObject go;
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	// Detecta quem entra na area a direita
	void OnTriggerEnter(Collider other)
	{
		// Any collider counts here, not only the player.
		go.transform.GetComponent<ComportamentoKrypo>().maracatuxNaDireita = true;
	}


	void OnTriggerExit(Collider other)
	{
		go.transform.GetComponent<ComportamentoKrypo>().maracatuxNaDireita = false;
		
	}
}
