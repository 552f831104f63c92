/*
 * Shoots a bullet from origem every taxaDeTiro seconds while setAtirar(true) is in force, and
 * waits atraso_fixo seconds after each activation before the first shot.
 */
using UnityEngine;

public class ComportamentoCanhao : MonoBehaviour {
	public Transform bala;
	public Transform origem;
	public float taxaDeTiro = 1.0f;
	private float proximoTiro;
	private bool atirar = false;
	private float atraso_primeiro_tiro;
	public float atraso_fixo;


	// Use this for initialization
	void Awake () {

		animation.wrapMode = WrapMode.Once;
		animation["tiro"].speed = 2;


		atraso_primeiro_tiro = atraso_primeiro_tiro + Time.time + atraso_fixo;
	}

	void Start () {

	}
	
	void Update () { 
		
		print("\natraso_primeiro_tiro: " + atraso_primeiro_tiro);
		print("time: " + Time.time);
		print("proximoTiro: " + proximoTiro);

		if(atirar)
		{
			// While inactive, the else branch keeps pushing atraso_primeiro_tiro to now plus
			// atraso_fixo. With atraso_fixo 1.5 and activation at t=10, the first shot comes just
			// after 11.5.
			if(Time.time > atraso_primeiro_tiro && Time.time > proximoTiro)
			{
				proximoTiro = Time.time + taxaDeTiro;
				
				animation.CrossFade("tiro",0.3f,PlayMode.StopAll);

				Instantiate(bala, origem.transform.position, transform.rotation);

				audio.Play();
			}
		}

		else 
			atraso_primeiro_tiro = (Time.time + atraso_fixo);
	}


	void setAtirar(bool atirar)
	{
		this.atirar = atirar;
	}
}
