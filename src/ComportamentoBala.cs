using UnityEngine;

public class ComportamentoBala : MonoBehaviour {

	public float velocidadeBala;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Mover a bala
		transform.position += transform.TransformDirection(Vector3.forward * velocidadeBala * Time.deltaTime);

	}


	void OnTriggerEnter(Collider col)
	{	

		// Damages the player and then, because the player is not tagged "area", the bullet is also
		// destroyed.
		if(col.gameObject.tag == "Player")
			col.gameObject.SendMessage("tomarDano");

		// Se não colidir com nada que tenha a tag areas (como os sensores/gatilhos)
		if(col.gameObject.tag != "area")

			Destroy(this.gameObject);	
	}

	void OnTriggerExit(Collider col)
	{
		// Bullets pass through trigger areas and are destroyed only when they leave one.
		if(col.gameObject.tag == "area")
			// Destruir a bala
			Destroy(this.gameObject);	
	}

}
