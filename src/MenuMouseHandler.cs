/*
 * Dispatches clicks on menu objects by the clicked object's name. The new-game button reads a
 * record, logs its lives value and fades into the "praia" scene. Several buttons rotate the main
 * camera to face another panel, and others quit or open a site. Hovering tints the object green,
 * and leaving fades it back to white.
 */
using UnityEngine;

public class MenuMouseHandler : MonoBehaviour {
	void OnMouseDown(){
		if(name == "button_new_game"){
			Maracatux db = new Maracatux();
			ContentValues content = db.findById(int.Parse(Maracatux.DEFAULT_ID));
			db.close();
			Debug.Log(content.getAsString("num_vidas"));
			AutoFade.LoadLevel ("praia", 1f, 1f, Color.black);
		}
		else if(name =="button_about")
			iTween.RotateTo(Camera.main.gameObject, new Vector3(0,80,0),1);
		else if(name =="button_back_from_help" || name== "button_back_from_options" || name== "button_back_from_load")
			iTween.RotateTo(Camera.main.gameObject, new Vector3(0,3,0),1);
		else if(name == "button_quit")
			Application.Quit();
		else if(name == "text_site")
			Application.OpenURL("http://project-site.example/maracatux");
		else if(name == "button_options")
			iTween.RotateTo(Camera.main.gameObject, new Vector3(0,-80,0),1);
		else if(name == "button_load_game")
			iTween.RotateTo(Camera.main.gameObject, new Vector3(0,180,0),1);
	}
	
	void OnMouseOver(){
		
		// ColorUpdate runs on each frame the mouse stays over the object, easing toward green over
		// 0.2 seconds.
		iTween.ColorUpdate(gameObject,new Color(153/255f,204/255f,0),0.2f);
	}
	
	void OnMouseExit(){
		
		iTween.ColorTo(gameObject, Color.white, 0.1f);
	
	}
	
}
