/*
 * Controls a touch-driven fighter that reads the opponent's x from game31 and publishes its own as
 * x and game31.xw. Each frame, Update runs the timers for power regeneration (5 s), attack lockout
 * (1.5 s), hit stun (1 s), knockdown (2 s) and effect cleanup, then walks relative to the
 * opponent, handles a two-finger block and treats the first touch as a combo tap or a swipe. A
 * rightward swipe only arms slah; Update spawns the shot 0.81 seconds later, and all other attacks
 * are refused until then. OnCollisionEnter turns collider names into damage plus a hit or
 * knockdown state, copied into barravida. When vida is no longer positive, the death branch loads
 * scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Variant of controlador3 with a two-step combo, a delayed power shot and more named hit sources.
/// </summary>
public class controlador31 : MonoBehaviour
{
    public Animation anim;
    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    public GameObject sla;
    private GameObject psespada;
    private GameObject pspuño;
    private GameObject pspatada;
    private GameObject pspoder;
    private GameObject pspoder2;
    private GameObject pecubriendo;
    private GameObject psla;
    private Vector2 PosicionInicial;
    [SerializeField] private float SwipMinY;
    [SerializeField] private float SwipMinX;
    private bool ataque;
    private float tiempoataque;
    public static float y;
    public static float z;
    public GameObject Sangrepokita;
    public GameObject Sangremucha;
    public GameObject Sangremaso;
    private GameObject pSangrepokita;
    private GameObject pSangreMucha;
    private GameObject psangremaso;
    public static float x=0;
    private bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    private bool caido;
    private bool corriendo;
    private bool cubriendo;
    private bool cubrido;
    private float tiemposonidos;
    private bool bsespada;
    private bool bspuño;
    private bool bpspatada;
    private float tiempopoder;
    private float tiempoperder;
    /// <summary>
    /// True while a swipe shot is armed but not yet spawned; the combo and both specials require it
    /// to be false.
    /// </summary>
    private bool slah;
    /// <summary>
    /// Time since slah was armed; the shot spawns once it passes 0.81 seconds.
    /// </summary>
    private float tiempogolpe;
    /// <summary>
    /// Next combo step, alternating between 1 and 2.
    /// </summary>
    private int golpe=1;
    /// <summary>
    /// Starting health, matching the 300 Start writes to vida and barravida.vida.
    /// </summary>
    private float vida=300f;
    /// <summary>
    /// Power meter: starts at 256, gains 50 per regeneration tick and costs 250 or 50 per special,
    /// so it stays at 256 minus a multiple of 50.
    /// </summary>
    private float poder=256f;
    
    public static bool perdio;
    public static bool pespecial;

    /// <summary>
    /// Clears a pending delayed shot along with every other timer and flag, and resets the shared
    /// barravida statics to health 300 and power 256.
    /// </summary>
    void Start()
    {
        slah = false;
        tiempogolpe = 0;
        pespecial = false;
        
        barravida.vida = 300;
        barravida.vida2 = 0;
        barravida.vida3 = 256;
        barravida.vidadec = 0;
        corriendo = false;
        golpe = 1;
        caido = false;
        golpeado = false;
        cubriendo = false;
        cubrido = false;
        tiempoperder = 0;
        vida = 300f;
       
        poder = 256f;
        tiemposonidos = 0;
        tiempopoder = 0;
        tiempocaido = 0;
        tiempogolpeado = 0;
        tiempoataque = 0;
        perdio = false;
    }

    
    void Update()
    {
        // Everything, including collision effects on the next frame, flows through this health
        // check; zero or negative health switches to the death branch.
        if (vida > 0)
        {
            // After the opponent loses, the fighter only idles, and movement, timers and input are
            // all skipped.
            if (enemy31.perdio == true)
            {
                anim.CrossFade("idle");
            }

            else
            {
                // Every 5 seconds power gains 50 while below 256, so after the 250-cost special
                // drops it to 6, five ticks bring it back to 256 in just over 25 seconds.
                tiempopoder = tiempopoder + 1 * Time.deltaTime;
                if (tiempopoder > 5 && poder < 256)
                {
                    poder = poder + 50;
                    barravida.vida3 = barravida.vida3 + 50;
                    tiempopoder = 0f;
                }

             // Publishes this frame's x for the movement check and for game31.
             x = transform.position.x;
            game31.xw = transform.position.x;
            if (bspuño == true)
            {
                tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                if (tiemposonidos > 1)
                {
                    Destroy(pspuño);
                    bspuño = false;
                    tiemposonidos = 0f;
                }
            }
            // Delayed shot: when the timer passes 0.81 seconds, spoder spawns 1 unit ahead and 1.5
            // units up from the fighter's position at that moment. This is within the 1.5-second
            // attack lockout, so the shot always appears before a new attack can start.
            if (slah == true)
            {
                tiempogolpe = tiempogolpe + 1 * Time.deltaTime;
                if (tiempogolpe > 0.81f)
                {
                    pspoder = Instantiate(spoder, new Vector3(transform.position.x + 1f, transform.position.y + 1.5f, -12.7f), spoder.transform.rotation);
                    
                    tiempogolpe = 0f;
                    slah = false;
                }
            }
            // The sword sound instance lives for just over 0.8 seconds, measured on the timer
            // shared with the other sound flags.
            if (bsespada == true)
            {
                tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                if (tiemposonidos > 0.8f)
                {
                    Destroy(psespada);
                    bsespada = false;
                    tiemposonidos = 0f;
                }
            }
            if (bpspatada == true)
            {
                tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                if (tiemposonidos > 1)
                {
                    Destroy(pspatada);
                    bpspatada = false;
                    tiemposonidos = 0f;
                }
            }

            // Knockdown lasts just over 2 seconds and also clears golpeado. No effect object is
            // spawned or destroyed for it here.
            if (caido == true)
            {
                tiempocaido = tiempocaido + 1 * Time.deltaTime;
                if (tiempocaido > 2)
                {
                    caido = false;
                    golpeado = false;

                    tiempocaido = 0f;
                }
            }
            // Hit stun from limb and box collisions ends after just over one second.
            if (golpeado == true)
            {
                tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;
                if (tiempogolpeado > 1)
                {
                    golpeado = false;
                    tiempogolpeado = 0f;
                }
            }

            // At or beyond xe-1 the fighter steps back; below the band it walks forward.
            if (ataque == false && golpeado == false && caido == false)
            {
                if (x > game31.xe - 2 && x < game31.xe - 1)
                {
                    anim.CrossFade("idle");
                    corriendo = false;

                }
                else if (x > game31.xe - 2 && x > game31.xe - 1)
                {
                    transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);
                }

                else
                {
                    anim.CrossFade("walkforward");
                    transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, transform.position.z);
                    corriendo = true;
                }
            }


                // The attack lockout lasts 1.5 seconds here; until it clears, the fighter neither
                // moves nor accepts a combo tap.
                if (ataque == true)
            {
                tiempoataque = tiempoataque + 1 * Time.deltaTime;
                if (tiempoataque > 1.5f)
                {
                    ataque = false;
                    tiempoataque = 0f;
                }
            }

            // Two stationary fingers block: one ecubriendo effect is spawned per block, and most
            // collision branches are skipped while cubriendo is true.
            if (Input.touchCount == 2)
            {
                //cubriendo true
                if (Input.GetTouch(0).phase == TouchPhase.Stationary && Input.GetTouch(1).phase == TouchPhase.Stationary)
                {
                    cubriendo = true;
                    if (cubrido == false)
                    {
                        pecubriendo = Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
                        cubrido = true;
                    }
                    // Returning skips tap and swipe handling while blocking; everything above,
                    // including the delayed-shot timer, has already run this frame.
                    return;
                }
                    //cubriendo falso
                    
                else
                {
                    cubrido = false;
                    cubriendo = false;
                    Destroy(pecubriendo);
                }

            }
            else
            {
                // Fewer or more than two touches always end the block and remove its effect.
                cubrido = false;
                cubriendo = false;
                Destroy(pecubriendo);

            }




            if (Input.touchCount > 0)
            {
                Touch Toque = Input.touches[0];
                // A swipe is measured from where its touch began, even during an attack.
                if (Toque.phase == TouchPhase.Began)
                    PosicionInicial = Toque.position;
                // Each step sets ataque true, which makes the second if fail in the same frame, so
                // a tap advances the combo by exactly one step: meleeA, then meleeB on the next
                // accepted tap.
                if (Toque.phase == TouchPhase.Began && ataque == false)
                {
                    // Two-step combo.
                    if (golpe == 1 && ataque == false && caido == false && golpeado == false && slah == false)
                    {

                        anim.CrossFade("meleeA");

                        ataque = true;
                        golpe = 2;
                        psespada = Instantiate(sespada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        bsespada = true;
                    }
                    if (golpe == 2 && ataque == false && caido == false && golpeado == false && slah == false)
                    {

                        anim.CrossFade("meleeB");

                        ataque = true;
                        golpe = 1;
                        pspuño = Instantiate(spuño, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        bspuño = true;
                    }
                }

                else if (Toque.phase == TouchPhase.Ended)
                {

                    // The vertical distance is the absolute y difference between the release point
                    // and the start point.
                    float moverV = (new Vector3(0, Toque.position.y, 0) - new Vector3(0, PosicionInicial.y, 0)).magnitude;
                    if (moverV > SwipMinY)
                    {
                        float signoV = Mathf.Sign(Toque.position.y - PosicionInicial.y);

                        // bajar

                        if (signoV < 0 && caido == false && golpeado == false && poder >= 250 && slah == false)
                        {
                            // The downward special needs 250 power and no pending shot; it spawns
                            // spoder2 1.5 units ahead and 4 units up and sets pespecial.
                            anim.CrossFade("jump");
                            ataque = true;
                            pspoder2 = Instantiate(spoder2, new Vector3(transform.position.x + 1.5f, transform.position.y + 4f, -12.7f), spoder.transform.rotation);
                            poder = poder - 250;
                            barravida.vida3 = barravida.vida3 - 250;
                            pespecial = true;
                            
                        }
                    }
                    // The horizontal check comes after the vertical one. A release that fired the
                    // 250-cost special leaves 6 power, below the 50 needed here, and has not set
                    // slah, so the cost check is what prevents a second special on that release.
                    float movH = (new Vector3(Toque.position.x, 0, 0) - new Vector3(PosicionInicial.x, 0, 0)).magnitude;
                    if (movH > SwipMinX)
                    {
                        float signoH = Mathf.Sign(Toque.position.x - PosicionInicial.x);
                        // A rightward swipe costs 50 and plays shoot, but only arms slah; the
                        // projectile itself is created by the delayed-shot block in Update.
                        if (signoH > 0 && caido == false && golpeado == false && poder > 50 && slah == false)
                        {
                            anim.CrossFade("shoot");

                            ataque = true;
                            golpe = 1;
                            bpspatada = true;
                            poder = poder - 50;
                            barravida.vida3 = barravida.vida3 - 50;
                            slah = true;

                        }
                    }


                }
            }
        }
        }
        else
        {
            // Death branch: the flag and animation repeat every frame while the timer runs.
            anim.CrossFade("death");

            perdio = true;
            tiempoperder += 1 * Time.deltaTime;
            // game.anuncio is raised once, after 1.8 seconds, just before scene 2 loads at 2
            // seconds.
            if(tiempoperder > 1.8f && game.anuncio == false)
            {
                game.anuncio = true;
            }

           
            if (tiempoperder > 2)
            {
                SceneManager.LoadScene(2);
                tiempoperder = 0;
            }

        }
    }
    /// <summary>
    /// Compares the colliding object's name with each source in turn; the names differ, so at most
    /// one branch applies per collision. With 300 health, sixty 5-point limb hits or ten 30-point
    /// shots are lethal.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        // Limb contacts deal 5 damage and start hit stun, but only when the fighter is neither
        // down nor blocking.
        if (collision.gameObject.name == "Bip02_R_Toe0Nub-2" && caido == false && cubriendo == false)
        {

            anim.CrossFade("hit");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 5f;
            barravida.vida = barravida.vida - 5;
        }

        if (collision.gameObject.name == "Bip02_R_Finger3Nub-2" && caido == false && cubriendo == false)
        {

            anim.CrossFade("hit");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 5f;
            barravida.vida = barravida.vida - 5;
        }

        if (collision.gameObject.name == "Bip02_L_Finger2Nub-2" && caido == false && cubriendo == false)
        {

            anim.CrossFade("hit");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 5f;
            barravida.vida = barravida.vida - 5;
        }

        if (collision.gameObject.name == "Bip01_R_Finger2" && caido == false && cubriendo == false)
        {

            anim.CrossFade("hit");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 5f;
            barravida.vida = barravida.vida - 5;
        }



        // Projectile hits cause a knockdown instead of hit stun: they set caido without golpeado,
        // which the 2-second knockdown timer then clears.
        if (collision.gameObject.name == "poderen2(Clone)" && caido == false && cubriendo == false)
        {
            anim.CrossFade("shutdown");
            caido = true;
            vida = vida - 20;
            barravida.vida = barravida.vida - 20;
        }


        // This shot deals 30, the largest single hit, and blocking still stops it.
        if (collision.gameObject.name == "PhotonShotMobile(Clone)" && caido == false && cubriendo == false)
        {
            anim.CrossFade("shutdown");
            caido = true;
            vida = vida - 30;
            barravida.vida = barravida.vida - 30;
        }

        // This branch has no cubriendo test, so this projectile knocks the fighter down for 20
        // even while blocking.
        if (collision.gameObject.name == "ponere1(Clone)" && caido == false)
        {
            anim.CrossFade("shutdown");
            caido = true;
            vida = vida - 20;
            barravida.vida = barravida.vida - 20;
        }

        // Box04 and Box03 contacts each deal 20 damage as an ordinary hit with blood and hit stun,
        // and blocking stops them.
        if (collision.gameObject.name == "Box04" && caido == false && cubriendo == false)
        {

            anim.CrossFade("hit");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 20f;
            barravida.vida = barravida.vida - 20;
        }

        if (collision.gameObject.name == "Box03" && caido == false && cubriendo == false)
        {

            anim.CrossFade("hit");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 20f;
            barravida.vida = barravida.vida - 20;
        }


    }
}
