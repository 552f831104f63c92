using UnityEngine;

public class ContadorTempo : MonoBehaviour {
	
	float timeElapsed; //tempo decorrido no momento em segundos
	int totalSegundos; //tempo decorrido no momento em segundos inteiros
	int segundos; //segundos atuais
	int minutos; //minutos atuais
	
	//flag para a contagem de tempo
	bool contaTempo = true;
	
	void paraTempo() {
		contaTempo = false;
		guiText.text = guiText.text + " VENCEU!!!";
	}
	
	void zera() {
		timeElapsed = 0;
		totalSegundos = 0;
		segundos = 0;
		minutos = 0;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	//funcao que atualiza o tempo
	void AtualizaTempo() {
		// Adiciona o tempo dos frames
		timeElapsed += Time.deltaTime;
		
		
		// Arredonda o tempo e guarda
		totalSegundos = Mathf.RoundToInt(timeElapsed);
		
		//se ja passou um minuto, calcula os minutos (acima de 60 segundos eh minuto)
		if(totalSegundos >= 60) {
			// For example, 125 seconds gives 2 minutes and 5 seconds.
			minutos = totalSegundos / 60 ;
		}
		
		//se zerou, depois de 60 minutos
		if(minutos == 60) {
			// The clock wraps to zero after 60 minutes.
			zera();
		}
		
		//resto da divisao dos segundos por 60
		segundos = totalSegundos % 60;
		//coloca os segundos e minutos na variavel guiText que mostra o tempo
		//se o tempo estiver abaixo de 10 segundos eh acrescentado um 0 so na string
		if(segundos < 10 && minutos < 10) {
			// Pads each part to two digits, giving for example "Tempo: 02:05".
			guiText.text = "Tempo: 0" + minutos + ":0"+ segundos;
		}
		else if(segundos < 10) {
			guiText.text = "Tempo: " + minutos + ":0"+ segundos;
		}
		else if(minutos < 10) {
			guiText.text = "Tempo: 0" +minutos + ":" + segundos;
		}
		else {
			guiText.text = "Tempo: " + minutos + ":" + segundos;
		}
		
	}
	
	void Update () {
		//se ta rolando o contador
		if(contaTempo)
			AtualizaTempo();
	}
}
