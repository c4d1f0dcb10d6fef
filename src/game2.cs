using UnityEngine;

/// <summary>
/// Position relay for level 2, updated each frame from controlador2 and enemy2.
/// </summary>
public class game2 : MonoBehaviour {

    public static float xw=0;
    public static float xe ;
    public static float vidaw1;
    public static float vidaw2;
    public static float vidaw3;
    public static float vidae1;
    public static float vidae2;
    public static float vidae3;
    public static float poder;
    public static int warrior;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        xw = controlador2.x;
        xe = enemy2.x;
		
	}
}
