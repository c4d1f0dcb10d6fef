/*
 * Drives a touch-controlled player fighter against enemy32. Each frame Update refills energy,
 * applies the enemy projectile flag, and runs the timers that end the attack, stun, knockdown and
 * effect states. It also walks the fighter to a spot just left of game32.xe and turns touches into
 * a block, tap combos and swipe attacks. Every change to vida and poder is repeated on the static
 * barravida fields, so the two must always move together. OnCollisionEnter applies damage from
 * named enemy parts, and at zero health input stops and scene 2 loads after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controlador32 : MonoBehaviour
{
    public Animation anim;
    
    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    public GameObject sla;
    /// <summary>
    /// Instances spawned from the prefabs above. psespada and pspuño are kept so that their timers
    /// in Update can destroy them about a second later.
    /// </summary>
    GameObject psespada;
    GameObject pspuño;
    GameObject pspatada;
    GameObject pspoder;
    GameObject pspoder2;
    GameObject pecubriendo;
    GameObject psla;
    /// <summary>
    /// Screen position where touch 0 began. The release position is measured against it to size a
    /// swipe.
    /// </summary>
    private Vector2 PosicionInicial;
    public static float x = 0;
    
    /// <summary>
    /// Minimum swipe lengths in screen pixels on each axis. A release shorter than both triggers no
    /// swipe attack.
    /// </summary>
    [SerializeField] private float SwipMinY;
    [SerializeField] private float SwipMinX;

    /// <summary>
    /// Attack lock. It stays true for 1.5 s after any attack starts, and it blocks new taps and the
    /// automatic walk until Update clears it.
    /// </summary>
    bool ataque;
    float tiempoataque;
    public static float y;
    public static float z;
    public GameObject Sangrepokita;
    public GameObject Sangremucha;
    public GameObject Sangremaso;
    GameObject pSangrepokita;
    GameObject pSangreMucha;
    GameObject psangremaso;
    bool golpeado;
    float tiempogolpeado;
    float tiempocaido;
    /// <summary>
    /// Knockdown flag, cleared together with golpeado after 3 s. While it is set, no attack starts
    /// and no collision deals damage.
    /// </summary>
    bool caido;
    bool corriendo;
    /// <summary>
    /// cubriendo means the fighter is blocking this frame. cubrido records that the shield effect
    /// for the current hold has already been spawned.
    /// </summary>
    bool cubriendo;
    bool cubrido;
    /// <summary>
    /// One counter shared by the three effect timers. Each active flag adds deltaTime in the same
    /// frame, and whichever passes its limit first resets the counter to 0 for all of them.
    /// </summary>
    float tiemposonidos;
    bool bsespada;
    bool bspuño;
    bool bpspatada;
    int golpe = 1;
    /// <summary>
    /// Health. Each change is repeated on barravida.vida, and at 0 or below Update runs only the
    /// death sequence.
    /// </summary>
    float vida = 300;
    /// <summary>
    /// Energy for the swipe attacks. It starts at 256, the ceiling where regeneration stops, and
    /// each change is repeated on barravida.vida3.
    /// </summary>
    float poder = 256;
    float tiempopoder;
    float tiempoperder;
    public static bool perdio;
    public static bool pespecial;

    /// <summary>
    /// Set by the right-swipe shot. While it is true, taps and the down-swipe special are refused;
    /// after 0.8 s Update spawns spoder again and clears it.
    /// </summary>
    bool slah;
    float tiempogolpe;
    // Start is called before the first frame update
    void Start()
    {
        slah = false;
        tiempogolpe = 0f;
        // Statics keep their values across a scene reload, so Start resets them along with the
        // instance state.
        pespecial = false;
        // The barravida mirrors start at the same 300 and 256 that vida and poder are given below.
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
        tiempoperder = 0f;
        vida = 300;
        poder = 256;
        tiemposonidos = 0f;
        tiempopoder = 0f;
        tiempocaido = 0f;
        tiempogolpeado = 0f;
        tiempoataque = 0f;
        perdio = false;
        // Spawns the spoder effect once at start, 1 unit right and 1.5 up. Every spawn in this
        // script uses a fixed z of -12.7.
        pspoder = Instantiate(spoder, new Vector3(transform.position.x+1f, transform.position.y+1.5f, -12.7f), spoder.transform.rotation);
        
    }
    
    // Update is called once per frame
    void Update()
    {
        if (vida > 0)
        {
            // Once the enemy has lost, the fighter only plays restart each frame, and timers,
            // movement and input are all skipped.
            if (enemy32.perdio)
            {
                anim.CrossFade("restart");
            }
            else
            {
                // Adds 50 energy each time 5 s pass while energy is below 256. Starting from 6
                // after a special, it takes five steps, about 25 s, to reach 256. The clock keeps
                // running while energy is full, so the first refill after spending can land on the
                // very next frame.
                tiempopoder = tiempopoder + 1 * Time.deltaTime;
                if(tiempopoder>5 && poder < 256)
                {
                    poder = poder + 50;
                    barravida.vida3 +=50;
                    tiempopoder = 0;
                }

                // enemy32.poderenemy2 is a one-shot flag. It costs 5 health and is cleared here so
                // the hit counts once, and unlike collisions it applies even while blocking or
                // knocked down.
                if (enemy32.poderenemy2)
                {
                    vida = vida - 5;
                    barravida.vida -=5;
                    enemy32.poderenemy2 = false;
                    anim.CrossFade("hit");
                    golpeado = true;
                    pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                }

                x = transform.position.x;
                game32.xw = transform.position.x;

                // Removes the punch effect about 1 s after it spawned. The sword and kick blocks
                // below follow the same pattern, the kick with a 0.8 s limit.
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
                if (slah)
                {
                    tiempogolpe = tiempogolpe + 1 * Time.deltaTime;
                    if(tiempogolpe > .8f)
                    {
                        pspoder = Instantiate(spoder, new Vector3(transform.position.x + 1f, transform.position.y + 1.5f, -12.7f), spoder.transform.rotation);
                        tiempogolpe = 0f;
                        slah = false;
                    }

                }
                if (bpspatada)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > .8f)
                    {
                        Destroy(pspatada);
                        bpspatada = false;
                        tiemposonidos = 0;
                    }
                }
                if (caido)
                {
                    tiempocaido = tiempocaido + 1 * Time.deltaTime;
                    if (tiempocaido > 3)
                    {
                        caido = false;
                        golpeado = false;
                        tiempocaido = 0;
                    }
                }
                // Hit stun lasts 1 s from the first hit. Another hit during it sets the flag again
                // but does not restart the timer.
                if (golpeado)
                {
                    tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;

                    if (tiempogolpeado > 1)
                    {
                        golpeado = false;
                        tiempogolpeado = 0;
                    }
                }
                // Walks right 0.1 units per frame until x is strictly between xe-2 and xe-1, then
                // idles; being past that window steps it back left.
                if (!ataque && !golpeado && !caido)
                {
                    if (x > game32.xe - 2 && x < game32.xe - 1)
                    {
                        anim.CrossFade("idle");
                        corriendo = false;
                    }
                    else if (x > game32.xe - 2 && x > game32.xe - 1)
                    {
                        transform.position = new Vector3(transform.position.x - .1f, transform.position.y, transform.position.z);
                    }
                    else
                    {
                        anim.CrossFade("walkforward");
                        transform.position = new Vector3(transform.position.x + .1f, transform.position.y, transform.position.z);
                        corriendo = true;
                    }
                }
                if (ataque)
                {
                    tiempoataque = tiempoataque + 1 * Time.deltaTime;
                    if (tiempoataque > 1.5f)
                    {
                        ataque = false;
                        tiempoataque = 0;
                    }
                }
                // Two touches that are both moving count as blocking. The shield spawns once per
                // hold, guarded by cubrido, and the return skips tap and swipe handling for the
                // frame. Any other touch state ends the block and destroys the shield.
                if (Input.touchCount == 2)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        if (Input.GetTouch(1).phase == TouchPhase.Moved)
                        {
                            cubriendo = true;
                            if (!cubrido)
                            {
                                pecubriendo = Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
                                cubrido = true;
                            }
                            return;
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
                // Only touch 0 is read. A press records its start point and begins a melee swing,
                // and a release measures the swipe from that start.
                if (Input.touchCount > 0)
                {
                    Touch touch = Input.touches[0];
                    if (touch.phase == TouchPhase.Began) //Cuando toman el telefono
                    {
                        PosicionInicial = touch.position; //Toma la posicion en donde la persona da click
                        if (!ataque)
                        {
                            if (golpe == 1)
                            {
                                if (!ataque && !caido && !golpeado && !slah)
                                {
                                    anim.CrossFade("meleeA");
                                    ataque = true;
                                    golpe = 2;
                                    psespada = Instantiate(sespada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                                    bsespada = true;
                                }
                            }
                            // The meleeA branch has just set ataque, so this check fails in that
                            // frame, and one press never plays both swings.
                            if (golpe == 2)
                            {
                                if (!ataque && !caido && !golpeado && !slah)
                                {
                                    anim.CrossFade("meleeB");
                                    ataque = true;
                                    golpe = 1;
                                    pspuño = Instantiate(spuño, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                                    bspuño = true;
                                }
                            }
                        }
                    }
                    else if (touch.phase == TouchPhase.Ended) //Cuando quitan el telefono
                    {
                        // Vertical and horizontal swipes are tested separately, so one diagonal
                        // release can trigger both. The special is checked first, so from 256
                        // energy a down-right swipe leaves 6 and the shot's energy test then
                        // fails.
                        float distanciaVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, PosicionInicial.y, 0)).magnitude; //Calculo la magnitud del deslizamiento a lo largo de y

                        if (distanciaVertical > SwipMinY)
                        {
                            float direccion = Mathf.Sign(touch.position.y - PosicionInicial.y); //Pregunta la direccion del deslizamiento 
                            if (direccion < 0) //Si es hacia abajo salta
                            {
                                // Needs 250 energy and spends it.
                                if (!caido && !golpeado && poder >= 250 && !slah)
                                {
                                    anim.CrossFade("jump");
                                    ataque = true;
                                    pspoder2 = Instantiate(spoder2, new Vector3(transform.position.x + 1.5f, transform.position.y + 4, -12.7f), spoder.transform.rotation);
                                    poder = poder - 250;
                                    barravida.vida3 -=250;
                                    pespecial = true;
                                }
                            }
                        }

                        float distanciaHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(PosicionInicial.x, 0, 0)).magnitude; //Calculo la magnitud del deslizamiento a lo largo de x
                        if (distanciaHorizontal > SwipMinX)
                        {
                            float direccion = Mathf.Sign(touch.position.x - PosicionInicial.x); //Pregunta la direccion del deslizamiento 
                            if (direccion > 0) //Si es hacia la derecha
                            {
                                // Needs more than 50 energy, so exactly 50 is refused. golpe is
                                // reset so the next tap opens with meleeA.
                                if (!caido && !golpeado && poder > 50)
                                {
                                    anim.CrossFade("shoot");
                                    ataque = true;
                                    golpe = 1;
                                    bpspatada = true;
                                    poder = poder - 50;
                                    barravida.vida3 -= 50;
                                    slah = true;
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Plays death each frame. Past 1.8 s game.anuncio is raised if it is not already set,
            // and past 2 s scene index 2 loads.
            anim.CrossFade("death");
            perdio = true;
            tiempoperder = tiempoperder + 1 * Time.deltaTime;
            if (tiempoperder > 1.8f && !game.anuncio)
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
    /// Each enemy part named below costs 5 health and a hit stun, unless the fighter is blocking or
    /// already down. Names must match exactly, including any (Clone) suffix.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "Bip02_L_Finger2" && !caido && !cubriendo)
        {
            anim.CrossFade("hit");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 5;
                barravida.vida -= 5;

        }
        if (collision.gameObject.name == "Bip02_R_Finger3" && !caido && !cubriendo)
        {
            anim.CrossFade("hit");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 5;
            barravida.vida -= 5;

        }
        if (collision.gameObject.name == "Bip02_R_Toe0Nub" && !caido && !cubriendo)
        {
            anim.CrossFade("hit");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 5;
            barravida.vida -= 5;

        }
        // This hit ignores blocking. It takes 20 health.
        if (collision.gameObject.name == "LightningCloudMobile(Clone)" && !caido)
        {
            // Starts the 3 s knockdown, during which every check in this method is skipped.
            anim.CrossFade("Recover");
            caido = true;
            vida = vida - 20;
            barravida.vida -=20;
        }
    }

   
}
