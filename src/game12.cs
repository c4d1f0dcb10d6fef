using UnityEngine;

/// <summary>
/// Position relay for level 12, updated each frame from controlador12 and enemy12.
/// </summary>
public class game12 : MonoBehaviour {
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
        xw = controlador12.x;
        xe = enemy12.x;
		
	}
}
