using UnityEngine;

public class ComportamentoPeixe : MonoBehaviour {
	
	public int speed = 100;
	public AudioClip clip;

	GameObject referencia;
	
	// Use this for initialization
	void Start () {
		// gameobject por referencia, pois eh por ele que chama a funcao dentro do if, id do gameobject eh global
		this.referencia = GameObject.Find("peixeScore");
	}
	
	// Update is called once per frame
	void Update () {
		// Spins at speed degrees per second around the y axis.
		transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0));
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
			// Chamo a funcao
			col.gameObject.GetComponent("ComportamentoMaracatux").SendMessage("IncrementarPeixe");

			//Toca o som de pegar um peixe...
			
			Vector3 vetor = this.gameObject.transform.position;
			
			// PlayClipAtPoint keeps the sound playing after the fish is destroyed.
			AudioSource.PlayClipAtPoint(clip, vetor, 5);

			Destroy(this.gameObject);
		}
	}

	void destruir(){
		Destroy(this.gameObject);
	}

	void voltar(){
		if(this.transform.localScale != Vector3.one)
		{
			this.transform.localScale = Vector3.one;
		}
	}
}
