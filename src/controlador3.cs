/*
 * Runs a touch-controlled fighter in a Unity scene. Each frame, Update regenerates power, times
 * out the attack, hit, knockdown and sound-effect states, steps toward or away from the opponent's
 * x read from game3, and then reads touches as a block, a three-step tap combo or one of two swipe
 * specials. OnCollisionEnter applies damage from named colliders and sets the golpeado or caido
 * flags that Update later clears. Every change to vida or poder is copied into the static
 * barravida fields so the bars follow the fighter. Once vida is no longer positive, Update ignores
 * input, plays the death animation and loads scene 2 after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class controlador3 : MonoBehaviour
{
    public Animation anim;
    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    /// <summary>
    /// Prefab spawned when a beam knocks the fighter down; its instance is kept in pcaido so the
    /// knockdown timer can destroy it.
    /// </summary>
    public GameObject scaido;
    private GameObject psespada;
    private GameObject pspuño;
    private GameObject pspatada;
    private GameObject pspoder;
    private GameObject pspoder2;
    private GameObject pecubriendo;
    private GameObject pcaido;
    /// <summary>
    /// Screen position where the primary touch began; swipe distances on release are measured from
    /// it.
    /// </summary>
    private Vector2 PosicionInicial;
    /// <summary>
    /// Swipe thresholds in screen pixels, compared against the absolute vertical and horizontal
    /// displacement of a released touch.
    /// </summary>
    [SerializeField] private float SwipMinY;
    [SerializeField] private float SwipMinX;
    /// <summary>
    /// True while an attack is playing, for just over one second; it stops movement and blocks new
    /// combo taps.
    /// </summary>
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
    /// <summary>
    /// Public static copy of this fighter's x, refreshed every live frame and used by the movement
    /// check below.
    /// </summary>
    public static float x=0;
    private bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    private bool caido;
    private bool corriendo;
    private bool cubriendo;
    private bool cubrido;
    /// <summary>
    /// One timer shared by all three sound flags (bspuño, bsespada, bpspatada), each of which adds
    /// to it while set.
    /// </summary>
    private float tiemposonidos;
    private bool bsespada;
    private bool bspuño;
    private bool bpspatada;
    private float tiempopoder;
    private float tiempoperder;
    /// <summary>
    /// Next combo step: a tap plays step 1, 2 or 3 and advances 1 to 2, 2 to 3 and 3 back to 1.
    /// </summary>
    private int golpe=1;
    /// <summary>
    /// Start overwrites this with 300 before the first Update, so the starting health is 300,
    /// matching barravida.vida.
    /// </summary>
    private float vida=500f;
    /// <summary>
    /// Power meter. It starts at 256, specials cost 250 or 50 and regeneration adds 50, so it
    /// always holds 256 minus a multiple of 50 and regeneration stops exactly at 256.
    /// </summary>
    private float poder=256f;
    
    /// <summary>
    /// Set once health runs out; public static, so it can be read without a reference to this
    /// component.
    /// </summary>
    public static bool perdio;
    /// <summary>
    /// Set true when the downward-swipe special fires; Start clears it.
    /// </summary>
    public static bool pespecial;

    /// <summary>
    /// Resets every timer and flag and also the shared barravida statics, so the health bar starts
    /// at 300 and the power bar at 256, matching vida and poder.
    /// </summary>
    void Start()
    {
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
        // All play logic runs only while health is positive; collisions can push vida to zero or
        // below, and the next frame then takes the death branch.
        if (vida > 0)
        {
            // When the opponent has lost, only the victory animation plays, and timers, movement,
            // input and publishing of x are all skipped.
            if (enemy3.perdio == true)
            {
                anim.CrossFade("victory");
            }

            else
            {
                // Every 6 seconds power gains 50 while below 256; after a 250-cost special leaves
                // 6, five ticks (6, 56, 106, 156, 206, 256) restore it in just over 30 seconds.
                tiempopoder = tiempopoder + 1 * Time.deltaTime;
                if (tiempopoder > 6 && poder < 256)
                {
                    poder = poder + 50;
                    barravida.vida3 = barravida.vida3 + 50;
                    tiempopoder = 0f;
                }
            // The enemy's special arrives as a static flag; resetting it right after applying the
            // 10 damage makes each signal count once, and this path does not check cubriendo.
            if (enemy3.poderenemy2 == true)
            {

                vida = vida - 10f;
                barravida.vida = barravida.vida - 10;
                enemy3.poderenemy2 = false;
                anim.CrossFade("Beaten");
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            }
            // Publishes the current x both to the static x and to game3.xw every live frame.
            x = transform.position.x;
            game3.xw = transform.position.x;
            // Sound-effect instances are destroyed once the shared timer passes one second.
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
            if (bsespada == true)
            {
                tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                if (tiemposonidos > 1)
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

            // A knockdown lasts just over one second; ending it destroys the knockdown effect and
            // clears golpeado too, so the fighter is free to move again.
            if (caido == true)
            {
                tiempocaido = tiempocaido + 1 * Time.deltaTime;
                if (tiempocaido > 1)
                {
                    Destroy(pcaido);
                    caido = false;
                    golpeado = false;

                    tiempocaido = 0f;
                }
            }
            if (golpeado == true)
            {
                tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;
                if (tiempogolpeado > 1)
                {
                    golpeado = false;
                    tiempogolpeado = 0f;
                }
            }

            // The fighter repositions only when it is not attacking, stunned or down. With
            // game3.xe at 10, an x of 8.5 stands still, 9.2 steps back and 7 runs forward.
            if (ataque == false && golpeado == false && caido == false)
            {
                if (x > game3.xe - 2 && x < game3.xe - 1)
                {
                    anim.CrossFade("Standby");
                    corriendo = false;

                }

                else if (x > game3.xe - 2 && x > game3.xe - 1)
                {

                    // Moves a fixed 0.1 units per frame, not scaled by Time.deltaTime.
                    transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);

                }

                else
                {
                    anim.CrossFade("Run");
                    transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, transform.position.z);
                    corriendo = true;
                }
            }


                // The attack lockout clears after just over one second, and only then is a new
                // combo tap accepted.
                if (ataque == true)
            {
                tiempoataque = tiempoataque + 1 * Time.deltaTime;
                if (tiempoataque > 1)
                {
                    ataque = false;
                    tiempoataque = 0f;
                }
            }

            // Holding two fingers still blocks. The ecubriendo effect is spawned once per block,
            // guarded by cubrido, and cubriendo makes OnCollisionEnter ignore hits.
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
                    // Returning here skips the tap and swipe handling below for this frame, so the
                    // fighter cannot attack while blocking; timers and movement above have already
                    // run.
                    return;
                }
                    //cubriendo falso
                    
                else
                {
                    // Any other two-finger state, or any touch count other than two, ends the
                    // block and destroys its effect.
                    cubrido = false;
                    cubriendo = false;
                    Destroy(pecubriendo);
                }

            }
            else
            {
                cubrido = false;
                cubriendo = false;
                Destroy(pecubriendo);

            }




            // Only the first touch drives taps and swipes.
            if (Input.touchCount > 0)
            {
                Touch Toque = Input.touches[0];
                // PosicionInicial is set on every Began, so a swipe that starts during an attack
                // is measured from where it began.
                if (Toque.phase == TouchPhase.Began)
                    PosicionInicial = Toque.position;
                // The three step checks are separate ifs, but each one that fires sets ataque
                // true, which makes the later ones fail, so one tap plays exactly one step. For
                // example, golpe 1 plays Attack1 and sets golpe 2, and the next tap after the
                // lockout plays Attack2.
                if (Toque.phase == TouchPhase.Began && ataque == false)
                {
                    if (golpe == 1 && ataque == false && caido == false && golpeado == false)
                    {

                        anim.CrossFade("Attack1");

                        ataque = true;
                        golpe = 2;
                        psespada = Instantiate(sespada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        bsespada = true;
                    }
                    if (golpe == 2 && ataque == false && caido == false && golpeado == false)
                    {

                        anim.CrossFade("Attack2");

                        ataque = true;
                        golpe = 3;
                        pspuño = Instantiate(spuño, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        bspuño = true;
                    }
                    if (golpe == 3 && ataque == false && caido == false && golpeado == false)
                    {

                        anim.CrossFade("Attack7");

                        ataque = true;
                        golpe = 1;
                        pspuño = Instantiate(spuño, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        bspuño = true;
                    }
                }

                else if (Toque.phase == TouchPhase.Ended)
                {

                    // Zeroing the other axes makes this magnitude the absolute vertical distance
                    // of the swipe.
                    float moverV = (new Vector3(0, Toque.position.y, 0) - new Vector3(0, PosicionInicial.y, 0)).magnitude;
                    if (moverV > SwipMinY)
                    {
                        // A downward swipe longer than SwipMinY, when not stunned or down and with
                        // at least 250 power, fires the spoder2 special and spends 250.
                        float signoV = Mathf.Sign(Toque.position.y - PosicionInicial.y);

                        // bajar

                        if (signoV < 0 && caido == false && golpeado == false && poder >= 250)
                        {
                            anim.CrossFade("Attack2");
                            ataque = true;
                            pspoder2 = Instantiate(spoder2, new Vector3(transform.position.x + 1.5f, transform.position.y, -12.7f), spoder.transform.rotation);
                            poder = poder - 250;
                                barravida.vida3 = barravida.vida3 - 250;
                                pespecial = true;

                        }
                    }
                    // The horizontal check runs after the vertical one on the same release. Since
                    // power never exceeds 256, a release that fired the 250-cost special leaves 6,
                    // which fails the poder > 50 test, so one release never fires both specials.
                    float movH = (new Vector3(Toque.position.x, 0, 0) - new Vector3(PosicionInicial.x, 0, 0)).magnitude;
                    if (movH > SwipMinX)
                    {
                        float signoH = Mathf.Sign(Toque.position.x - PosicionInicial.x);
                        // Only a rightward swipe counts. It spends 50 power, plays Roar, spawns
                        // the spoder effect and restarts the combo at step 1.
                        if (signoH > 0 && caido == false && golpeado == false && poder > 50)
                        {
                            anim.CrossFade("Roar");
                            ataque = true;
                            golpe = 1;
                             pspoder = Instantiate(spoder, new Vector3(transform.position.x + 1f, transform.position.y + 1.5f, -13f), spoder.transform.rotation);
                            bpspatada = true;
                            poder = poder - 50;
                                barravida.vida3 = barravida.vida3 - 50;

                        }
                    }


                }
            }
        }
        }
        else
        {
            // Death branch: the flag and animation are reapplied every frame while tiempoperder
            // counts up.
            anim.CrossFade("Death1");

            perdio = true;
            tiempoperder += 1 * Time.deltaTime;
            // game.anuncio is raised once, after 1.8 seconds, shortly before the scene change at 2
            // seconds.
            if(tiempoperder > 1.8f && game.anuncio == false)
            {
                game.anuncio = true;
            }

           
            if (tiempoperder > 2)
            {
                // Loads build-index scene 2 and resets the timer.
                SceneManager.LoadScene(2);
                tiempoperder = 0;
            }

        }
    }
    /// <summary>
    /// Contact damage keyed on the other object's name. A hit lands only while the fighter is not
    /// down and not blocking.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        // The elbow joint deals 10 damage and starts hit stun, which Update clears after about one
        // second; with 300 health, thirty such hits are lethal.
        if (collision.gameObject.name == "elbow_rt_jnt" && caido == false && cubriendo == false)
        {

            anim.CrossFade("Beaten");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 10f;
            barravida.vida = barravida.vida - 10;
        }


        // A beam hit knocks the fighter down for 30 damage and spawns the scaido effect, which is
        // destroyed when the knockdown ends.
        if (collision.gameObject.name == "FireBeamMobile1(Clone)" && caido == false && cubriendo == false)
        {
            pcaido = Instantiate(scaido, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
            anim.CrossFade("Recover");
            caido = true;
            vida = vida - 30;
            barravida.vida = barravida.vida - 30;
        }

       
    }
}
