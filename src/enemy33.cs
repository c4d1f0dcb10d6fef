/*
 * Drives a boss fighter through a legacy Animation component as a per-frame state machine in
 * Update. Each frame it publishes its position to statics and game33.xe, runs down effect and
 * state timers, walks to hold a gap from game33.xw, and when idle rolls Random.value to pause or
 * start one of four attacks that spawn effect prefabs. OnCollisionEnter and the static
 * controlador33.pespecial flag take health, and each loss is added to barravida.vida2. Start must
 * run first to reset the shared barravida values; once vida reaches 0 the death branch loads scene
 * 3 after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy33 : MonoBehaviour
{

    public Animation anim;
    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    public GameObject scaido;
    public GameObject sla;
    GameObject psespada;
    GameObject pspuño;
    GameObject pspatada;
    GameObject pspoder;
    GameObject pspoder2;
    GameObject pcubriendo;
    GameObject pcaido;
    GameObject psla;

    public GameObject Sangrepokita;
    public GameObject Sangremucha;
    public GameObject Sangremaso;
    GameObject pSangrepokita;
    GameObject pSangreMucha;
    GameObject psangremaso;
    /// <summary>
    /// Start sets this to 300, matching barravida.vida. vida2 grows by whatever vida loses, so two
    /// landed elbow hits and one fire beam leave vida at 270 and vida2 at 30.
    /// </summary>
    private float vida = 500f;
    private bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    private bool caido;
    /// <summary>
    /// Static copies of the position that other scripts can read without a reference. x is written
    /// twice per frame, before and after movement.
    /// </summary>
    public static float x = 0;
    public static float y;
    public static float z;
    private bool ataque;
    private float accion;
    private bool accionactivada;
    private float tiempoaccion;
    bool corriendo;
    float tiemposonidos;
    bool bsespada;
    bool bspuño;
    bool bpspatada;
    private float escudo;
    bool parado;
    float tiempoparado;
    float tiempoperder;
    /// <summary>
    /// Set on every frame of the death branch; Start clears it.
    /// </summary>
    public static bool perdio;
    /// <summary>
    /// Static flag that stops a second Attack2 while it is true; within this class only Start
    /// clears it.
    /// </summary>
    public static bool poderenemy2;
    float tiempopoderenemy2;
    float tiempogolpe;
    /// <summary>
    /// Set by Attack7 so that the sla effect spawns 0.8 s later.
    /// </summary>
    bool slah;


    // Use this for initialization
    void Start()
    {
        // barravida fields are static, so they keep their values across scene loads unless they
        // are reset here.
        poderenemy2 = false;
        tiempopoderenemy2 = 0;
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
        if (vida > 0)
        {
            // While controlador33 reports its loss, the boss only plays Victory. Timers, movement,
            // attack rolls and pespecial damage all pause.
            if (controlador33.perdio)
            {
                anim.CrossFade("Victory");
            }
            else
            {



                x = this.transform.position.x;
                game33.xe = this.transform.position.x;
                // bspuño, bsespada and bpspatada share tiemposonidos, so each set flag adds
                // deltaTime once per frame. With one flag set, its effect is destroyed about one
                // second later.
                if (bspuño)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }
                }
                // The flag is consumed by the reset below, so each time it is raised the boss
                // loses exactly 50 health once. This happens even if it is already golpeado or
                // caido.
                if (controlador33.pespecial ==true)
                {
                    vida = vida -50;
                    barravida.vida2 =barravida.vida2 +50 ;
                    anim.CrossFade("Recover");
                    golpeado = true;
                    pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y +1 , -12.7f), Sangrepokita.transform.rotation);
                    controlador33.pespecial = false;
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
                // Attack7 holds ataque for 1.5 s, so this fires inside the attack. The effect is
                // skipped if the boss was hit or knocked down in the meantime, but slah is cleared
                // either way.
                if (slah)
                {
                    tiempogolpe = tiempogolpe + 1 * Time.deltaTime;
                    if (tiempogolpe > 0.8)
                    {
                        if (caido==false && golpeado==false)
                        {
                            psla = Instantiate(sla, new Vector3(this.transform.position.x, this.transform.position.y + 1.5f, -11.7f), sla.transform.rotation);
                        }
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

                // This only runs while free to move. If x is within the band (xw+1, xw+2) the boss
                // stands still; closer it steps 0.1 units right per frame, farther 0.1 units left.
                // The step is per frame, not per second, so walking speed depends on frame rate.
                if (ataque == false && golpeado == false && caido == false)
                {
                    if (x < game33.xw + 2 && x> game33.xw+1 )
                    {
                        anim.CrossFade("Standby");
                       
                        corriendo = false;
                        slah = false;
                    }
                    
                    else if (x < game33.xw + 2 && x< game33.xw+1 )
                    {
                        this.transform.position = new Vector3(this.transform.position.x + 0.1f, this.transform.position.y, this.transform.position.z);
                        corriendo = true;
                    }
                    else
                    {
                        anim.CrossFade("Run");
                        this.transform.position = new Vector3(this.transform.position.x - 0.1f, this.transform.position.y, this.transform.position.z);
                       
                        corriendo = true;
                        slah = false;
                    }
                
               


                }

                // Runs after movement, so corriendo reflects this frame; it needs the boss inside
                // the band and not pausing. Random.value lies in [0,1]: above 0.8 means a pause,
                // 0.1–0.2 Roar, 0.2–0.4 Attack1, 0.4–0.6 Attack2 and 0.6–0.8 Attack7.
                if (ataque == false && corriendo == false && caido == false && golpeado == false && parado == false)
                {
                    // Some rolls select nothing, so a fresh roll is made next frame. These are
                    // values at or below 0.1, exact bounds such as 0.4, and 0.4–0.6 while
                    // poderenemy2 is set. For example, 0.05 leaves the boss idle for one frame.
                    accion = Random.value;

                    if (accion > 0.8f)
                    {
                      
                        anim.CrossFade("Standby");
                        // parado keeps the boss out of this roll for 0.7 s.
                        parado = true;
                        slah = false;

                    }
                    if (accion > 0.1f && accion < 0.2f)
                    {
                        anim.CrossFade("Roar");
                        ataque = true;
                        pspoder = Instantiate(spoder, new Vector3(this.transform.position.x - 1f, this.transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
                        slah = false;
                    }
                    if (accion > 0.2f && accion < 0.4f)
                    {

                        anim.CrossFade("Attack1");
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2f, this.transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        slah = false;
                    }

                    if (accion > 0.6f && accion < 0.8f)
                    {

                        anim.CrossFade("Attack7");
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2f, this.transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        slah = true;
                    }
                    if (accion > 0.4f && accion < 0.6f && !poderenemy2)
                    {
                        anim.CrossFade("Attack2");
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2f, this.transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        pspoder2 = Instantiate(spoder2, new Vector3(this.transform.position.x - 1f, this.transform.position.y, -12.7f), spoder.transform.rotation);
                        poderenemy2 = true;
                        slah = false;
                    }
                }

                // ataque blocks both movement and new rolls, so each attack commits the boss for
                // 1.5 s.
                if (ataque == true)
                {
                    tiempoaccion = tiempoaccion + 1 * Time.deltaTime;
                    if (tiempoaccion > 1.5)
                    {

                        ataque = false;
                        tiempoaccion = 0;
                    }
                }


                // Read again after movement so the statics hold this frame's final position.
                x = this.transform.position.x;
                y = this.transform.position.y;
                z = this.transform.position.z;

                if (parado == true)
                {
                    tiempoparado = tiempoparado + 1 * Time.deltaTime;
                    if (tiempoparado > 0.7f)
                    {

                        parado = false;
                        tiempoparado = 0;
                    }
                }
                // A knockdown lasts just over one second, and its scaido copy is destroyed when it
                // ends.
                if (caido == true)
                {
                    tiempocaido = tiempocaido + 1 * Time.deltaTime;
                    if (tiempocaido > 1f)
                    {
                        Destroy(pcaido);
                        caido = false;
                        tiempocaido = 0;
                    }
                }
                // While golpeado the boss neither moves nor attacks, but it can still take further
                // elbow hits.
                if (golpeado == true)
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
        else{
            // Death path. perdio tells other scripts the boss lost. After 2 s scene 3 loads and
            // game.nivel becomes 3.
            anim.CrossFade("Death1");
            perdio = true;
            // Death1 is requested again every frame. tiempoperder sums deltaTime, so the load
            // comes about two seconds after vida drops to 0 or below.
            tiempoperder=tiempoperder+1 * Time.deltaTime;
            if(tiempoperder>2){
                SceneManager.LoadScene(3);
                tiempoperder=0;
					game.nivel =3;
            }
        }
    }
    /// <summary>
    /// Damage comes only from colliders with these exact names. Unity adds "(Clone)" to the names
    /// of instantiated copies, which lets the beam check match spawned projectiles. Both checks are
    /// skipped while caido.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.name == ("elbow_rt_jnt") && caido == false)
        {
            
            // 50% roll: above 0.5 the hit lands for 5 damage; otherwise a guard effect spawns and
            // vida is untouched.
            escudo = Random.value;
            if (escudo >0.5f)
            {
                anim.CrossFade("Beaten");
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y +1 , -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5;
                barravida.vida2 =barravida.vida2 +5 ;
            }
            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(this.transform.position.x, this.transform.position.y, -12.7f), this.transform.rotation);
            }
        }
       
        if (collision.gameObject.name == ("FireBeamMobile(Clone)") && caido == false)
        {
                // A fire beam costs 20 and, through caido, turns off both collision checks for one
                // second.
                pcaido = Instantiate(scaido, new Vector3(this.transform.position.x +2, this.transform.position.y , -12.7f), sespada.transform.rotation);
                anim.CrossFade("Recover");
                caido = true;
                vida = vida -20 ;
                barravida.vida2 =barravida.vida2 +20;
        }
    }


}
