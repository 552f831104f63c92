/*
 * Runs a 3x3 sliding puzzle in which vPos records which piece sits in each cell and 0 marks the
 * blank. OnGUI turns arrow keys into moves in vPos, tells the moved piece to animate, and then
 * checks vPos against vSol. Input stays locked from a move until the piece calls LiberarInput.
 * Start shuffles vPos into a solvable order and places the pieces to match.
 */
using UnityEngine;

public class GerenciaMovimentos : MonoBehaviour {
	
	public bool pecaEmMovimento;
	
	public GameObject pecaAtiva;
	public MovePeca.Direcao dir;
	
	private bool gameOver;
	
	public int i, j;
	
	public int indiceLinha, indiceColuna;
	public int indice;
	
	public GameObject[] pecas = new GameObject[10];
	
	/// <summary>
	/// Offset for each cell index 0..8, read row by row: x is -2, 0, 2 by column and z is 0, -2, -4
	/// by row.
	/// </summary>
	Vector3[] posicoesRelativas = {new Vector3 (-2.0f, 0.0f, 0.0f), new Vector3 (0.0f, 0.0f, 0.0f), new Vector3 (2.0f, 0.0f, 0.0f),
								 new Vector3 (-2.0f, 0.0f, -2f), new Vector3 (0.0f, 0.0f, -2f), new Vector3 (2.0f, 0.0f, -2f),
								 new Vector3 (-2.0f, 0.0f, -4f), new Vector3 (0.0f, 0.0f, -4f), new Vector3 (2.0f, 0.0f, -4f)};
	
	/// <summary>
	/// Maps each cell index to a piece number, row by row; vSol is the layout that ends the game.
	/// </summary>
	int[] vPos = {1, 2, 3, 4, 5, 6, 0, 8, 9};
	int [] vSol = {1,2,3,4,5,6,0,8,9};
	public int getIndex(int p){
		for(int a = 0; a<9;a++){
			if(p == vPos[a]){
				return a;
			}
		}
		return -1;
	}
	
	bool arraysIguais(int []a, int [] b) {
        for(int i = 0; i < 9; i++)
            if (a[i] != b[i])
                return false;
        return true;
    }
	
	void verificaGameOver(){
		if(arraysIguais(vSol,vPos)) {
            gameOver = true;
            print ("conseguiu");
			
			GameObject.Find("tempo").SendMessage("paraTempo");
			
			Maracatux maracatux = new Maracatux();
			maracatux.findById(int.Parse(Maracatux.DEFAULT_ID));
			maracatux.close();
			
            AutoFade.LoadLevel("praia", 1f, 1f, Color.white);
		} else {
            print("ainda nao");
		}
	}
	
	void posicionaPecas(){
		for(i=1;i<10; i++){
			int pos = getIndex(i);
			if(pecas[i] != null && pos != -1){
				pecas[i].transform.position = pecas[i].transform.TransformPoint(posicoesRelativas[pos]);
			}
		}
		
	}
	
	void printVPos(){
		for (i = 0;i < 7;i++){
			if(i % 3 == 0 || i == 0){
				print(vPos[i] + " " + vPos[i+1] + " " + vPos[i+2]);
			}
		}
		if(pecaAtiva != null){
			print(pecaAtiva.name + "->" + dir);	
		}else{
			print(pecaAtiva+ "->" + dir);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void Start(){
		pecas[1] = GameObject.Find("p1");
		pecas[2] = GameObject.Find("p2");
		pecas[3] = GameObject.Find("p3");
		pecas[4] = GameObject.Find("p4");
		pecas[5] = GameObject.Find("p5");
		pecas[6] = GameObject.Find("p6");
		pecas[8] = GameObject.Find("p8");
		pecas[9] = GameObject.Find("p9");
		
		randomArray();
		printVPos();
		posicionaPecas();
	}
	
	public void LiberarInput(){
		pecaEmMovimento = false;
	}
	
	void OnGUI () {
		Event e = Event.current;
		
		if (e.type == EventType.KeyDown 
			&& (!pecaEmMovimento) 
			&& !gameOver){
			
			pecaAtiva = null;
			dir=MovePeca.Direcao.Idle;
			
			// Finds the blank's cell; each arrow moves the piece next to the blank into it.
			for(i = 0; i < 9; i++){
				if(vPos[i] == 0){
					indice = i;
					break;
				}
			}
			
			if (e.isKey && e.keyCode == KeyCode.UpArrow) { 
				// Up pulls the piece from the cell below the blank: with the blank at 4, the piece
				// at 7 moves to 4 and cell 7 becomes blank.
				if(indice+3 < 9){
					int tmp = vPos[indice+3];
					vPos[indice+3] = 0;
					vPos[indice] = tmp;
					
					pecaAtiva = pecas[tmp];
					dir=MovePeca.Direcao.Up;
				}
			}else if (e.isKey && e.keyCode == KeyCode.DownArrow) { 
				if(indice-3 >= 0){
					int tmp = vPos[indice-3];
					vPos[indice-3] = 0;
					vPos[indice] = tmp;
					
					pecaAtiva = pecas[tmp];
					dir=MovePeca.Direcao.Down;
				}
			} else if (e.isKey && e.keyCode == KeyCode.LeftArrow) { 
				// Left needs the blank off the right column: indice 2, 5 or 8 gives (indice+1) % 3
				// == 0, so no move is made.
				if((indice+1) % 3 != 0){
					int tmp = vPos[indice+1];
					vPos[indice+1] = 0;
					vPos[indice] = tmp;
					
					pecaAtiva = pecas[tmp];
					dir=MovePeca.Direcao.Left;
				}	
			} else if (e.isKey && e.keyCode == KeyCode.RightArrow) { 
				if(indice % 3 != 0){
					int tmp = vPos[indice-1];
					vPos[indice-1] = 0;
					vPos[indice] = tmp;
					
					pecaAtiva = pecas[tmp];
					dir=MovePeca.Direcao.Right;
				}
			}
			
			if(pecaAtiva != null){
				switch(dir){
					case MovePeca.Direcao.Up:
						pecaAtiva.SendMessage("goUp",pecaAtiva.transform);
						break;
					case MovePeca.Direcao.Down:
						pecaAtiva.SendMessage("goDown",pecaAtiva.transform);
						break;
					case MovePeca.Direcao.Left:
						pecaAtiva.SendMessage("goLeft",pecaAtiva.transform);
						break;
					case MovePeca.Direcao.Right:
						pecaAtiva.SendMessage("goRight",pecaAtiva.transform);
						break;	
				}
				
				// Blocks further keys until MovePeca sends LiberarInput when the piece reaches its
				// target.
				pecaEmMovimento = true;
			}
			
			printVPos();
			verificaGameOver();
		}
	}
	
	void randomArray(){
		vPos = new int[]{1, 2, 3, 4, 5, 6, 8, 9, 0};
		int primeiroIndice = 0;
		int ultimoIndice = vPos.Length-2;
		// Makes fifty random swaps among cells 0..6; Random.Range(int, int) excludes its upper
		// bound, so cells 7 and 8 (the blank) stay put.
		for(int iteracao = 49; iteracao >= 0; iteracao--){
			int indice1 = Random.Range(primeiroIndice, ultimoIndice);
			int indice2 = Random.Range(primeiroIndice, ultimoIndice);
			
			if(indice1 == indice2){
				// On a collision, indice2 is redrawn from indice1 upward: indice1 = 4 gives
				// Random.Range(0, 3) + 4, which is 4, 5 or 6.
				if(indice1 < (ultimoIndice << 1)){
					indice2 = Random.Range(primeiroIndice,ultimoIndice-indice1) + indice1;
				}else{
					indice2 = Random.Range(primeiroIndice,indice1);
				}
			}
			
			swap(indice1, indice2);
		}
		
		// Swapping two non-blank pieces changes the inversion count by an odd number, which turns
		// an unsolvable order into a solvable one.
		if(!permutacaoValida()){
			if(vPos[0] != 0 && vPos[1] != 0){
				swap(0,1);
			}else{
				swap(2,3);
			}
		}
	}
	
	void swap(int valor1, int valor2){
		if(valor1 >= 0){
			int temp = vPos[valor1];
			vPos[valor1] = vPos[valor2];
			vPos[valor2] = temp;
		}
	}
	
	bool permutacaoValida(){
		int tamanho = vPos.Length;
		int tamLado = (int)Mathf.Sqrt(tamanho);
		int inversoes = 0;
		
		// Counts pairs of pieces that are out of order, skipping the blank. On a board with an odd
		// side, like this one, the order is solvable only when the count is even; for example,
		// 2,1,3,4,5,6,8,9,0 has one inversion and fails.
		for(int indiceMainFor = 0; indiceMainFor < tamanho;indiceMainFor++){
			int valor = vPos[indiceMainFor];
			if(valor != 0){
				for(int indiceCont = indiceMainFor+1; indiceCont < tamanho;indiceCont++){
					int valor2 = vPos[indiceCont];
					if(valor2 != 0 && valor2 < valor){
						inversoes++;
					}
				}
			}else{
				if ( (tamLado & 1) == 0 ){
	            	inversoes += 1 + indiceMainFor / tamLado;
				}
			}
			
		}
		
		if((inversoes & 1) == 1){
        	return false;
		}
		
		return true;
	}
}
