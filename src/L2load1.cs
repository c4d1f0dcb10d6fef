/*
 * Menu screen that keeps an ad banner alive while it is open and draws two buttons: Jugar loads
 * scene 9 and Salir quits the application.
 */
using UnityEngine;
 using UnityEngine.SceneManagement;
  using UnityEngine.UI;
public class L2load1 : MonoBehaviour {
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
 	// This yellow is replaced by the cyan below before any button is drawn, so only the cyan
 	// reaches the buttons.
 	GUI.contentColor = Color.yellow;
 	
GUI.contentColor = Color.cyan;  
 	if(GUI.Button(new Rect(Screen.width/10, Screen.height /5, 200,100), "Jugar")){
          SceneManager.LoadScene (9);   
         
     }
    
   
   
   if(GUI.Button(new Rect(Screen.width/10,Screen.height /10 +400, 200,100), "Salir")){
          Application.Quit ();

    
     

     
     

     

}
}
}
