/*
 * Draws a two-button menu in OnGUI. Jugar clears game.anuncio and game.activado so a later
 * interstitial can show again, then loads build scene 19. Salir quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameover : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        GUI.contentColor = Color.yellow;
        GUI.contentColor = Color.cyan;



        if (GUI.Button(new Rect((Screen.width / 10), (Screen.height / 5), 200, 100), "Jugar"))
        {
            game.anuncio = false;
            game.activado = false;
            SceneManager.LoadScene(19);
        }

        // On a 1920x1080 screen the buttons sit at (192, 216) and (192, 508); the 400-pixel offset
        // does not scale with screen size.
        if (GUI.Button(new Rect((Screen.width / 10), (Screen.height / 10) +400, 200, 100), "Salir"))
        {
            Application.Quit();
        }

      
    }
}
