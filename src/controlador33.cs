/*
 * Controls a touch-driven player fighter against enemy33. Update refills energy, applies the
 * enemy33 projectile flag, and ticks the timers that end attacks, stun, knockdown and spawned
 * effects. It also walks the fighter to a spot just left of game33.xe and turns touches into a
 * block, tap combos and swipe attacks. vida and poder hold health and energy, and every change is
 * copied to the static barravida fields, so the two must move together. OnCollisionEnter applies
 * damage from a slime ball clone and a named cylinder, and once health is gone input stops and
 * scene 2 loads after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controlador33 : MonoBehaviour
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
    /// Instances spawned from the prefabs above. psespada and pspuño are held so Update can destroy
    /// them about a second after each swing.
    /// </summary>
    GameObject psespada;
    GameObject pspuño;
    GameObject pspatada;
    GameObject pspoder;
    GameObject pspoder2;
    GameObject pecubriendo;
    GameObject psla;
    /// <summary>
    /// Screen point where touch 0 went down. The release point is compared with it to size a swipe
    /// in pixels.
    /// </summary>
    private Vector2 PosicionInicial;
    public static float x = 0;
    
    [SerializeField] private float SwipMinY;
    [SerializeField] private float SwipMinX;

    /// <summary>
    /// Attack lock, true for 1.5 s after any tap or swipe attack. It stops new taps and the
    /// automatic walk.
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
    /// Knockdown, ended together with golpeado after 3 s. While it is set, collisions deal no
    /// damage and no attack starts.
    /// </summary>
    bool caido;
    bool corriendo;
    bool cubriendo;
    bool cubrido;
    /// <summary>
    /// Shared by the three effect timers. Every active flag adds deltaTime each frame, and the
    /// first to pass its limit sets the counter back to 0 for all of them.
    /// </summary>
    float tiemposonidos;
    bool bsespada;
    bool bspuño;
    bool bpspatada;
    int golpe = 1;
    /// <summary>
    /// Health, copied into barravida.vida on every change. Once it is 0 or less, Update runs only
    /// the death sequence.
    /// </summary>
    float vida = 300;
    /// <summary>
    /// Energy for the swipe attacks, starting at 256, the level where regeneration stops.
    /// barravida.vida3 follows every change.
    /// </summary>
    float poder = 256;
    float tiempopoder;
    float tiempoperder;
    public static bool perdio;
    public static bool pespecial;
    /// <summary>
    /// Raised by the meleeA swing, but it refuses no input. After 0.8 s Update respawns spoder and
    /// lowers it. Start does not reset it, so it begins at its default of false.
    /// </summary>
    bool slah;
    float tiempogolpe;
    // Start is called before the first frame update
    void Start()
    {
        // Statics survive a scene reload, so Start resets them together with the instance state.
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
        tiempoperder = 0f;
        vida = 300;
        poder = 256;
        tiemposonidos = 0f;
        tiempopoder = 0f;
        tiempocaido = 0f;
        tiempogolpeado = 0f;
        tiempoataque = 0f;
        perdio = false;
        pspoder = Instantiate(spoder, new Vector3(transform.position.x+1f, transform.position.y+1.5f, -12.7f), spoder.transform.rotation);
        
    }
    
    // Update is called once per frame
    void Update()
    {
        if (vida > 0)
        {
            // After the enemy has lost, only the restart animation plays, and timers, movement and
            // input wait.
            if (enemy33.perdio)
            {
                anim.CrossFade("restart");
            }
            else
            {
                // Every 5 s with energy below 256 adds 50. A special used at 256 leaves 6, which
                // needs five refills, about 25 s, to reach 256 again. The clock runs on while
                // energy is full, so the first refill after spending may come on the next frame.
                tiempopoder = tiempopoder + 1 * Time.deltaTime;
                if(tiempopoder>5 && poder < 256)
                {
                    poder = poder + 50;
                    barravida.vida3 +=50;
                    tiempopoder = 0;
                }

                // A one-shot flag from enemy33. It costs 5 health and is cleared here so it lands
                // once, and neither blocking nor knockdown stops it.
                if (enemy33.poderenemy2)
                {
                    vida = vida - 5;
                    barravida.vida -=5;
                    enemy33.poderenemy2 = false;
                    anim.CrossFade("hit");
                    golpeado = true;
                    pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                }

                // Both statics get the position from before this frame's movement.
                x = transform.position.x;
                game33.xw = transform.position.x;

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
                // 0.8 s after meleeA, spawns a fresh spoder at the fighter's current position.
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
                // The kick effect uses a 1 s limit here, the same as punch and sword.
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
                // Stun lasts 1 s from the first hit. A hit during it sets the flag again without
                // restarting the count.
                if (golpeado)
                {
                    tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;

                    if (tiempogolpeado > 1)
                    {
                        golpeado = false;
                        tiempogolpeado = 0;
                    }
                }
                // Advances 0.1 units per frame until x lies strictly inside (xe-2, xe-1), and
                // steps back when past it.
                if (!ataque && !golpeado && !caido)
                {
                    if (x > game33.xe - 2 && x < game33.xe - 1)
                    {
                        anim.CrossFade("idle");
                        corriendo = false;
                    }
                    else if (x > game33.xe - 2 && x > game33.xe - 1)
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
                // Two moving touches mean blocking. The shield spawns once per hold, guarded by
                // cubrido, and the return skips tap and swipe handling this frame. Any other touch
                // state ends the block and destroys the shield.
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
                // Only touch 0 is read. A press stores its start point and opens a melee swing,
                // and a release measures the swipe from that point.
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
                                if (!ataque && !caido && !golpeado)
                                {
                                    anim.CrossFade("meleeA");
                                    ataque = true;
                                    golpe = 2;
                                    psespada = Instantiate(sespada, new Vector3(transform.position.x + 2, transform.position.y, -12.7f), sespada.transform.rotation);
                                    bsespada = true;
                                    slah = true;
                                }
                            }
                            // meleeA has just set ataque, so this test fails in the same frame,
                            // and a single press never plays both swings.
                            if (golpe == 2)
                            {
                                if (!ataque && !caido && !golpeado)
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
                        // The two axes are tested separately, so a diagonal release can fire both.
                        // The special comes first, so from 256 energy a down-right swipe leaves 6
                        // and the shot's energy test fails.
                        float distanciaVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, PosicionInicial.y, 0)).magnitude; //Calculo la magnitud del deslizamiento a lo largo de y

                        if (distanciaVertical > SwipMinY)
                        {
                            float direccion = Mathf.Sign(touch.position.y - PosicionInicial.y); //Pregunta la direccion del deslizamiento 
                            if (direccion < 0) //Si es hacia abajo salta
                            {
                                // Needs 250 energy and deducts it.
                                if (!caido && !golpeado && poder >= 250)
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
                                // Exactly 50 energy is refused. golpe returns to 1 so the next tap
                                // opens with meleeA, and this shot sets no extra lock, so taps
                                // resume once ataque clears.
                                if (!caido && !golpeado && poder > 50)
                                {
                                    anim.CrossFade("shoot");
                                    ataque = true;
                                    golpe = 1;
                                    bpspatada = true;
                                    poder = poder - 50;
                                    barravida.vida3 -= 50;
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Death plays each frame. Past 1.8 s game.anuncio is raised if it is not already set,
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
    void OnCollisionEnter(Collision collision)
    {
        // A slime ball clone knocks the fighter down for 3 s and takes 30 health. Blocking or an
        // existing knockdown stops it, and names must match exactly, including the (Clone) suffix.
        if (collision.gameObject.name == "SlimeBallMobile(Clone)" && !caido && !cubriendo)
        {
            anim.CrossFade("shutdown");
            caido = true;
            vida = vida - 30;
            barravida.vida -= 30;
        }
        // A part named Cylinder01 costs 20 health and a 1 s stun, under the same blocking and
        // knockdown rules.
        if (collision.gameObject.name == "Cylinder01" && !caido && !cubriendo)
        {
            anim.CrossFade("hit");
            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 20;
            barravida.vida -= 20;
        }
    }

   
}
