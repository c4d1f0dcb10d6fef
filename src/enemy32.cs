/*
 * Drives one enemy fighter per frame. While its health is above zero it stays 1 to 2 units right
 * of game32.xw, rolls a random action when free, and times out its attack, pause, hit and
 * knockdown states. Attack2 starts a two-swing sla sequence timed by slah, tiempogolpe and izq.
 * The 0.6-to-0.8 attack fires spoder2 and sets the static poderenemy2 latch, which then disables
 * both the 0.4-to-0.8 attacks. Damage comes from controlador32.pespecial and from elbow_rt_jnt or
 * FireBeamMobile contacts, with each loss mirrored into barravida.vida2. At zero health it sets
 * perdio and loads scene 18 two seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy32 : MonoBehaviour
{

    /// <summary>
    /// Static, so all enemy32 instances share it; each living frame rewrites it from the transform.
    /// </summary>
    public static float x = 0;
    public Animation anim;
    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    /// <summary>
    /// Knockdown effect created on a FireBeamMobile hit and destroyed when caido expires.
    /// </summary>
    public GameObject scaido;
    /// <summary>
    /// Effect spawned twice by each slah sequence, half a second apart.
    /// </summary>
    public GameObject sla;
    private GameObject psespada;
    private GameObject pspuño;
    private GameObject pspatada;
    private GameObject pspoder;
    private GameObject pspoder2;
    private GameObject pcubriendo;
    private GameObject pcaido;
    private GameObject psla;
    public GameObject Sangrepokita;
    public GameObject Sangremucha;
    public GameObject Sangremaso;
    private GameObject pSangrepokita;
    private GameObject pSangreMucha;
    private GameObject psangremaso;
    private bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    /// <summary>
    /// Knockdown state; while true, both collider names are ignored and slah spawns are skipped.
    /// </summary>
    private bool caido;
    public static float y;
    public static float z;
    private bool ataque;
    private float accion;
    private bool accionactivada;
    private float tiempoaccion;
    private bool corriendo;
    /// <summary>
    /// One counter advanced by each of the bspuño, bsespada and bpspatada timers that is active.
    /// </summary>
    private float tiemposonidos;
    private bool bsespada;
    private bool bspuño;
    private bool bpspatada;
    private float escudo;
    private bool parado;
    private float tiempoparado;
    private float tiempoperder;
    /// <summary>
    /// Static latch shared by every enemy32. Once set by the spoder2 attack, rolls from 0.4 to 0.8
    /// pick nothing. Start leaves it as it is, and as a static it keeps its value across a scene
    /// reload.
    /// </summary>
    public static bool poderenemy2;
    private float tiempopoderenemy2;
    public static bool perdio;
    /// <summary>
    /// Seconds into the current slah sequence.
    /// </summary>
    private float tiempogolpe;
    /// <summary>
    /// Records that the half-second sla already spawned, so it fires once per sequence.
    /// </summary>
    private bool izq;
    /// <summary>
    /// True from an Attack2 roll until the second sla spawns; idle, run and the other rolls clear
    /// it.
    /// </summary>
    private bool slah;
    private float vida = 300;


    void Start()
    {
        // Clears the slah sequence state and the shared bar statics. barravida.vida is set to the
        // same 300 this enemy starts with, and vida2 will collect the damage.
        izq = false;
        tiempogolpe = 0;
        slah = false;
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


        // Health at or below zero takes the death branch; a 20-point knockdown at 10 health leaves
        // -10.
        if (vida > 0)
        {
            // While controlador32.perdio is set, only "standing" plays. Movement, damage polling
            // and every timer stop advancing.
            if (controlador32.perdio)
            {
                anim.CrossFade("standing");
            }
            else
            {
                x = transform.position.x;
                // game32.xe receives the x from before this frame's movement.
                game32.xe = transform.position.x;
                if (bspuño)
                {
                    // Active timers all add to the same tiemposonidos, so two running together
                    // reach 1 second in about half the time. The first to finish resets the count
                    // for the rest.
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }
                }

                // Each setting of the flag costs 50 once and is cleared at once. It applies even
                // during a knockdown, and six specials take 300 health to 0.
                if (controlador32.pespecial)
                {
                    vida = vida - 50;
                    barravida.vida2 = barravida.vida2 + 50;
                    anim.CrossFade("recover");
                    golpeado = true;
                    pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                    controlador32.pespecial = false;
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
                // Trace: Attack2 sets slah with ataque. At about 0.5 s one sla spawns at z -11.7,
                // and at 1 s another spawns at z -12.7 and the sequence ends. ataque holds for 1.5
                // s, so the branches that clear slah cannot interrupt it. A hit or knockdown only
                // suppresses the spawns that fall inside it.
                if (slah)
                {

                    tiempogolpe = tiempogolpe + 1 * Time.deltaTime;
                    if (tiempogolpe > 0.5f && izq == false)
                    {
                        if (caido == false && golpeado == false)
                        {
                            psla = Instantiate(sla, new Vector3(transform.position.x + 1, transform.position.y + 1.5f, -11.7f), sla.transform.rotation);
                        }
                        izq = true;
                    }
                    if (tiempogolpe > 1)
                    {
                        if (caido == false && golpeado == false)
                        {
                            psla = Instantiate(sla, new Vector3(transform.position.x + 1, transform.position.y + 1.5f, -12.7f), sla.transform.rotation);
                        }
                        izq = false;
                        tiempogolpe = 0;
                        slah = false;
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
                    // Stands while strictly between xw+1 and xw+2. Strictly below xw+1 it steps
                    // right 0.1 per frame with no clip change; at exactly xw+1, or at xw+2 and
                    // beyond, it runs left.
                    if (x < game32.xw + 2 && x > game32.xw + 1)
                    {
                        anim.CrossFade("idle");
                        corriendo = false;
                        slah = false;
                    }
                    else if (x < game32.xw + 2 && x < game32.xw + 1)
                    {
                        transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, transform.position.z);
                        corriendo = true;
                    }
                    else
                    {
                        anim.CrossFade("run");
                        transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);
                        corriendo = true;
                        slah = false;
                    }
                }

                // Above 0.8 (about 20%) it pauses. From 0.1 to 0.2 it plays attack3 with spoder,
                // 0.2 to 0.4 plays attack1, 0.4 to 0.6 plays attack2 with the slah sequence, and
                // 0.6 to 0.8 fires spoder2. Below 0.1, on an exact boundary, or in 0.4 to 0.8
                // after poderenemy2 is set, nothing is chosen, and the next frame rolls again.
                if (!ataque && !corriendo && !caido && !golpeado && !parado)
                {
                    accion = Random.value;

                    if (accion > 0.8f)
                    {
                        anim.CrossFade("idle");
                        parado = true;
                        slah = false;
                    }

                    if (accion > 0.1f && accion < 0.2f)
                    {
                        anim.CrossFade("attack3");
                        ataque = true;
                        pspoder = Instantiate(spoder, new Vector3(transform.position.x - 1, transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
                        // Setting bpspatada starts the shared one-second sound timer for this
                        // branch as well.
                        bpspatada = true;
                        slah = false;
                    }

                    if (accion > 0.2f && accion < 0.4f)
                    {
                        anim.CrossFade("attack1");
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        slah = false;
                    }


                    // Gated by poderenemy2, so the slah sequence is only available until the
                    // spoder2 attack has fired.
                    if (accion > 0.4f && accion < 0.6f && !poderenemy2)
                    {
                        anim.CrossFade("attack2");
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        if (slah == false)
                        {
                            slah = true;

                        }
                    }

                    if (accion > 0.6f && accion < 0.8f && !poderenemy2)
                    {
                        anim.CrossFade("attack3");
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        // spoder2 spawns 2 units left and 2.5 units up, using spoder's rotation.
                        pspoder2 = Instantiate(spoder2, new Vector3(transform.position.x - 2, transform.position.y + 2.5f, -12.7f), spoder.transform.rotation);
                        poderenemy2 = true;
                        slah = false;
                    }
                }

                // ataque blocks movement and rolling for a little over 1.5 seconds, longer than
                // the slah sequence.
                if (ataque)
                {
                    tiempoaccion = tiempoaccion + 1 * Time.deltaTime;
                    if (tiempoaccion > 1.5)
                    {
                        ataque = false;
                        tiempoaccion = 0;
                    }
                }

                // Refreshed after movement so x, y and z hold this frame's final position.
                x = transform.position.x;
                y = transform.position.y;
                z = transform.position.z;

                // parado blocks only the roll; distance correction continues during the roughly
                // 0.7-second pause.
                if (parado)
                {
                    tiempoparado = tiempoparado + 1 * Time.deltaTime;
                    if (tiempoparado > 0.7f)
                    {
                        parado = false;
                        tiempoparado = 0;

                    }
                }
                // Ending the knockdown also removes the scaido effect spawned with it.
                if (caido)
                {
                    tiempocaido = tiempocaido + 1 * Time.deltaTime;
                    if (tiempocaido > 1)
                    {
                        caido = false;
                        Destroy(pcaido);
                        tiempocaido = 0;

                    }

                }
                // Further elbow_rt_jnt hits set golpeado again without resetting tiempogolpeado,
                // so recovery ends one second after the first hit.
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
            // Repeats every frame once dead. After tiempoperder passes 2 seconds, scene index 18
            // loads.
            anim.CrossFade("Death");
            perdio = true;
            tiempoperder = tiempoperder + 1 * Time.deltaTime;
            if (tiempoperder > 2)
            {
                SceneManager.LoadScene(18);
                tiempoperder = 0;
            }
        }




    }

    void OnCollisionEnter(Collision collision)

    {

        // Skipped during a knockdown. escudo above 0.5 costs 5 health and plays "hit"; otherwise
        // the ecubriendo effect spawns with no damage.
        if (collision.gameObject.name == "elbow_rt_jnt" && caido == false)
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

        // Deals 20, spawns scaido 2 units right and starts a one-second knockdown in which neither
        // collider name is handled.
        if (collision.gameObject.name == "FireBeamMobile(Clone)" && caido == false)
        {
            pcaido = Instantiate(scaido, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
            anim.CrossFade("recover");
            caido = true;
            vida = vida - 20;
            barravida.vida2 = barravida.vida2 + 20;

        }



    }





}
