/*
 * Drives a boss fighter through an Animator's bool parameters with a per-frame loop in Update.
 * Each frame it publishes its position to statics and game34.xe, runs down effect and state
 * timers, walks to hold a gap from game34.xw, and when idle rolls Random.value to pause or start
 * one of four attacks that spawn effect prefabs. OnCollisionEnter compares the other collider's
 * name against body-part and spell names. It takes 5 health with a 50% block chance, or an
 * unblockable 10 or 20, and adds each loss to barravida.vida2. Start must run first to fetch the
 * Animator and reset the shared barravida values. At vida 0 the dead bool is set and scene 3 loads
 * after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy34 : MonoBehaviour
{

    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    GameObject psespada;
    GameObject pspuño;
    GameObject pspatada;
    GameObject pspoder;
    GameObject pspoder2;
    GameObject pcubriendo;

    public GameObject Sangrepokita;
    public GameObject Sangremucha;
    public GameObject Sangremaso;
    GameObject pSangrepokita;
    GameObject pSangreMucha;
    GameObject psangremaso;
    /// <summary>
    /// Start sets this to 300, so the boss falls after 60 landed 5-point hits or 15 spell hits.
    /// </summary>
    private float vida = 500f;
    private bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    private bool caido;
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
    /// <summary>
    /// Fetched in Start from the same object. Every animation change in Update and in the collision
    /// handler goes through its bools.
    /// </summary>
    Animator animacion;
    float tiempoperder;
    public static bool perdio;
    /// <summary>
    /// Static; set when the kameja2 power spawns, and while it stays true no further kameja2 is
    /// rolled. Start clears it.
    /// </summary>
    public static bool poderenemy2;
    float tiempopoderenemy2;


    // Use this for initialization
    void Start()
    {
        // Start runs before the first Update, which uses animacion on every frame.
        animacion = GetComponent<Animator>();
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
            // While controlador34 reports its loss, only victoria is set; timers, movement and
            // attack rolls stop.
            if (controlador34.perdio)
            {
                animacion.SetBool("victoria", true);
            }
            else
            {



                x = this.transform.position.x;
                game34.xe = this.transform.position.x;
                // The three effect flags share tiemposonidos, so each set flag adds deltaTime once
                // per frame. With one flag set, its effect is destroyed about one second later.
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

                if (ataque == false && golpeado == false && caido == false)
                {
                    // Inside the exclusive band (xw+1, xw+2) the boss stands still. This is the
                    // only movement branch that clears every action bool, including run and
                    // golpeado.
                    if (x < game34.xw + 2 && x> game34.xw+1 )
                    {
                        animacion.SetBool("patada", false);
                        animacion.SetBool("noqueado", false);
                        animacion.SetBool("puño", false);
                        animacion.SetBool("kameja", false);
                        animacion.SetBool("kameja2", false);
                        animacion.SetBool("run", false);
                        animacion.SetBool("golpeado", false);
                        corriendo = false;
                    }
                    else if (x < game34.xw + 2 && x < game34.xw+1)
                    {
                        this.transform.position = new Vector3 (this.transform.position.x + 0.1f, this.transform.position.y, this.transform.position.z);
                        corriendo = true;

                    }
                    else
                    {
                        // Beyond xw+2 the boss runs left 0.1 per frame. The step is per frame, so
                        // speed depends on frame rate.
                        animacion.SetBool("run", true);
                        this.transform.position = new Vector3(this.transform.position.x - 0.1f, this.transform.position.y, this.transform.position.z);
                        corriendo = true;
                    }
                }

                // Rolls only when the boss is in the band and not pausing. Above 0.8 means a
                // pause, 0.1–0.2 kameja, 0.2–0.4 puño, 0.4–0.6 kameja2 (only while poderenemy2 is
                // clear) and 0.6–0.8 patada. Other values, such as 0.05 or exactly 0.4, pick
                // nothing and roll again next frame.
                if (ataque == false && corriendo == false && caido == false && golpeado == false && parado == false)
                {
                    accion = Random.value;

                    // The pause also clears every action bool. An attack bool that was set stays
                    // true until this branch or the standby band resets it.
                    if (accion > 0.8f)
                    {
                        animacion.SetBool("patada", false);
                        animacion.SetBool("noqueado", false);
                        animacion.SetBool("puño", false);
                        animacion.SetBool("kameja", false);
                        animacion.SetBool("kameja2", false);
                        animacion.SetBool("run", false);
                        animacion.SetBool("golpeado", false);
                        parado = true;

                    }
                    if (accion > 0.1f && accion < 0.2f)
                    {
                        animacion.SetBool("kameja", true);
                        ataque = true;
                        pspoder = Instantiate(spoder, new Vector3(this.transform.position.x - 1f, this.transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
                    }
                    if (accion > 0.2f && accion < 0.4f)
                    {

                        animacion.SetBool("puño", true);
                        // This hitbox spawns at z 0, while the other spawned effects use -12.7 or
                        // -11.7.
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2f, this.transform.position.y, 0), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                    }
                    if (accion > 0.4f && accion < 0.6f && !poderenemy2)
                    {

                        animacion.SetBool("kameja2", true);
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2f, this.transform.position.y, 0), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        // spoder2 appears 2 units left of and 5 above the boss, at z -11.7.
                        pspoder2 = Instantiate(spoder2, new Vector3(this.transform.position.x - 2f, this.transform.position.y + 5f, -11.7f), spoder.transform.rotation);
                        poderenemy2 = true;
                    }

                    if (accion > 0.6f && accion < 0.8f)
                    {

                        animacion.SetBool("patada", true);
                        ataque = true;
                        bpspatada = true;
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2f, this.transform.position.y, 0), sespada.transform.rotation);


                    }
                }

                // ataque ends after 1 s, which frees movement and the next roll; the attack bools
                // are not reset here.
                if (ataque == true)
                {
                    tiempoaccion = tiempoaccion + 1 * Time.deltaTime;
                    if (tiempoaccion > 1)
                    {

                        ataque = false;
                        tiempoaccion = 0;
                    }
                }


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
                // Each timer here keeps its state for just over one second. Nothing is destroyed
                // when caido ends.
                if (caido == true)
                {
                    tiempocaido = tiempocaido + 1 * Time.deltaTime;
                    if (tiempocaido > 1)
                    {

                        caido = false;
                        tiempocaido = 0;
                    }
                }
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
            // dead is set on every frame of this branch. Once about 2 s of deltaTime have built
            // up, scene 3 loads.
            animacion.SetBool("dead", true);
            perdio = true;
            tiempoperder=tiempoperder+1 * Time.deltaTime;
            if(tiempoperder>2){
                SceneManager.LoadScene(3);
                tiempoperder=0;
            }
        }
    }
    /// <summary>
    /// Each name test is separate, and a collider's name matches at most one of them. Unity adds
    /// "(Clone)" to the names of instantiated copies, which lets the spell checks match spawned
    /// projectiles.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        // The toe hit has no caido check and sets both golpeado and caido, so it costs 10 even
        // while the boss is down. For the next second the other named hits are ignored, but
        // further toe hits still land: two toe hits in that second take vida from 300 to 280.
        if (collision.gameObject.name == ("Bip02_R_Toe0Nub"))
        {
            animacion.SetBool("golpeado", true);
            golpeado = true;
            caido = true;
            // Blood spawns 2 units above the boss here, against 1 for the other hits.
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y +2 , -12.7f), Sangremucha.transform.rotation);
            vida = vida - 10;
            barravida.vida2 =barravida.vida2 +10 ;
        }
        if (collision.gameObject.name == ("Bip02_R_Finger3") && caido == false)
        {
            // 50% roll: above 0.5 the hit costs 5 and sets golpeado; otherwise a guard effect
            // spawns and vida is untouched. The achal, achar and Bip02_L_Finger2 checks follow the
            // same rule.
            escudo = Random.value;
            if (escudo >0.5f)
            {
                animacion.SetBool("golpeado", true);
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
        if (collision.gameObject.name == ("achal") && caido == false)
        {
            escudo = Random.value;
            if (escudo >0.5f)
            {
                animacion.SetBool("golpeado", true);
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5;
                barravida.vida2 =barravida.vida2 +5 ;
            }
            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(this.transform.position.x, this.transform.position.y, -12.7f), this.transform.rotation);
            }
        }
        if (collision.gameObject.name == ("achar") && caido == false)
        {
            escudo = Random.value;
            if (escudo >0.5f)
            {
                animacion.SetBool("golpeado", true);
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
        // Frost and fire spells cost 20 and set caido, which stops movement, attack rolls and most
        // collision checks for one second. Only the Animator bool golpeado is set, not the field.
        if (collision.gameObject.name == ("FrostWaveMobile(Clone)") && caido == false)
        {
            animacion.SetBool("golpeado", true);
            caido = true;
            vida = vida - 20 ;
            barravida.vida2 += 20;
        }
        if (collision.gameObject.name == ("Bip02_L_Finger2") && caido == false)
        {
            escudo = Random.value;
            if (escudo >0.5f)
            {
                animacion.SetBool("golpeado", true);
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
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
            animacion.SetBool("golpeado", true);
            caido = true;
            vida = vida -20 ;
            barravida.vida2 =barravida.vida2 +20;

        }
        // Lightning sets golpeado but not caido, so other named hits still land during its
        // one-second stun.
        if (collision.gameObject.name == ("LightningCloudMobile(Clone)") && caido == false)
        {
            animacion.SetBool("golpeado", true);
            golpeado = true;
            vida = vida -20 ;
            barravida.vida2 =barravida.vida2 +20;

        }
    }


}
