/*
 * Plays a breaking sound at the barrel's position when the player's spin sends it Quebrar.
 */
using UnityEngine;

public class ComportamentoBarril : MonoBehaviour 
{
	public AudioClip clip;
		
	void Start () 
	{}
	
	void Update () 
	{}

	private void Quebrar()
	{
		Vector3 vetor = this.gameObject.transform.position;

		AudioSource.PlayClipAtPoint(clip, vetor, 5);
		Debug.Log("quebrou");		
	}
}
