/*
 * Menu screen that creates the ads on Start and removes them on OnDestroy, and draws Jugar to load
 * scene 12 and Salir to quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class L3loadn1 : MonoBehaviour {
	private bool cargada ;
	private admobScript banner ;

	void Start () {
		banner= new admobScript();
		banner.crear();
		cargada = false;
	}
	void OnDestroy() {
		banner.Destruir();
	}

	void Update () {
		
	}
	void OnGUI ()
	{
		GUI.contentColor = Color.yellow;
		
		GUI.contentColor = Color.cyan;  
		// The x offset is a tenth of the screen width, so a 1080-wide screen puts both buttons at
		// x 108.
		if(GUI.Button(new Rect(Screen.width/10, Screen.height /5, 200,100), "Jugar")){
			SceneManager.LoadScene (12);   

		}

		
		
		if(GUI.Button(new Rect(Screen.width/10,Screen.height /10 +400, 200,100), "Salir")){
			Application.Quit ();
			
			
			
			
			
			
			
			
		}
	}
}
