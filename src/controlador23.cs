/*
 * Runs one fighter in a touch-controlled duel. Each frame, Update regenerates power, expires timed
 * effects and states, walks toward the opponent's x in game23.xe, and turns touches into a
 * three-step tap combo, a two-finger guard and swipe specials. The fighter's x is published to the
 * static x and to game23.xw. Every change to health and power is copied into the static barravida
 * fields, which Start resets. OnCollisionEnter takes damage from objects matched by name, unless
 * the fighter is down or guarding. At zero health Update plays Death, sets perdio, raises
 * game.anuncio after 1.8 s and loads scene index 2 after 2 s; while enemy23.perdio is set it only
 * plays Win.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class controlador23 : MonoBehaviour
{

    public Animation anim;

    /// <summary>
    /// Prefabs spawned by attacks, hits and guarding. Each matching private field prefixed with p
    /// holds the last instance spawned, so a timer can destroy it later.
    /// </summary>
    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    public GameObject scaido;
    public GameObject sla;

    /// <summary>
    /// Each spawn overwrites its field, so a timed Destroy removes whichever instance the field
    /// holds at that moment.
    /// </summary>
    private GameObject psespada;
    private GameObject pspuño;
    private GameObject pspatada;
    private GameObject pspoder;
    private GameObject pspoder2;
    private GameObject pecubriendo;
    private GameObject pcaido;
    private GameObject psla;

    //Detectar movimiento inicial

    [SerializeField]
    private float SwipMinY;
    /// <summary>
    /// SwipMinY above and SwipMinX below are the minimum travel, in screen pixels, between touch
    /// start and release for a vertical or horizontal swipe to count. Both are set in the
    /// Inspector.
    /// </summary>
    [SerializeField]
    private float SwipMinX;

    /// <summary>
    /// Screen position where the first touch began; swipe distance and direction are measured from
    /// it on release.
    /// </summary>
    private Vector2 PosicionInicial;

    /// <summary>
    /// Set for 1 s after any attack starts. While set, it blocks walking and new tap attacks, but
    /// not swipes.
    /// </summary>
    private bool ataque;
    private float tiempoataque;

    // Variables para ajustar Posicon y Velocidad de movimiento
    public static float y;
    public static float z;

    /// <summary>
    /// The fighter's x, written each Update before it moves, so it holds the position from before
    /// this frame's step.
    /// </summary>
    public static float x = 0;
    public GameObject Sangrepokita;
    public GameObject Sangremucha;
    public GameObject Sangremaso;

    private GameObject pSangrepokita;
    private GameObject pSangreMucha;
    private GameObject psangremaso;

    /// <summary>
    /// golpeado is a 1 s stun from a light hit; caido is a 3 s knockdown that also clears golpeado
    /// when it ends; cubriendo means the guard is held this frame; cubrido means the guard effect
    /// has already been spawned for the current guard.
    /// </summary>
    private bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    private bool caido;
    private bool corriendo;
    private bool cubriendo;
    private bool cubrido;
    /// <summary>
    /// One timer shared by the three effect flags below. Each block that has its flag set adds
    /// deltaTime, so with two flags set it advances twice per frame, and whichever block passes 1 s
    /// first resets it for the others.
    /// </summary>
    private float tiemposonidos;

    private bool bsespada;
    private bool bspuño;
    private bool bpspatada;

    /// <summary>
    /// Next step of the tap combo: 1 plays Attack1, 2 plays Attack4 and schedules sla, 3 plays
    /// Kick, then it wraps back to 1. A right swipe also resets it to 1.
    /// </summary>
    private int golpe = 1;

    /// <summary>
    /// Health starts at 300; barravida.vida moves by the same amounts so the bar tracks it.
    /// </summary>
    private float vida = 300f;
    /// <summary>
    /// Power starts at 256. Right swipes cost 50, down swipes cost 250 and regen adds 50 only while
    /// below 256, so it only takes the values 6, 56, 106, 156, 206 and 256.
    /// </summary>
    private float poder = 256f;
    private float tiempopoder;

    /// <summary>
    /// Seconds since health reached zero; it drives the delayed flag and the scene load.
    /// </summary>
    private float tiempoperder;
    public static bool perdio;
    /// <summary>
    /// Raised when the down-swipe special fires and cleared only by Start.
    /// </summary>
    public static bool pespecial;

    /// <summary>
    /// slah schedules the sla effect 0.5 s after the second combo step; tiempogolpe times that
    /// delay.
    /// </summary>
    private bool slah;
    private float tiempogolpe;

    /// <summary>
    /// Resets the barravida statics and every state and timer here, so a reloaded scene starts at
    /// 300 health and 256 power whatever static values the last round left.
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
        vida = 300;
        poder = 256;

        tiemposonidos = 0;
        tiempopoder = 0;
        tiempocaido = 0;
        tiempogolpeado = 0;
        tiempoataque = 0;

        perdio = false;

        
    }

    // Update is called once per frame
    void Update()
    {

        if (vida > 0)
        {
            // While the opponent has lost, only the win animation plays: regen, timers, walking
            // and input are all skipped.
            if (enemy23.perdio)
            {
                anim.CrossFade("Win");
            }
            else
            {
                // Regen adds 50 every 5 s while power is below 256. For example, after the special
                // power is 6 and climbs 56, 106, 156, 206, 256, so it is full again after 25 s.
                // The timer keeps counting while power is full, so the first refill after spending
                // can come at once.
                tiempopoder += 1 * Time.deltaTime;
                if (tiempopoder > 5 && poder < 256)
                {
                    poder += 50;
                    barravida.vida3 += 50;
                    tiempopoder = 0;
                }
                x = gameObject.transform.position.x;
                game23.xw = gameObject.transform.position.x;
                // Removes the punch effect and the sla instance 1 s after the second or third
                // combo step.
                if (bspuño)
                {
                    tiemposonidos += 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(psla);
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }

                }
                // Half a second after the second combo step, sla is spawned 2.5 units above the
                // fighter; the bspuño block destroys it.
                if (slah)
                {
                    tiempogolpe += 1 * Time.deltaTime;
                    if (tiempogolpe > .5f)
                    {
                        psla = Instantiate(sla, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 2.5f, -11.5f), sla.transform.rotation);
                        tiempogolpe = 0;
                        slah = false;
                    }
                }
                // Removes the first combo step's effect once the shared timer passes 1 s.
                if (bsespada)
                {
                    tiemposonidos += 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(psespada);
                        bsespada = false;
                        tiemposonidos = 0;
                    }

                }
                // Clears the right swipe's flag once the shared timer passes 1 s.
                if (bpspatada)
                {
                    tiemposonidos += 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {

                        Destroy(pspatada);
                        bpspatada = false;
                        tiemposonidos = 0;
                    }

                }
                // The knockdown lasts 3 s. Ending it also clears golpeado and destroys the scaido
                // effect spawned by the collision.
                if (caido)
                {
                    tiempocaido += 1 * Time.deltaTime;
                    if (tiempocaido > 3f)
                    {
                        Destroy(pcaido);
                        caido = false;
                        golpeado = false;
                        tiempocaido = 0;
                    }
                }
                if (golpeado)
                {
                    tiempogolpeado += 1 * Time.deltaTime;
                    if (tiempogolpeado > 1)
                    {
                        golpeado = false;
                        tiempogolpeado = 0;
                    }
                }
                // Each step moves 0.1 units per frame and is not scaled by deltaTime. Example with
                // game23.xe = 10: x = 8.5 idles, x = 9.5 steps left and x = 7 plays Run and steps
                // right.
                if (!ataque && !golpeado && !caido)
                {
                    // Stops in a band one to two units left of the opponent's x; closer, or past
                    // the opponent, it steps back left, and farther away it keeps stepping right.
                    if (x > game23.xe - 2 && x < game23.xe - 1)
                    {
                        anim.CrossFade("Idle");
                        corriendo = false;
                    }
                    else if (x > game23.xe - 2 && x > game23.xe - 1)
                    {
                        gameObject.transform.position = new Vector3(gameObject.transform.position.x - .1f, gameObject.transform.position.y, gameObject.transform.position.z);
                    }
                    else
                    {
                        anim.CrossFade("Run");
                        gameObject.transform.position = new Vector3(gameObject.transform.position.x + .1f, gameObject.transform.position.y, gameObject.transform.position.z);
                        corriendo = true;
                    }
                }

                // The attack lock ends 1 s after it began, so taps and walking work again.
                if (ataque)
                {
                    tiempoataque += 1 * Time.deltaTime;
                    if (tiempoataque > 1)
                    {

                        ataque = false;
                        tiempoataque = 0;
                    }
                }

                // The guard needs exactly two touches, both in the Moved phase this frame. Any
                // other touch state drops the guard and destroys its effect, so two fingers held
                // still do not keep it up.
                if (Input.touchCount == 2)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        if (Input.GetTouch(1).phase == TouchPhase.Moved)
                        {
                            cubriendo = true;
                            // cubrido keeps the guard effect from being spawned again on each
                            // frame the guard holds.
                            if (!cubrido)
                            {
                                pecubriendo = Instantiate(ecubriendo, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -12.7f), gameObject.transform.rotation);
                                cubrido = true;
                            }

                        }
                        else
                        {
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
                }
                else
                {
                    cubrido = false;
                    cubriendo = false;
                    Destroy(pecubriendo);
                }
                if (Input.touchCount > 0)
                {
                    // Only the first touch drives taps and swipes; a second finger only matters
                    // for the guard.
                    Touch touch = Input.touches[0];
                    // Touch start is recorded even while an attack is running, so a swipe begun
                    // mid-attack is measured from where it began.
                    if (touch.phase == TouchPhase.Began)
                        PosicionInicial = touch.position;
                    // The three golpe checks run in order, but each one sets ataque, so the later
                    // checks fail in the same frame and one tap advances the combo by exactly one
                    // step. Because taps fire on Began, a swipe also starts a combo step when
                    // ataque is clear.
                    if (touch.phase == TouchPhase.Began && !ataque)
                    {
                        if (golpe == 1 && !ataque && !caido && !golpeado)
                        {
                            anim.CrossFade("Attack1");

                            ataque = true;


                            golpe = 2;
                            psespada = Instantiate(sespada, new Vector3(gameObject.transform.position.x + 2, gameObject.transform.position.y, -12.7f), sespada.transform.rotation);
                            bsespada = true;
                        }
                        if (golpe == 2 && !ataque && !caido && !golpeado)
                        {
                            anim.CrossFade("Attack4");

                            ataque = true;


                            golpe = 3;
                            pspuño = Instantiate(spuño, new Vector3(gameObject.transform.position.x + 2, gameObject.transform.position.y, -12.7f), sespada.transform.rotation);
                            bspuño = true;
                            slah = true;
                        }
                        if (golpe == 3 && !ataque && !caido && !golpeado)
                        {
                            anim.CrossFade("Kick");

                            ataque = true;


                            golpe = 1;
                            // The kick step spawns the spuño prefab at z 0, not -12.7, and reuses
                            // bspuño, so the same 1 s block clears it.
                            pspuño = Instantiate(spuño, new Vector3(gameObject.transform.position.x + 2, gameObject.transform.position.y, 0), sespada.transform.rotation);
                            bspuño = true;
                        }
                    }
                    else if (touch.phase == TouchPhase.Ended)
                    {
                        // The release is split into separate vertical and horizontal distances.
                        // Both are checked, so one diagonal release can pass both thresholds.
                        float distanciaVertical = ((new Vector3(0, touch.position.y, 0) - new Vector3(0, PosicionInicial.y, 0)).magnitude);

                        if (distanciaVertical > SwipMinY)
                        {
                            // Mathf.Sign gives +1 for an upward swipe and -1 for a downward one.
                            // An upward swipe has no action.
                            float direccionVertical = Mathf.Sign(touch.position.y - PosicionInicial.y);
                            if (direccionVertical > 0)
                            {


                            }
                            // Downward swipe special: it needs 250 power, costs 250 and holds
                            // the attack.
                            if (direccionVertical < 0 && !caido && !golpeado && poder >= 250)
                            {
                                anim.CrossFade("Attack3");
                                ataque = true;

                                // Power is at most 256, so this leaves 6. That is below the 50 the
                                // right swipe needs, so the horizontal check on the same release
                                // cannot also fire.
                                pspoder2 = Instantiate(spoder2, new Vector3(gameObject.transform.position.x + 1.5f, gameObject.transform.position.y, -12.7f), spoder.transform.rotation);
                                poder -= 250;
                                barravida.vida3 -= 250;
                                pespecial = true;
                            }
                        }

                        float distanciaHorizontal = ((new Vector3(touch.position.x, 0, 0) - new Vector3(PosicionInicial.x, 0, 0)).magnitude);

                        if (distanciaHorizontal > SwipMinX)
                        {
                            float direccionHorizontal = Mathf.Sign(touch.position.x - PosicionInicial.x);
                            // The right swipe needs power strictly above 50, so 56 is enough and 6
                            // is not. It costs 50, restarts the tap combo at step 1 and arms the 1
                            // s bpspatada timer. A left swipe does nothing.
                            if (direccionHorizontal > 0 && !caido && !golpeado && poder > 50)
                            {
                                anim.CrossFade("Attack2");

                                ataque = true;


                                golpe = 1;
                                pspoder = Instantiate(spoder, new Vector3(gameObject.transform.position.x + 1.5f, gameObject.transform.position.y + 1.5f, -12.7f), spoder.transform.rotation);
                                bpspatada = true;
                                poder -= 50;
                                barravida.vida3 -= 50;

                            }
                            if (direccionHorizontal < 0)
                            {


                            }

                        }



                    }


                }
            }
        }
        else
        {
            // Runs every frame once health is at or below zero, so Death is requested again each
            // frame.
            anim.CrossFade("Death");
            perdio = true;
            tiempoperder += 1 * Time.deltaTime;
            // At 1.8 s game.anuncio is raised, 0.2 s before the scene change.
            if (tiempoperder > 1.8f)
            {
                if (!game.anuncio)
                {
                    game.anuncio = true;
                }
            }
            if (tiempoperder > 2)
            {
                // After 2 s the scene with build index 2 is loaded.
                SceneManager.LoadScene(2);
                tiempoperder = 0;
            }
        }
    }

    /// <summary>
    /// Damage depends on the name of the object touched. Both cases are skipped while down or
    /// guarding, but not while stunned.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {

        // A knockdown costs 30 health, starts the 3 s caido state and spawns the scaido effect
        // that the caido block later destroys.
        if (collision.gameObject.name == "SlimeBallMobile(Clone)" && !caido && !cubriendo)
        {
            pcaido = Instantiate(scaido, new Vector3(gameObject.transform.position.x + 2, gameObject.transform.position.y, -12.7f), sespada.transform.rotation);
            anim.CrossFade("Recover");

            caido = true;
            vida -= 30f;
            barravida.vida -= 30;
        }
        // A light hit costs 10 health and spawns a blood effect. golpeado is not checked and its
        // timer is not reset, so repeated hits all deal damage while the stun still ends 1 s after
        // it began.
        if (collision.gameObject.name == "Cylinder01" && !caido && !cubriendo)
        {
            anim.CrossFade("Hit");

            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida -= 10f;
            barravida.vida -= 10;
        }

    }
}
