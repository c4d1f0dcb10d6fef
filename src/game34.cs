/*
 * Copies controlador34.x into xw and enemy34.x into xe each frame, letting that level's scripts
 * read both fighters' horizontal positions.
 */
using UnityEngine;

public class game34 : MonoBehaviour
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
        xw = controlador34.x;
        xe = enemy34.x;

    }
}
