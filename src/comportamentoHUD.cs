/*
 * Keeps the on-screen score, lives and continues, writing each number as two digits into a text
 * mesh and its shadow. Lives and continues are static, so they outlive this component and are
 * shared by every instance. Each life is shown by one cafe object, which is hidden when that life
 * is lost. A hit with no lives left makes the player die and spends a continue, which refills
 * lives.
 */
using UnityEngine;

public class comportamentoHUD : MonoBehaviour {
	public TextMesh TMscore;
	public TextMesh TMscoreShadow;
	
	public TextMesh TMcontinue;
	public TextMesh TMcontinueShadow;

	private const int numMaxVidas = 3;
	private const int numMaxContinue = 3;
	public static int numVidas = numMaxVidas;
	public static int numContinue = numMaxContinue;

	public GameObject peixe;
	public GameObject[] cafe;
	public int score;
	public GameObject maracatux;
	public GameObject pena;
	public GameObject penaPoint;
	
	
	// Use this for initialization
	void Start () {

		TMcontinue.text = string.Format("{0:00}", numContinue);
		TMcontinueShadow.text = string.Format("{0:00}", numContinue);
		// Hides the icons of lives already lost: with numVidas 1, indices 1 and 2 are hidden.
		for(int i = numVidas; i < numMaxVidas; i++)
			cafe[i].renderer.enabled = false;
		
		iTween.MoveTo(pena.gameObject, iTween.Hash("position", penaPoint.transform.position, "time", 16f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void addScore(){
		score ++;
		
		TMscore.text = string.Format("{0:00}", score);
		TMscoreShadow.text = string.Format("{0:00}", score);

		
		iTween.ScaleFrom(TMscore.gameObject, iTween.Hash("scale", TMscore.gameObject.transform.localScale*1.3f, "time", 0.2f, "oncomplete", "voltar"));
		iTween.ScaleFrom(TMscoreShadow.gameObject, iTween.Hash("scale", TMscore.gameObject.transform.localScale*1.3f, "time", 0.2f, "oncomplete", "voltar"));
	}
	
	public void decrementaVida(){
		
		if (numVidas == 0)
		{
			GameObject maracatux = GameObject.FindWithTag("Player");
			maracatux.GetComponent("ComportamentoMaracatux").SendMessage("Morrer");
			
			decrementaContinue();
			
		}
		else{
			
		// Decrementing first makes the index point at the life just lost: from 3 lives, icon 2 is
		// hidden.
		numVidas--;
		cafe[numVidas].renderer.enabled = false;
		}
	}
	
	public void decrementaContinue(){
		numContinue--;
		numVidas = numMaxVidas;
		
		TMcontinue.text = string.Format("{0:00}", numContinue);
		TMcontinueShadow.text = string.Format("{0:00}", numContinue);
		
		for(int i=0; i < numMaxVidas; i++ )
			cafe[i].renderer.enabled = true;
		
	}

}
