/*
 * Escape toggles a pause that sets Time.timeScale to 0 and back to 1. While paused, OnGUI draws a
 * centred box to resume, load the menu scene or quit.
 */
using UnityEngine;


public class PausarJogo : MonoBehaviour {
	private bool isPaused;
	void Update () {
		if(Input.GetKeyDown("escape")&&(!isPaused)){
			print ("paused");
			Time.timeScale = 0;
			isPaused = true;
	
		}else if(Input.GetKeyDown("escape")&&(isPaused)){
			print ("unpaused");
			Time.timeScale = 1.0f;
			isPaused = false;
		}
	}
	
	
	void OnGUI () {
		if(isPaused){
			int posx = Screen.width/2 - 50;
			int posy = Screen.height/2 - 45;
			GUI.Box (new Rect (posx,posy,100,120),"Pausa");
			if (GUI.Button (new Rect (posx+10,posy+30,80,20), "Continuar")) {
				print ("continue");
				Time.timeScale = 1.0f;
				isPaused = false;
			}
			if (GUI.Button (new Rect (posx+10,posy+60,80,20), "Menu")) {

				AutoFade.LoadLevel("menu",1.0f,0.5f,Color.white);
				// Time.timeScale is global and survives a scene load, so it is reset to 1 here;
				// otherwise the menu would stay frozen.
				Time.timeScale = 1.0f;
				isPaused = false;
			}
			if (GUI.Button (new Rect (posx+10,posy+90,80,20), "Sair")) {
				Application.Quit();
			}
		}
	}
}
