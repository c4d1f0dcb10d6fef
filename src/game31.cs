/*
 * Copies controlador31.x into xw and enemy31.x into xe each frame. Because Update order across
 * scripts is not fixed, readers may see the previous frame's values.
 */
using UnityEngine;

public class game31 : MonoBehaviour
{

    public static float xw = 0;
    public static float xe;
    public static float vidaw1;
    public static float vidaw2;
    public static float vidaw3;
    public static float vidae1;
    public static float vidae2;
    public static float vidae3;
    public static float poder;
    public static int nivel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        xw = controlador31.x;
        xe = enemy31.x;

    }
}
