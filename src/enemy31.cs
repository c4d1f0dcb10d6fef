/*
 * Runs one enemy fighter per frame. While its health is above zero it holds a 1-to-2 unit gap from
 * game31.xw, rolls a random action when free, and times out its attack, pause, hit and knockdown
 * states. Its Attack1 choice starts a two-swing sequence, driven by slah, tiempogolpe and izq,
 * that spawns sla effects half a second apart. Damage comes from controlador31.pespecial and from
 * contacts with elbow_rt_jnt or FireBeamMobile clones, and every loss is mirrored into
 * barravida.vida2. At zero health it plays Death, sets perdio and loads scene 17 two seconds
 * later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy31 : MonoBehaviour
{

    /// <summary>
    /// Static, so one value is shared by all enemy31 instances; it is refreshed from the transform
    /// on each living frame.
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
    /// Knockdown effect, spawned on a FireBeamMobile hit and destroyed when caido times out.
    /// </summary>
    public GameObject scaido;
    /// <summary>
    /// Effect spawned twice by the slah sequence, first at z -11.7 and then at z -12.7.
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
    /// Knockdown state; while true, OnCollisionEnter ignores both collider names and the slah
    /// spawns are skipped.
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
    /// One counter shared by the bspuño, bsespada and bpspatada timers.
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
    /// True from an Attack1 roll until the second sla spawns at the one-second mark. The idle and
    /// run branches and every other roll clear it.
    /// </summary>
    private bool slah;
    /// <summary>
    /// Seconds since the current slah sequence began.
    /// </summary>
    private float tiempogolpe;
    /// <summary>
    /// Marks that the half-second sla has already fired, so it spawns only once per sequence.
    /// </summary>
    private bool izq;
    public static bool perdio;
    /// <summary>
    /// Start overwrites this with 300 before the first Update.
    /// </summary>
    private float vida = 300;


    void Start()
    {
        // Resets the shared health-bar statics. From here vida2 accumulates every point of damage
        // this enemy takes.
        barravida.vida = 300;
        barravida.vida2 = 0;
        barravida.vida3 = 256;
        barravida.vidadec = 0;
        corriendo = false;
        caido = false;
        golpeado = false;
        ataque = false;
        izq = false;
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


        // Health at or below zero takes the death branch. Hits can push it negative, e.g. 15 left
        // minus a 20-point knockdown gives -5.
        if (vida > 0)
        {
            // While controlador31.perdio is true, only "Victory" plays. Movement, damage polling
            // and all timers pause.
            if (controlador31.perdio == true)
            {
                anim.CrossFade("Victory");

            }
            else
            {
                x = transform.position.x;
                // Published before movement, so game31.xe holds this frame's starting x.
                game31.xe = transform.position.x;
                if (bspuño)
                {
                    // All three sound timers add deltaTime to the same tiemposonidos, so two
                    // active flags make it grow twice as fast. Whichever passes 1 second first
                    // resets it for the others.
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }
                }

                // Consumed once per setting for 50 damage, whatever the knockdown or hit state;
                // clearing it prevents a repeat next frame.
                if (controlador31.pespecial)
                {
                    vida = vida - 50;
                    barravida.vida2 = barravida.vida2 + 50;
                    anim.CrossFade("recover");
                    golpeado = true;
                    pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                    controlador31.pespecial = false;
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
                // Trace: Attack1 sets slah and ataque together. About 0.5 s later the first sla
                // appears; at 1 s the second appears and the sequence resets. ataque lasts 1.5 s,
                // so the movement and roll branches that clear slah cannot cut the sequence short.
                // A hit or knockdown in between only suppresses the spawns, while the timer keeps
                // running.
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
                    // Between xw+1 and xw+2 the enemy stands. Strictly below xw+1 it steps right
                    // 0.1 per frame without changing clip, and otherwise it runs left. Exactly
                    // xw+1 matches neither of the first two tests, so it also runs left. Example:
                    // with xw at 0 and x at 3, it runs until x drops below 2.
                    if (x < game31.xw + 2 && x > game31.xw + 1)
                    {
                        anim.CrossFade("Standby");
                        corriendo = false;
                        slah = false;
                    }
                    else if (x < game31.xw + 2 && x < game31.xw + 1)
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

                // Above 0.6 (about 40%) it pauses, 0.1 to 0.2 roars with spoder, 0.2 to 0.4 starts
                // Attack1 and the slah sequence, and 0.4 to 0.6 plays Attack2. Values below 0.1 or
                // exactly on a boundary pick nothing, and the next frame rolls again.
                if (!ataque && !corriendo && !caido && !golpeado && !parado)
                {
                    accion = Random.value;

                    if (accion > 0.6f)
                    {
                        anim.CrossFade("Standby");
                        parado = true;
                        slah = false;
                    }

                    if (accion > 0.1f && accion < 0.2f)
                    {
                        anim.CrossFade("Roar");
                        ataque = true;
                        pspoder = Instantiate(spoder, new Vector3(transform.position.x - 1, transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
                        slah = false;
                    }

                    if (accion > 0.2f && accion < 0.4f)
                    {
                        anim.CrossFade("Attack1");
                        // The kick effect borrows sespada's rotation and is removed by the shared
                        // sound timer about a second later.
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        if (slah == false)
                        {
                            bpspatada = true;

                        }
                        slah = true;



                    }


                    if (accion > 0.4f && accion < 0.6f)
                    {
                        anim.CrossFade("Attack2");
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        slah = false;
                    }



                }

                // ataque blocks movement and rolling for a little over 1.5 seconds, which outlasts
                // the one-second slah sequence.
                if (ataque)
                {
                    tiempoaccion = tiempoaccion + 1 * Time.deltaTime;
                    if (tiempoaccion > 1.5)
                    {
                        ataque = false;
                        tiempoaccion = 0;
                    }
                }

                // Refreshed after movement so x, y and z reflect this frame's final position.
                x = transform.position.x;
                y = transform.position.y;
                z = transform.position.z;

                // parado only blocks rolling; distance correction still runs during the pause.
                if (parado)
                {
                    tiempoparado = tiempoparado + 1 * Time.deltaTime;
                    if (tiempoparado > 0.7f)
                    {
                        parado = false;
                        tiempoparado = 0;

                    }
                }
                // The knockdown effect lives exactly as long as caido and is destroyed when the
                // one-second timer ends.
                if (caido)
                {
                    tiempocaido = tiempocaido + 1 * Time.deltaTime;
                    if (tiempocaido > 1)
                    {
                        Destroy(pcaido);
                        caido = false;
                        tiempocaido = 0;

                    }

                }
                // Repeat elbow_rt_jnt hits while golpeado is set do not reset tiempogolpeado, so
                // recovery ends one second after the first hit.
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
            // Repeats every frame after death. After tiempoperder passes 2 seconds, scene index 17
            // is loaded.
            anim.CrossFade("Death");
            perdio = true;
            tiempoperder = tiempoperder + 1 * Time.deltaTime;
            if (tiempoperder > 2)
            {
                SceneManager.LoadScene(17);
                tiempoperder = 0;
            }
        }




    }

    void OnCollisionEnter(Collision collision)

    {

        // Ignored while knocked down. Otherwise escudo above 0.5 plays Beaten and costs 5 health,
        // and anything else spawns the ecubriendo block effect at no cost.
        if (collision.gameObject.name == "elbow_rt_jnt" && caido == false)
        {
            escudo = Random.value;


            if (escudo > 0.5f)
            {
                anim.CrossFade("Beaten");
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

        // Spawns scaido 2 units right, deals 20 and starts a one-second knockdown that shields
        // against further contacts of either name.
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
