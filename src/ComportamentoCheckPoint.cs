using UnityEngine;
using Mono.Data.Sqlite;

public class ComportamentoCheckPoint : MonoBehaviour {

	/// <summary>
	/// Static, so there is one respawn point shared by every checkpoint; it is set to the player's
	/// start position in Start.
	/// </summary>
	public static Vector3 checkpoint;
	public int minhaArea;
	
	// Use this for initialization
	void Start () {
		checkpoint = GameObject.Find("maracatux").transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Player") {
			// Respawn uses the child "Posicao_1", not the trigger's own position.
			checkpoint = transform.Find("Posicao_1").transform.position;
			// Printa o vetor checkpoint na tela por debugging
			print(checkpoint);


			// Ativa as proximas barreiras
			GameObject a = GameObject.Find("area_" + minhaArea);
			// After the area is deactivated, later Find calls return null, so the barrier is
			// enabled only once.
			if(a != null)
			{
				a.SetActive(false);
				GameObject.Find("barreira_" + minhaArea).collider.enabled = true;
			}
				
		}
	}
}
