using UnityEngine;

/// <summary>
/// Position relay for level 4; enemy4 reads xw to decide when to stop walking.
/// </summary>
public class game4 : MonoBehaviour {

    public static float xw;
    public static float xe;
    public static float vidaw1;
    public static float vidaw2;
    public static float vidaw3;
    public static float vidae1;
    public static float vidae2;
    public static float vidae3;
    public static float poder;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        xw = controlador4.x;
        xe = enemy4.x;
		
	}
}
