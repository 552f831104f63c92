/*
 * Turns a group of cannons on while a Player-tagged object is inside this trigger and off when it
 * leaves. It does this by sending setAtirar to every object tagged "area_" followed by minhaArea.
 */
using UnityEngine;
using Mono.Data.Sqlite;


public class ComportamentoAtivarArea : MonoBehaviour {

	public int minhaArea;
	private GameObject[] canhoes;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{

			// The tag lookup runs once, on the first player contact, and the array is reused after
			// that, so objects given the tag later are not reached.
			if(canhoes == null)
			{
				canhoes = GameObject.FindGameObjectsWithTag("area_" + minhaArea);
			}
			
			foreach(GameObject c in canhoes)
			{
				c.SendMessage("setAtirar", true); 
			}
		}
		
	}



	void OnTriggerExit(Collider col)
	{

		if (col.gameObject.tag == "Player")
		{
			
			if(canhoes == null)
			{
				canhoes = GameObject.FindGameObjectsWithTag("area_" + minhaArea);
			}
			
			foreach(GameObject c in canhoes)
			{
				c.SendMessage("setAtirar", false); 
			}
		}
		


	}
}
