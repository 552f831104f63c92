using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class ComportamentoMaracatux : MonoBehaviour {
	// tempo que o estado godMode fica ativo
	private const float tempoGodMode = 2.0f;
	// tempo que o personagem toma dano
	private const float tempoTakingDamage = 0.5f;
	//tempo parado
	private float tempoParado;
	//tempo máximo que o peixe pode ficar parado
	private float maxTempoParado = 3.0f;
	//velocidade de rotacao do personagem
	public float velocidadeRotacao;
	//velocidade de pulo do personagem
	public float velocidadePulo;
	//qual a gravidade que o personagem esta sofrendo
	public float gravidade;
	//qual a velocidade que o personagem esta andando
	public float velocidadeMovimento;
	//qual a força que o estilingue deveria empurrar os objetos
	public float forcaEmpurrar = 4.0f;
	//atraso para o personagem pular apois uma acao de pulo
	public float atrasoPadraoPulo;
	/// <summary>
	/// Counts down from atrasoPadraoPulo during pre_jump before upward velocity is applied.
	/// </summary>
	private float atrasoPulo;

	//vetor que informa a direcao que o personagem esta se movendo
	Vector3 direcaoMovimento;
	
	float giro;
	
	private enum Estado{die, walk, idle, spin, run, sprint, jump, pre_jump, step_left, step_right, turn_left, turn_right, idle_look_around, taking_damage};
	Estado estadoAtual;
	
	int numPeixes = 0;	

	float temp;

	public GameObject HUD;

	// variavel que guarda se esta levando dano ou nao
	private bool godMode;
	// momento em que o godMode inicia, para tratar o efeito na tela
	private float momentoGodMode;


	void Awake() {
		animation.wrapMode = WrapMode.Loop;			
		// die e pulo soh tocam 1 vez
		animation["die"].wrapMode = WrapMode.Once;
		animation["jump"].wrapMode = WrapMode.Once;
		// girar tambem
		animation["spin"].wrapMode = WrapMode.Once;
		animation["idle_look_around"].wrapMode = WrapMode.Once;
		
		// Base movement animations share layer 1, and sprint is put above them on layer 4.
		animation["idle_stand"].layer=1;
		animation["jump"].layer=1;
		animation["walk"].layer=1;
		animation["run"].layer=1;
		
		animation["sprint"].layer=4;
			
			
		// These speeds are set once in Awake, so the sign comes from the Vertical input at that
		// moment; with no input, Mathf.Sign(0) is 1, giving forward playback.
		animation["walk"].speed=Mathf.Sign(Input.GetAxis("Vertical")) * 1.0f;
		animation["run"].speed=Mathf.Sign(Input.GetAxis("Vertical")) * 1.4f;
		animation["sprint"].speed=Mathf.Sign(Input.GetAxis("Vertical")) * 1.6f;
		animation["jump"].speed=Mathf.Sign(Input.GetAxis("Vertical")) * 1.6f;
		animation["spin"].speed=Mathf.Sign(Input.GetAxis("Vertical")) * 4.0f;

		// tomar dano soh tem animacao para frente
		animation["take_damage"].speed=Mathf.Sign(Input.GetAxis("Vertical")) * 0.5f;


	}

	void Start () {
		atrasoPulo = atrasoPadraoPulo;
		estadoAtual = Estado.idle;
		
	}
	
	void Update () {
		
		// Cleared each frame, so the Rotate call below never adds turning.
		giro = 0.0f;

		if(estadoAtual != Estado.die)
			ControleDeGiro();

		CharacterController charController = GetComponent<CharacterController>();
		
		//se esta levando dano, a personagem fica parada
		if(estadoAtual == Estado.taking_damage){

			// Horizontal and vertical motion stop while hurt, and gravity still accumulates from
			// zero.
			direcaoMovimento = Vector3.zero;

		}
		else if (charController.isGrounded && estadoAtual != Estado.die)
		{
						
			if(estadoAtual == Estado.spin)
				estadoAtual = Estado.idle;
			
			if(Input.GetAxis("Horizontal") != 0){
				// Only the magnitude is used; the direction comes from the rotation set in
				// ControleDeGiro, because movement is always along the local forward axis.
				direcaoMovimento = new Vector3(0, 0, Mathf.Abs(Input.GetAxis("Horizontal")));	
			}else if(Input.GetAxis("Vertical") != 0)
			{
				direcaoMovimento = new Vector3(0, 0, Mathf.Abs(Input.GetAxis("Vertical")));	
			}else{
				direcaoMovimento = Vector3.zero;
			}
			
			//Rotaciona o vetor de direçao, desde que ele nao seja nulo
			if (direcaoMovimento != Vector3.zero)
			{
				direcaoMovimento = transform.TransformDirection(direcaoMovimento);
				direcaoMovimento *= velocidadeMovimento;			
			}
			
			
			if(Input.GetKey(KeyCode.LeftAlt))
			{
				// The jump takes effect after a delay in VerificaPulo, and pre_jump stops the
				// other moves from changing the animation meanwhile.
				estadoAtual = Estado.pre_jump;
				animation.Rewind("jump");
				animation.CrossFade("jump", 0.1f, PlayMode.StopAll);
			} 
			else if (Input.GetAxis("Vertical")!=0 || Input.GetAxis("Horizontal")!=0)
			{
				if(Input.GetKey(KeyCode.Alpha3))
				{
					if(estadoAtual != Estado.pre_jump)
					{
						animation.CrossFade("spin", 0.0f, PlayMode.StopAll);
						estadoAtual = Estado.spin;
					}

					
				}
				else if(Input.GetKey(KeyCode.Alpha2))
				{
					if(estadoAtual != Estado.pre_jump)
					{
						animation.CrossFade("walk", 0.1f, PlayMode.StopAll);
						estadoAtual = Estado.walk;
					}
					
					// Walking gives 0.2 of the base speed and sprinting 1.5 of it; for example, a
					// speed of 10 becomes 2 or 15.
					direcaoMovimento *= 0.2f;
				}
				
				else if(Input.GetKey(KeyCode.Alpha1))
				{
					if(estadoAtual != Estado.pre_jump)
					{
						animation.CrossFade("sprint", 0.5f, PlayMode.StopAll);
						estadoAtual = Estado.sprint;	
					}
					
					direcaoMovimento*=1.5f;
				} 
				
				else if(estadoAtual != Estado.pre_jump)
				{
					animation.CrossFade("run", 1.0f, PlayMode.StopAll);
					estadoAtual = Estado.run;
				}
			}
			
			if(estadoAtual != Estado.pre_jump && Input.GetAxis("Horizontal")==0 && Input.GetAxis("Vertical")==0){
				// se apertar 3, muda o estado para spin
				if(Input.GetKey(KeyCode.Alpha3)){
					estadoAtual = Estado.spin;
					animation.CrossFade("spin", 0.0f, PlayMode.StopAll);
				}
				//quando estado idle nao eh idle_look_around
				else if(estadoAtual != Estado.idle_look_around)
				{
					
					if(estadoAtual != Estado.idle){
						// The idle timer restarts only when entering idle, so standing still keeps
						// counting toward idle_look_around.
						tempoParado = 0.0f;
					}
					estadoAtual = Estado.idle;
					animation.CrossFade("idle_stand", 0.3f, PlayMode.StopAll);

				}
			}
		} 
		// must be in the air
		//quando o personagem nao esta morto
		else if(estadoAtual != Estado.die){
			// Keeps the vertical speed, because the new direction vector below would otherwise
			// lose the jump and fall velocity.
			temp = direcaoMovimento.y;
			
			if(Input.GetAxis("Horizontal") != 0){
				direcaoMovimento = new Vector3(0, 0, Mathf.Abs(Input.GetAxis("Horizontal")));
				}else if(Input.GetAxis("Vertical") != 0)
				{
					direcaoMovimento = new Vector3(0, 0, Mathf.Abs(Input.GetAxis("Vertical")));	
				}

			
			if(Input.GetAxis("Vertical")!=0 || Input.GetAxis("Horizontal")!=0)
			{
				
				// rotaciona o vetor de direcao de movimento
				direcaoMovimento = transform.TransformDirection(direcaoMovimento);
				// aplica a velocidade no vetor de direcao de movimento
				direcaoMovimento *= velocidadeMovimento;
				
				// se apertar 3 ou se isso nao estiver acontecendo desde o comeco do pulo
				if(Input.GetKey(KeyCode.Alpha3) && estadoAtual != Estado.spin)
				{
					animation.CrossFade("spin", 0.0f, PlayMode.StopAll);
					estadoAtual = Estado.spin;
				}

				
				
				else if(Input.GetKey(KeyCode.Alpha2))
				{
					
					direcaoMovimento *= 0.2f;
				}
				else if(Input.GetKey(KeyCode.Alpha1))
				{
					direcaoMovimento*=1.5f;
				}

				// guarda os valores da direcao que vinham dai antes de fazer o pulo
				direcaoMovimento.y = temp;
			}			
		}

		transform.Rotate(0, giro, 0);

		VerificaPulo();

		verificaParado();		
		
		// Aplica a gravidade
		direcaoMovimento.y -= gravidade * Time.deltaTime;

		if(estadoAtual != Estado.die)
			charController.Move(direcaoMovimento * Time.deltaTime);

		if(godMode){

			//passado o tempo de dano, a personagem volta ao estado idle
			if(Time.time - momentoGodMode > tempoTakingDamage && estadoAtual != Estado.die){
				estadoAtual = Estado.idle;
				
			}

			if(Time.time - momentoGodMode < tempoGodMode){
				// While the tag is Untagged, hazards that check for the "Player" tag ignore the
				// hero.
				this.tag = "Untagged";
			}
			else{
				this.tag = "Player";
				godMode = false;
			}
		}
		
	}

	void verificaParado()
	{
		if(estadoAtual == Estado.idle && tempoParado > maxTempoParado)
		{
			animation.CrossFade("idle_look_around", 0.1f, PlayMode.StopAll);
			estadoAtual = Estado.idle_look_around;
		}
		if(estadoAtual == Estado.idle_look_around && !animation.IsPlaying("idle_look_around") )
		{
			estadoAtual = Estado.idle;
			tempoParado = 0.0f;
		}
		
		tempoParado += Time.deltaTime;
	}
	
	void VerificaPulo()
	{
		if(estadoAtual == Estado.pre_jump)
		{
			if(atrasoPulo < 0)
			{
				atrasoPulo = atrasoPadraoPulo;
				estadoAtual = Estado.jump;
				direcaoMovimento.y = velocidadePulo;
			}
			else
				atrasoPulo -= Time.deltaTime;
			
		}
	}

	void OnControllerColliderHit(ControllerColliderHit hit) 
	{
		if( estadoAtual != Estado.die && hit.collider.tag == "morte"){
			tomarDano();
		}

		//se colidir com barril no giro, ele quebra

		else if(hit.collider.tag == "barril" && estadoAtual == Estado.spin)
		{
			// Sends Quebrar before destroying the barrel so the break sound plays.
			hit.gameObject.GetComponent("ComportamentoBarril").SendMessage("Quebrar");
			Destroy(hit.gameObject);					
			
		}

		else
		{
			// Other hits push non-kinematic rigidbodies horizontally, ten times harder while
			// spinning.
			Rigidbody body = hit.collider.attachedRigidbody;

			// Nao empurra os robos kinematicos
			if (body == null || body.isKinematic)
				return;
			
			//Empurra os objetos
			Vector3 empurrarDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);

			if(estadoAtual != Estado.spin)
			{
				body.velocity = empurrarDir * forcaEmpurrar;
			}

			else{
				body.velocity = empurrarDir * forcaEmpurrar * 10;
			}
		}
	}
	
	public void ControleDeGiro() {
	
		//Para mover, coloca o vetor do movimento como a direcao de movimento
		if (Input.GetKey("up")||
		    Input.GetKey("down")||
		    Input.GetKey("left")||
		    	    Input.GetKey("right"))
		{
			
			Vector3 vetorMovimento = new Vector3(Input.GetAxis("Horizontal"), 0.0f, Input.GetAxis("Vertical"));
			
			// LookRotation of a zero vector logs a warning; the key check here limits rotation to
			// frames where an arrow key is held.
			Quaternion novaDirecao =  Quaternion.LookRotation(vetorMovimento);
			
			// Turns 30% of the way toward the input direction each frame, so turning speed depends
			// on frame rate.
			transform.rotation = Quaternion.Slerp(transform.rotation, novaDirecao, 0.3f);
			
		}	
	}
	
	//death
	public void Morrer(){
		//muda a personagem para o estado de morte
		estadoAtual = Estado.die;
		animation.CrossFade("die", 0.7f, PlayMode.StopAll);
		godMode = false;
		audio.Play();
		Debug.Log("morreu");
	}
	
	//toma dano e ativa o godMode
	public void tomarDano(){
		// Invulnerability and death both block any further damage.
		if(!godMode && estadoAtual != Estado.die){
			estadoAtual = Estado.taking_damage;
			animation.CrossFade("take_damage", 0.7f, PlayMode.StopAll);
			godMode = true;
			momentoGodMode = Time.time;
			audio.Play();

			// Each accepted hit removes exactly one life on the HUD.
			HUD.SendMessage("decrementaVida");
		}
		
	}
	
	//incrementar peixe score
	public void IncrementarPeixe(){
		
		comportamentoHUD HUDtexto = (comportamentoHUD) HUD.GetComponent("comportamentoHUD");
		
		HUDtexto.addScore();
		
	}
	
	//va para o ultimo checkpoint
	public void IrParaCheckpoint()
	{

		// Moves to the static checkpoint over 0.8 seconds.
		iTween.MoveTo(this.gameObject, ComportamentoCheckPoint.checkpoint, 0.8f);

		estadoAtual = Estado.idle;
		
	}
}
