using UnityEngine;

public class ComportamentoPonto : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnDrawGizmos()
	{
		// Draws the start point icon in the editor only.
		Gizmos.DrawIcon(transform.position,"pontoInicial.png",true);
	}
}
