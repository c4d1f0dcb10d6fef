/*
 * Drives one enemy fighter each frame. While its health is above zero it keeps itself 1 to 2 units
 * right of game3.xw, rolls a random action whenever it is free, and counts down separate timers
 * for attacking, pausing, being hit and being knocked down. Damage arrives two ways: Update polls
 * the controlador3.pespecial flag, and OnCollisionEnter reacts to named colliders. Each loss is
 * also added to barravida.vida2. The static x, y and z publish the enemy's position. Once health
 * reaches zero, perdio marks the defeat and a two-second delay loads another scene. Start zeroes
 * the shared bar values and flags before the first Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy3 : MonoBehaviour
{

    /// <summary>
    /// Static, so one value is shared by every enemy3 and readable from other classes; Update
    /// rewrites it from the transform on each living frame.
    /// </summary>
    public static float x = 0;
    public Animation anim;
    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    private GameObject psespada;
    private GameObject pspuño;
    private GameObject pspatada;
    private GameObject pspoder;
    private GameObject pspoder2;
    private GameObject pcubriendo;
    public GameObject Sangrepokita;
    public GameObject Sangremucha;
    public GameObject Sangremaso;
    private GameObject pSangrepokita;
    private GameObject pSangreMucha;
    private GameObject psangremaso;
    /// <summary>
    /// Set by any landed hit. While true the enemy neither moves nor rolls an action; Update clears
    /// it after about one second through tiempogolpeado.
    /// </summary>
    private bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    /// <summary>
    /// Knockdown state from a SlimeBallMobile1 contact; while true, OnCollisionEnter ignores both
    /// collider names.
    /// </summary>
    private bool caido;
    public static float y;
    public static float z;
    private bool ataque;
    /// <summary>
    /// Random.value in [0, 1], drawn on each frame the enemy is free and mapped to an action by
    /// fixed ranges.
    /// </summary>
    private float accion;
    private bool accionactivada;
    private float tiempoaccion;
    /// <summary>
    /// True while the enemy steps to fix its distance. It blocks the action roll, so attacks only
    /// start from inside the 1-to-2 unit window.
    /// </summary>
    private bool corriendo;
    /// <summary>
    /// One counter shared by the bspuño, bsespada and bpspatada timers.
    /// </summary>
    private float tiemposonidos;
    private bool bsespada;
    private bool bspuño;
    private bool bpspatada;
    /// <summary>
    /// Roll deciding whether a Cylinder01 contact lands or is blocked.
    /// </summary>
    private float escudo;
    private bool parado;
    private float tiempoparado;
    private float tiempoperder;
    /// <summary>
    /// Static flag set on every frame once health is at or below zero; Start clears it.
    /// </summary>
    public static bool perdio;
    /// <summary>
    /// Static latch that lets the jump attack with its spoder2 projectile fire once. It is set when
    /// that attack fires, and this class clears it only in Start.
    /// </summary>
    public static bool poderenemy2;
    private float tiempopoderenemy2;
    /// <summary>
    /// Start overwrites this with 300, so the initializer only holds until Start runs.
    /// </summary>
    private float vida = 500;


    void Start()
    {
        poderenemy2 = false;
        tiempopoderenemy2 = 0;
        // Resets the shared health-bar statics for a new fight. vida2 then collects every point of
        // damage dealt below, and vida is set to the same 300 this enemy starts with.
        barravida.vida = 300;
        barravida.vida2 = 0;
        barravida.vida3 = 256;
        barravida.vidadec = 0;

        corriendo = false;
        caido = false;
        golpeado = false;
        ataque = false;
        vida = 300;
        tiempoparado = 0;
        tiemposonidos = 0;
        tiempoaccion = 0;
        tiempocaido = 0;
        tiempogolpeado = 0;
        tiempoperder = 0;
        perdio = false;
    }
    // Update is called once per frame
    void Update()

    {


        // Health at or below zero takes the death branch. Hits can push it negative: for example,
        // 10 left minus a 20-point knockdown gives -10.
        if (vida > 0)
        {
            // While controlador3.perdio is set, the enemy only plays "restart". No movement,
            // damage polling or timers run, so every active state stays frozen.
            if (controlador3.perdio)
            {
                anim.CrossFade("restart");

            }
            else
            {
                // Published before movement, so game3.xe holds this frame's starting x, while x is
                // refreshed again after movement.
                x = transform.position.x;
                game3.xe = transform.position.x;
                if (bspuño)
                {
                    // All three sound timers add deltaTime to the same tiemposonidos, so with two
                    // flags set it grows twice per frame. Whichever block passes 1 second destroys
                    // its own effect and resets the count for the others too.
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }
                }

                // The flag is consumed here, costing 50 health once per setting whether or not the
                // enemy is down or already hit. Clearing it stops the next frame from applying it
                // again. From 300, six specials reach 0.
                if (controlador3.pespecial)
                {
                    vida = vida - 50;
                    barravida.vida2 = barravida.vida2 + 50;
                    anim.CrossFade("shutdown");
                    golpeado = true;
                    pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                    controlador3.pespecial = false;
                }

                if (bsespada)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(psespada);
                        bsespada = false;
                        tiemposonidos = 0;
                    }
                }
                if (bpspatada)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspatada);
                        bpspatada = false;
                        tiemposonidos = 0;
                    }
                }


                if (!ataque && !golpeado && !caido)
                {
                    // Stops in a window 1 to 2 units right of the player; closer, or left of the
                    // player, it steps back right, and farther it steps left, 0.1 units per
                    // frame, so speed depends on frame rate.
                    if (x < game3.xw + 2 && x > game3.xw + 1)
                    {
                        anim.CrossFade("idle");
                        corriendo = false;
                    }
                    else if (x < game3.xw + 2 && x < game3.xw + 1)
                    {
                        // This step right starts no clip of its own, so whatever animation was
                        // last crossfaded keeps playing.
                        transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, transform.position.z);
                        corriendo = true;
                    }
                    else
                    {

                        anim.CrossFade("walkforward");
                        transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);
                        corriendo = true;
                    }
                }

                // Ranges use strict comparisons. Rolls below 0.1, between 0.4 and 0.6, or exactly
                // on a boundary such as 0.2 pick nothing, and since no state is set the next frame
                // rolls again. Example: 0.3 plays meleeA and spawns spatada 2 units right, while
                // 0.5 does nothing.
                if (!ataque && !corriendo && !caido && !golpeado && !parado)
                {
                    accion = Random.value;

                    // About one roll in ten pauses the enemy for roughly 0.7 seconds through
                    // parado.
                    if (accion > 0.9f)
                    {
                        anim.CrossFade("idle");
                        parado = true;
                    }

                    if (accion > 0.1f && accion < 0.2f)
                    {
                        anim.CrossFade("shoot");
                        ataque = true;
                        pspoder = Instantiate(spoder, new Vector3(transform.position.x - 1, transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
                    }

                    if (accion > 0.2f && accion < 0.4f)
                    {
                        anim.CrossFade("meleeA");
                        // The kick effect borrows sespada's rotation and is removed by the shared
                        // sound timer after about a second.
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                    }


                    if (accion > 0.6f && accion < 0.8f)
                    {
                        anim.CrossFade("meleeB");
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                    }

                    // Once poderenemy2 is set, a roll between 0.8 and 0.9 falls through to
                    // nothing, so this attack needs Start or an outside reset of the static before
                    // it can fire again.
                    if (accion > 0.8f && accion < 0.9f && !poderenemy2)
                    {
                        anim.CrossFade("jump");
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        pspoder2 = Instantiate(spoder2, new Vector3(transform.position.x - 1.5f, transform.position.y + 4, -12.7f), spoder.transform.rotation);
                        poderenemy2 = true;
                    }
                }

                // ataque blocks both movement and rolling for a little over 1.5 seconds, then
                // tiempoaccion restarts at 0 for the next attack.
                if (ataque)
                {
                    tiempoaccion = tiempoaccion + 1 * Time.deltaTime;
                    if (tiempoaccion > 1.5)
                    {
                        ataque = false;
                        tiempoaccion = 0;
                    }
                }

                // Refreshed after movement, so readers of x, y and z see this frame's final
                // position.
                x = transform.position.x;
                y = transform.position.y;
                z = transform.position.z;

                // parado only blocks the roll, not movement, so a pausing enemy still corrects its
                // distance.
                if (parado)
                {
                    tiempoparado = tiempoparado + 1 * Time.deltaTime;
                    if (tiempoparado > 0.7f)
                    {
                        parado = false;
                        tiempoparado = 0;

                    }
                }
                // For this one second collisions deal no damage, though controlador3.pespecial
                // still does.
                if (caido)
                {
                    tiempocaido = tiempocaido + 1 * Time.deltaTime;
                    if (tiempocaido > 1)
                    {
                        caido = false;
                        tiempocaido = 0;

                    }

                }
                // A second Cylinder01 hit while golpeado is true does not restart this timer, so
                // recovery still ends one second after the first hit.
                if (golpeado)
                {
                    tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;
                    if (tiempogolpeado > 1)
                    {
                        golpeado = false;
                        tiempogolpeado = 0;

                    }



                }

            }
        }
        else
        {
            // Runs on every frame after death. Once tiempoperder passes 2 seconds it loads scene
            // index 3 and sets game.nivel to 3.
            anim.CrossFade("death");
            perdio = true;
            tiempoperder = tiempoperder + 1 * Time.deltaTime;
            if (tiempoperder > 2)
            {
                SceneManager.LoadScene(3);
                tiempoperder = 0;
                game.nivel = 3;
            }
        }




    }

    void OnCollisionEnter(Collision collision)

    {

        // Roughly half of these contacts land, taking 5 health when escudo is above 0.5. The rest
        // spawn the ecubriendo effect and cost nothing.
        if (collision.gameObject.name == "Cylinder01" && caido == false)
        {
            escudo = Random.value;


            if (escudo > 0.5f)
            {
                anim.CrossFade("hit");
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5;
                barravida.vida2 = barravida.vida2 + 5;
            }
            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
            }
        }

        // Deals 20 and starts a one-second knockdown, during which neither collider name is
        // handled.
        if (collision.gameObject.name == "SlimeBallMobile1(Clone)" && caido == false)
        {
            anim.CrossFade("shutdown");
            caido = true;
            vida = vida - 20;
            barravida.vida2 = barravida.vida2 + 20;

        }
    }





}
