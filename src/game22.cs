/*
 * Every frame, Update copies controlador22.x into xw and enemy22.x into xe, so that level's
 * scripts can read both fighters' positions. The other statics are declared only.
 */
using UnityEngine;

public class game22 : MonoBehaviour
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
    public static int warrior;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        xw = controlador22.x;
        xe = enemy22.x;

    }
}
