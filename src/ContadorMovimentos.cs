using UnityEngine;

public class ContadorMovimentos : MonoBehaviour {
	private int contador;
	
		public void incrementa() {
		contador ++;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Redrawn every frame with the current count.
		guiText.text = "Movimentos: " + contador;
	}
}
