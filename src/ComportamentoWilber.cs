/*
 * Loops the walking animation and destroys this object when a Player-tagged collider enters its
 * trigger.
 */
using UnityEngine;

public class ComportamentoWilber : MonoBehaviour {

	void Awake() {
		animation.wrapMode = WrapMode.Loop;			
		
	}
	
	void Start () {
		
	}
	
	void Update () {
		animation.CrossFade("walking", 0.3f, PlayMode.StopAll);
		
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player") {
			Destroy (this.gameObject);
		}
	}
}
