using UnityEngine;

public class ComportamentoCP : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnDrawGizmos()
	{
		// Draws the checkpoint flag icon in the editor only.
		Gizmos.DrawIcon(transform.position,"flag.png",true);
	}
}
