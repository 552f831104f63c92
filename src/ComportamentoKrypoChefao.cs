/*
 * Sets looping and clip speeds for the boss, then plays attack_hummer_double from Start.
 */
using UnityEngine;

public class ComportamentoKrypoChefao : MonoBehaviour {
	
	void Awake() {
		animation.wrapMode = WrapMode.Loop;			
		
		animation["die"].speed = 1.0f;
		animation["attack"].speed = 2f;
		
		
	}
	
	void Start () {
		animation.Play("attack_hummer_double");
	}
	
	void Update () {
	}
}
