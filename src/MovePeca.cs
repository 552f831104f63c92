/*
 * Animates one puzzle piece: a go call from the move manager stores a direction in tX or tZ and a
 * target coordinate one collider size away, counts the move and plays the piece's sound. Update
 * then slides the piece each frame until it reaches the target, snaps it there and sends
 * LiberarInput back.
 */
using UnityEngine;

public class MovePeca : MonoBehaviour {

    public enum Direcao
    {
        Idle = 0,
        Up = 1,
        Down = 2,
        Left = 3,
        Right = 4
    }

    /// <summary>
    /// Speed in units per second along the moving axis.
    /// </summary>
    private float velocidade = 7;
    public int tX;
    public int tZ;
    public bool emMovimento;
    public float xL;
    public float zL;
	
	private GameObject gm;
	private GameObject movimentosGUIText;
	
	void Start(){
		gm = GameObject.Find("GerenciadorMovimentos");
		movimentosGUIText = GameObject.Find("movimentos");
    }

    public void goLeft(Transform t)
    {
        tX = -1;
        // For example, at x = 0 with a collider 2 units wide, the target xL is -2.
        xL = t.position.x - t.collider.bounds.size.x;
		
		movimentosGUIText.SendMessage("incrementa");
        audio.Play();
    }

    public void goRight(Transform t)
    {
        tX = 1;
        xL = t.position.x + t.collider.bounds.size.x;
		
		movimentosGUIText.SendMessage("incrementa");
        audio.Play();
    }

    public void goUp(Transform t)
    {
        zL = t.position.z + t.collider.bounds.size.z;
        tZ = 1;

        movimentosGUIText.SendMessage("incrementa");
        audio.Play();
    }

    public void goDown(Transform t)
    {
        zL = t.position.z - t.collider.bounds.size.z;
        tZ = -1;
		
		movimentosGUIText.SendMessage("incrementa");
        audio.Play();
    }

    private void Movimenta(int transX, int transZ, float xLimite, float zLimite)
    {
        //Move o objeto
        Vector3 destino = new Vector3(transX, 0, transZ);
        // Translate works in the piece's local space; with tX and tZ both 0 the step is zero and
        // no branch fires, so an idle piece stays still.
        transform.Translate(destino * Time.deltaTime * velocidade);
        if (transX > 0)
        {
            if (transform.position.x >= xLimite)
            {
                tX = 0;
                tZ = 0;
				// Snapping to the limit removes the overshoot from the last frame, keeping the
				// piece aligned with its cell.
				transform.position = new Vector3(xLimite,transform.position.y,transform.position.z);	
				gm.SendMessage("LiberarInput");	
				return;
            }
        }
		
        if (transX < 0)
        {
            if (transform.position.x <= xLimite)
            {
                tX = 0;
                tZ = 0;
				transform.position = new Vector3(xLimite,transform.position.y,transform.position.z);
                gm.SendMessage("LiberarInput");
                return;
            }
        }

        if (transZ < 0)
        {
            if (transform.position.z <= zLimite)
            {
                tX = 0;
                tZ = 0;
				transform.position = new Vector3(transform.position.x,transform.position.y,zLimite);
                gm.SendMessage("LiberarInput");
                return;
            }   
        }

        if (transZ > 0)
        {
            if (transform.position.z >= zLimite)
            {
                tX = 0;
                tZ = 0;
				transform.position = new Vector3(transform.position.x,transform.position.y,zLimite);
                gm.SendMessage("LiberarInput");
            }   
        }
    }

    void Update()
    {
        // Runs every frame and moves the piece by 7 * deltaTime, so a 2-unit move takes about 0.29
        // seconds.
        Movimenta(tX, tZ, xL, zL);
    }

}
