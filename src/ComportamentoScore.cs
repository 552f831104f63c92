using UnityEngine;

public class ComportamentoScore : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Target of the HUD's iTween oncomplete; restores unit scale after the score pop.
	/// </summary>
	void voltar()
	{
		if (transform.localScale != Vector3.one)
			transform.localScale = Vector3.one;
	}
	
	
}
