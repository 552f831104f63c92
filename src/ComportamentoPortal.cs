using UnityEngine;

public class ComportamentoPortal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider hit){
		
		print (hit.collider.name);
		if(hit.collider.tag == "Player")
		{
			ContentValues values = new ContentValues();

			// quando o jogador for atualizar para uma nova fase, ele start com estes valores de attributos
			values.put("num_vidas", 3);
			values.put("num_peixes", 50);
			values.put("check_point_id", 1);
			
			Maracatux maracatux = new Maracatux();
			// id "1" eh pra atualizar o jogador que comeca o jogo eh o unico que ta no banco
			maracatux.update (values, "id = {0}", new string[] {Maracatux.DEFAULT_ID});
			maracatux.close();

			AutoFade.LoadLevel("quebra_cabeca", 1.0F, 1.0F, Color.white);
		}
	}
}
