using UnityEngine;

/// <summary>
/// Draws the bars and portraits on every IMGUI pass from static values that other scripts set.
/// Statics keep their values across scene loads.
/// </summary>
public class barravida : MonoBehaviour {
	public GUIStyle barravida2;
	public GUIStyle barravida1;

	public Texture2D imagenfondo;
	public Texture2D imagenfrente;
	public static int vida;

	//Variables de Vegeta
	public GUIStyle imgvs;
	public Texture2D imagenvs;

	//Variables de cell
	public GUIStyle imgvs2;
	public Texture2D imagenvs2;


	//Variables de frezzer
	public GUIStyle imgvs4;
	public Texture2D imagenvs4;
	//Variables de Stsr Wars
	public GUIStyle imgvs444;
	public Texture2D imagenvs444;


	//Variables de gokunormal
	public GUIStyle imgvs44;
	public Texture2D imagenvs44;




	public GUIStyle imgvs3;
	public Texture2D imagenvs3;
	public static int vida3=256;

	//Variables para turtoiseRock
	public Texture2D imagenfondo2;
	public Texture2D imagenfrente2;
	public static bool enemigo;
	public static int vida2;
	public static int vidadec;

	//Variables para vegeta3
	public GUIStyle barravida3;
	public Texture2D imagenfondo3;
	public Texture2D imagenfrente3;
	public static int modelo;


	void OnGUI(){//codigo de personaje

		 
		//personaje jugador
		GUI.BeginGroup(new Rect(100, 10, 300, 40));//personaje en la barra consta de begin, box y end
		GUI.Box(new Rect(0, 0, 300, 40), imagenfondo, barravida1); //fondo
		// Clips the front image to vida pixels of the 300-wide bar, so vida 150 shows the left
		// half filled.
		GUI.BeginGroup(new Rect(0, 0, vida, 40));// vida

		GUI.Box(new Rect(0, 0, 300, 40), imagenfrente, barravida1);//frente
			

		GUI.EndGroup();//fin
		GUI.EndGroup();//fin
		
//VEGETA1
		GUI.BeginGroup(new Rect(0, 10, 100, 100));//imagen de personaje
		GUI.Box(new Rect(0, 0, 100, 100), imagenvs, imgvs); //fondo
		GUI.EndGroup();//fin

	//CODIGO DE PERSONAJE2 ENEMIGO1
		GUI.BeginGroup(new Rect(Screen.width-300, 10, Screen.width, 40));//personaje en la barra consta de begin, box y end
		GUI.Box(new Rect(0, 0, 300, 40), imagenfondo2, barravida2); //fondo
		// vida2 counts lost health, and the front image shows from x = vida2 to 300. For example,
		// vida2 100 leaves 200 pixels.
		vidadec= 300-vida2;
		GUI.BeginGroup(new Rect(vida2, 0, vidadec, 40));// vida
				
		GUI.Box(new Rect(0, 0, 300, 40), imagenfrente2, barravida2);//frente
				
		
		GUI.EndGroup();//fin
		GUI.EndGroup();//fin
		//PArameiciones Nuevas de Imagenes de Aabatares
		if(game.nivel==0){
		// Only nivel 0, 1 and 2 get a portrait in this slot; other levels leave it empty.
		GUI.BeginGroup(new Rect(Screen.width-400, 10, 100, 100));//imagen de personaje
		GUI.Box(new Rect(0, 0, 100, 100), imagenvs4, imgvs4); //fondo
		GUI.EndGroup();//fin
		}

		if(game.nivel==1){
			GUI.BeginGroup(new Rect(Screen.width-400, 10, 100, 100));//imagen de personaje
			GUI.Box(new Rect(0, 0, 100, 100), imagenvs44, imgvs44); //fondo
			GUI.EndGroup();//fin
		}


		//PArameiciones Nuevas de Imagenes de Aabatares
		if(game.nivel==2){
			GUI.BeginGroup(new Rect(Screen.width-400, 10, 100, 100));//imagen de personaje
			GUI.Box(new Rect(0, 0, 100, 100), imagenvs444, imgvs444); //fondo
			GUI.EndGroup();//fin
		}

		//codigo de imagen dinamica enemigo de final
		GUI.BeginGroup(new Rect(Screen.width-700, 10, 100, 100));//imagen de personaje
		// Drawn on every level, whatever nivel is.
		GUI.Box(new Rect(0, 0, 100, 100),imagenvs3 , imgvs3); //fondo
		GUI.EndGroup();//fin


		//CODIGO DE PERSONAJE3 ENEMIGO2
		GUI.BeginGroup(new Rect(100, 50, 256, 40));//personaje en la barra consta de begin, box y end
		GUI.Box(new Rect(0, 0, 256, 40), imagenfondo3, barravida3); //fondo
		// This bar is 256 wide and vida3 starts at 256, so it begins full.
		GUI.BeginGroup(new Rect(0, 0, vida3, 40));// vida
		
		GUI.Box(new Rect(0, 0, 256, 40), imagenfrente3, barravida3);//frente
		
		
		GUI.EndGroup();//fin
		GUI.EndGroup();//fin



		}


	}
