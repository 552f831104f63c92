using UnityEngine;

public class ComportamentoCameraPrincipal : MonoBehaviour
{
	public Transform objeto;
	private float distancia;
	private float altura;

	/// <summary>
	/// Cached camera whose field of view AtualizaZoom animates.
	/// </summary>
	private Camera c;

	public float zoomInMax;
	public float zoomOutMax;

	private bool emZoom;
	private float tempoPartida;
	private float tempoRelativo;
	public float velocidadeZoom;

	private enum EstadoZoom {In, Out};
	private EstadoZoom estadoZoom;
	// Use this for initialization
	void Start()
	{
		
		emZoom = false;
		
		//Calcula a distancía entre a camera e o objeto que ela rastreia
		distancia = objeto.transform.position.z - transform.position.z;
		
		// The camera's starting height above the target becomes the height offset.
		altura = transform.position.y - objeto.transform.position.y;		
		
		//Armazena a camera
		c = Camera.mainCamera;
		
		//Inicializa o zoom
		c.fieldOfView = zoomInMax;
		// Starts in Out, so the first AtivaZoom switches to In, and AtualizaZoom then animates
		// toward zoomOutMax.
		estadoZoom = EstadoZoom.Out;
		
	}

	private void AtivaZoom()
	{
		// Zoom progress is measured from this moment; for example, with velocidadeZoom 2 the zoom
		// finishes after 0.5 seconds.
		tempoPartida = Time.time;
		emZoom = true;
		//Na iteração do estado do zoom, inverte o zoom
		if(estadoZoom == EstadoZoom.Out)
			estadoZoom = EstadoZoom.In;
		else
			estadoZoom = EstadoZoom.Out;
	}

	private void AtualizaZoom()
	{
		tempoRelativo = Time.time - tempoPartida;
		
		//Se esta em processo de alteração de zoom, atualiza
		if(emZoom)
		{		
			//Caso esteja em modo de zoomIn, chama a função de zoomOut
			if(estadoZoom == EstadoZoom.In)
			{
				// The state holds the last toggle, and the animation runs toward the opposite end
				// of the range.
				ZoomOut ();				
			}
			//Caso contrario, chama a função de zoomIn
			else
			{
				ZoomIn ();
			}
		}
	}

	private void ZoomIn()
	{
		//Interpola os valores de FOV, com base no tempo de execução do zoom e velocidade de execução
		c.fieldOfView = Mathf.Lerp(zoomOutMax, zoomInMax, tempoRelativo * velocidadeZoom);

		//Caso o valor do fov chegue ao desejado, desativa a mudança
		if(c.fieldOfView == zoomInMax)
		{
			// Lerp clamps t to 1, so the exact comparison becomes true once the zoom finishes.
			emZoom = false;
		}
	}

	private void ZoomOut()
	{
		//Interpola os valores de FOV, com base no tempo de execução do zoom e velocidade de execução
		c.fieldOfView = Mathf.Lerp(zoomInMax, zoomOutMax, tempoRelativo * velocidadeZoom);

		//Caso o valor do fov chegue ao desejado, desativa a mudança
		if(c.fieldOfView == zoomOutMax)
		{
			emZoom = false;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		if(Input.GetKeyDown("z"))
			AtivaZoom();
		AtualizaZoom();
	}
	
	// Late update is called once per frame after Update().
	//This is where we'll do the camera update,
	//so it's called after all the object updates
	void LateUpdate()
	{
		if(objeto != null)
		{
			// Follows the target using the offsets saved in Start; this runs in LateUpdate so the
			// target has already moved this frame.
			Vector3 novaPosicao =  new Vector3(objeto.position.x, objeto.position.y + altura, objeto.position.z - distancia);
			transform.position = novaPosicao;
		}
	}
}
