/*
 * Every frame, Update copies controlador.x into xw and enemy.x into xe for other scripts to read.
 * anuncio, activado and nivel are shared flags set by other scripts.
 */
using UnityEngine;

public class game : MonoBehaviour {
    public static bool activado;
    public static float xw;
    public static float xe;
    public static float vidaw1;
    public static float vidaw2;
    public static float vidaw3;
    public static float vidae1;
    public static float vidae2;
    public static float vidae3;
    public static float poder;
    public static int nivel;

    public static bool anuncio = false;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        xw = controlador.x;
        xe = enemy.x;
		
	}
}
