using UnityEngine;

public class ComportamentoGerenciadorMestre : MonoBehaviour {
	
	/// <summary>
	/// Area flags, all starting false.
	/// </summary>
	private bool area1 = false;
	private bool area2 = false;
	private bool area3 = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
