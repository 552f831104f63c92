/*
 * Drives an enemy that patrols between pInicial and pFinal and attacks while maracatuxNaDireita is
 * set. While alive, it damages a Player-tagged object that touches it. Once morto is set, it stops
 * moving, clears its tag and plays its death animation.
 */
using UnityEngine;

public class ComportamentoKrypo : MonoBehaviour {


	public GameObject pFinal;
	public GameObject pInicial;
	public bool morto;
	//variavel que indica se o maracatux esta na direita dos Krypo
	public bool maracatuxNaDireita;
	
	
	void Awake() {
		animation.wrapMode = WrapMode.Loop;			            
		
		animation["die"].speed = 1.0f;
		animation["attack"].speed = 2f;

		
	}
	
	void Start () {
		
	}
	
	void Update () {
		if(!morto){
			if(maracatuxNaDireita){
				animation.CrossFade("attack",0.3f, PlayMode.StopAll);
			}else{
				animation.CrossFade("walk_side", 0.3f, PlayMode.StopAll);
			}
			// A new tween starts only when the enemy stands on an end point, so it must begin at
			// pInicial or pFinal. The walk_side speed is negated so the walk plays backwards on
			// the return leg.
			if (this.transform.position == pFinal.transform.position)
			{
				animation["walk_side"].speed = -1;
				iTween.MoveTo(this.gameObject, iTween.Hash("position", pInicial.transform.position, "time", 
				                                           3.0f, "easetype", iTween.EaseType.linear));
			}
			else if (this.transform.position == pInicial.transform.position)
			{
				animation["walk_side"].speed = 1;
				iTween.MoveTo(this.gameObject, iTween.Hash("position", pFinal.transform.position, "time", 
				                                           3.0f, "easetype", iTween.EaseType.linear));
			}
		}else{
			this.tag = "Untagged";
			print(this.tag);
			animation.Play("die");
			// Stopping the tween freezes the enemy where it was killed.
			iTween.Stop(this.gameObject);
		}
	}
	
	 //Coliso com os inimigos
	 void OnTriggerEnter(Collider col)
	 {
	 	//nao morto
	 	if(!morto){
		 	if(col.gameObject.tag == "Player"){
		  		col.gameObject.SendMessage("tomarDano");
	 		}
	 	}
	 }

	 //Som da morte
	 void somDor(){
			this.audio.Play();
	 }

	 //death
	 void morrer(){
	 	Destroy(this.gameObject);
	 }


}
