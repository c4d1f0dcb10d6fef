/*
 * Drives the player fighter in one duel. Each living frame it refills power, removes sound and hit
 * effects on timers, and keeps a set gap to the left of the enemy. It also turns touches into a
 * block, a three-step tap combo or swipes that spend power. Health and power are each kept twice,
 * in private fields and in the static barravida values, and every change updates both together.
 * The fighter's x is published each frame to the static x and game21.xw, while the enemy's
 * position comes from game21.xe and its defeat from enemy21.perdio. Named collisions take health
 * and either stagger or knock down the fighter, and at zero health it plays Death, raises
 * game.anuncio and loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controlador21 : MonoBehaviour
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
    private GameObject psespada;
    private GameObject pspuño;
    private GameObject pspatada;
    private GameObject pspoder;
    private GameObject pspoder2;
    private GameObject pecubriendo;
    private GameObject pcaido;
    /// <summary>
    /// Written from transform.position.x in every living, non-winning frame. It keeps its last
    /// value once the fighter wins or dies.
    /// </summary>
    public static float x = 0;
    private GameObject psla;

    /// <summary>
    /// Screen position where the current first touch began; both swipe distances on release are
    /// measured from it.
    /// </summary>
    private Vector2 PosicionInicial;
  /// <summary>
  /// Minimum vertical and horizontal travel, in screen pixels, for a release to count as a swipe;
  /// set in the Inspector and compared with a strict greater-than.
  /// </summary>
  [SerializeField] private float SwipMinY;
  [SerializeField] private float SwipMinX;
    /// <summary>
    /// True for one second after any tap or swipe attack starts; while set, movement stops and taps
    /// cannot start a combo step.
    /// </summary>
    private bool ataque;
    private float tiempoataque;
    public static float y;
    public static float z;

    public GameObject Sangrepokita;
    public GameObject Sangremucha;
    public GameObject Sangremaso;
    private GameObject  pSangrepokita;
    private GameObject pSangreMucha;
    private GameObject psangremaso;
    /// <summary>
    /// Stagger state: set by light hits, cleared after one second or when a knockdown ends; it
    /// blocks movement and new attacks.
    /// </summary>
    private bool golpeado;
    private float tiempogolpeado = 0f;
    private float tiempocaido = 0f;
    /// <summary>
    /// Knockdown state: set by the heavy projectile and cleared after three seconds; collision
    /// damage is ignored while it is set.
    /// </summary>
    private bool caido;
    private bool corriendo;
    /// <summary>
    /// True only in frames where two touches are both stationary; collisions do no damage while it
    /// is set. cubrido keeps the shield effect from being spawned again on each of those frames.
    /// </summary>
    private bool cubriendo;
    private bool cubrido;
    /// <summary>
    /// One counter shared by all three sound-effect flags. Each active flag adds the frame's
    /// deltaTime to it, and whichever flag first sees it pass one second resets it to zero.
    /// </summary>
    private float tiemposonidos = 0f;
    private bool bsespada;
    private bool bspuño;
    private bool bpspatada;
    private float tiempopoder = 0f;
    private float tiempoperder= 0f;
    /// <summary>
    /// Next step of the tap combo: 1 plays Attack1, 2 Attack4, 3 Kick, then back to 1. A rightward
    /// swipe also resets it to 1.
    /// </summary>
    private int golpe = 1;
    public static bool perdio;
    /// <summary>
    /// Health, 300 at start and mirrored in barravida.vida; at 0 or below, Update runs only the
    /// death sequence.
    /// </summary>
    private float vida = 300f;
    /// <summary>
    /// Power, 256 at start and mirrored in barravida.vida3. It only moves in steps of 50 and 250
    /// from 256, so it always holds 6, 56, 106, 156, 206 or 256 (256 - 250 = 6, then five refills
    /// back to 256), and the refill never lifts it above 256.
    /// </summary>
    private float poder = 256f;
    public static bool pespecial;
    private float tiempogolpe;
    private bool slah;

    /// <summary>
    /// Static fields keep their values across scene loads, so perdio, pespecial and the barravida
    /// bars are reset here with the instance state; otherwise a new round would inherit the last
    /// one's values.
    /// </summary>
    void Start()
    {
        slah = false;
        pespecial = false;
        barravida.vida = 300;
        tiempogolpe = 0f;
        barravida.vida2 = 0;
        barravida.vida3 = 256;
        corriendo = false;
        golpe = 1;
        caido = false;
        golpeado = false;
        cubriendo = false;
        cubrido = false;
        tiempoperder = 0f;
        vida = 300f;
        poder = 256f;
        tiemposonidos = 0f;
        tiempopoder = 0f;
        tiempocaido = 0f;
        tiempogolpeado = 0f;
        tiempoataque = 0f;
        perdio = false;
        barravida.vidadec = 0;
    }
    // Update is called once per frame

    void Update()
    {
        if (vida > 0)
        {
            // Once the enemy has lost, only the Win animation plays; regen, timers, movement and
            // input below are all skipped.
            if (enemy21.perdio)
            {
                anim.CrossFade("Win");
            }

            else
            {
                // Power refill of 50 each time this counter passes 5 seconds while power is below
                // 256. The counter is only zeroed on a refill, so after a long stretch at full
                // power the first spend is refilled on the very next frame.
                tiempopoder = tiempopoder + 1 * Time.deltaTime;
                if (tiempopoder > 5f && poder < 256f)
                {
                    poder = poder + 50f;
                    barravida.vida3 = barravida.vida3 + 50;
                    tiempopoder = 0f;
                }

                x = transform.position.x;
                game21.xw = transform.position.x;
                // Each sound flag removes its spawned effect, and the delayed slash effect psla,
                // about one second after the attack that set it.
                if (bspuño == true)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1f)
                    {
                        Destroy(psla);
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0f;
                    }
                }

                if (bsespada == true)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1f)
                    {
                        Destroy(psespada);
                        Destroy(psla);
                        bsespada = false;
                        tiemposonidos = 0f;
                    }
                }

                if (bpspatada == true)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1f)
                    {
                        Destroy(psla);
                        Destroy(pspatada);
                        bpspatada = false;
                        tiemposonidos = 0f;
                    }
                }

                // Knockdown lasts three seconds; ending it also clears the stagger and removes the
                // knockdown effect.
                if (caido == true)
                {
                    tiempocaido = tiempocaido + 1 * Time.deltaTime;
                    if (tiempocaido > 3f)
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
                    if (tiempogolpeado > 1f)
                    {
                        golpeado = false;
                        tiempogolpeado = 0f;
                    }
                }

                // Attack4 sets slah. Half a second later the slash effect appears 2.5 above the
                // fighter, and a later sound-timer expiry destroys it.
                if(slah == true)
                {
                    tiempogolpe = tiempogolpe + 1 * Time.deltaTime;
                    if(tiempogolpe > .5f)
                    {
                        psla = Instantiate(sla, new Vector3(transform.position.x, transform.position.y + 2.5f, -11.5f), sla.transform.rotation);
                        tiempogolpe = 0f;
                        slah = false;
                    }
                }

                if(ataque == false && golpeado ==false && caido == false)
                {
                   // Stops in a 1-unit window between 2 and 1 units left of the enemy; with xe =
                   // 10 it idles for x in (8, 9). Closer it steps back, farther it runs forward,
                   // 0.1 per frame.
                   if (x > game21.xe - 2f && x < game21.xe - 1f)
                    {
                        anim.CrossFade("Idle");
                        corriendo = false;
                    }
                   else if (x > game21.xe - 2f && x > game21.xe - 1f)
                   {
                        // Taken only when x is strictly greater than xe - 1, which is too close to
                        // the enemy, so the fighter backs off without changing animation.
                        transform.position = new Vector3(transform.position.x - .1f, transform.position.y, transform.position.z);
                   }
                   else
                   {
                        // Covers x at or below xe - 2, and also x exactly equal to xe - 1, because
                        // both tests above are strict.
                        anim.CrossFade("Run");
                        transform.position = new Vector3(transform.position.x + .1f, transform.position.y, transform.position.z);
                        corriendo = true;
                    }
                }

                // Every attack sets ataque, and this timer clears it one second later, which
                // re-enables movement and taps.
                if(ataque == true)
                {
                    tiempoataque = tiempoataque + 1 * Time.deltaTime;
                        if(tiempoataque > 1f)
                        {
                            ataque = false;
                            tiempoataque = 0f;
                        }
                }

                // Blocking needs exactly two touches, both stationary this frame. The shield is
                // spawned once per block and destroyed on the first frame the condition fails, and
                // no taps or swipes are read while blocking.
                if (Input.touchCount == 2 && Input.GetTouch(0).phase == TouchPhase.Stationary && Input.GetTouch(1).phase == TouchPhase.Stationary)
                {
                    cubriendo = true;
                    if (cubrido == false)
                    {
                        pecubriendo = Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
                        cubrido = true;
                    }
                }
                else
                {
                    cubrido = false;
                    cubriendo = false;
                    Destroy(pecubriendo);

                    if (Input.touchCount > 0)
                    {
                        // Only the first touch drives taps and swipes.
                        Touch touch = Input.touches[0];
                        // A swipe is measured from where its touch began, even during an attack.
                        if (touch.phase == TouchPhase.Began)
                            PosicionInicial = touch.position;
                        if (touch.phase == TouchPhase.Began && ataque == false)
                        {

                            // Each step checks ataque again, so after one step sets it the
                            // following ifs fail and a tap advances the combo by exactly one step.
                            // For example, golpe 2 plays Attack4 and leaves golpe at 3 for the
                            // next tap.
                            if (golpe == 1 && ataque == false && caido == false && golpeado == false)
                            {
                                anim.CrossFade("Attack1");
                                ataque = true;
                                golpe = 2;
                                // Sword sound spawned 2 units ahead of the fighter; the bsespada
                                // timer removes it about a second later.
                                psespada = Instantiate(sespada, new Vector3(transform.position.x + 2f, transform.position.y, -12.7f), sla.transform.rotation);
                                bsespada = true;
                            }

                            if (golpe == 2 && ataque == false && caido == false && golpeado == false)
                            {
                                anim.CrossFade("Attack4");
                                ataque = true;
                                golpe = 3;
                                bsespada = true;
                                psespada = Instantiate(sespada, new Vector3(transform.position.x + 2f, transform.position.y, -12.7f), sla.transform.rotation);
                                slah = true;
                            }

                            // The third step uses the punch sound and wraps the combo back to 1.
                            if (golpe == 3 && ataque == false && caido == false && golpeado == false)
                            {
                                anim.CrossFade("Kick");
                                ataque = true;
                                golpe = 1;
                                pspuño = Instantiate(spuño, new Vector3(transform.position.x + 2f, transform.position.y, -12.7f), sespada.transform.rotation);
                                bspuño = true;
                            }

                        }
                        // A swipe fires once, when the finger is lifted.
                        else if (touch.phase == TouchPhase.Ended)
                        {

                            // Only the y components differ, so this equals |release y - start y|
                            // in pixels.
                            float distanciaVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, PosicionInicial.y, 0)).magnitude;

                            if (distanciaVertical > SwipMinY)
                            {

                                float direccion_mov = Mathf.Sign(touch.position.y - PosicionInicial.y);

                                // A downward swipe needs 250 power and costs 250.
                                if (direccion_mov < 0 && caido == false && golpeado == false && poder >= 250f)
                                {
                                    anim.CrossFade("Attack3");
                                    ataque = true;
                                    pspoder2 = Instantiate(spoder2, new Vector3(transform.position.x + 1.5f, transform.position.y, -12.7f), spoder.transform.rotation);

                                    poder = poder - 250f;
                                    barravida.vida3 = barravida.vida3 - 250;
                                    // pespecial is raised here and reset only in Start within this
                                    // script.
                                    pespecial = true;

                                }
                            }

                            // Checked after the vertical swipe on the same release. A downward
                            // special from the 256 cap leaves 6 power, which fails the > 50 test
                            // below, so one release cannot fire both.
                            float distanciaHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(PosicionInicial.x, 0, 0)).magnitude;

                            if (distanciaHorizontal > SwipMinX)
                            {

                                float direccion_movX = Mathf.Sign(touch.position.x - PosicionInicial.x);

                                // Rightward swipes only, and only with more than 50 power, so 56
                                // is enough and 6 is not; it also resets the tap combo.
                                if (direccion_movX > 0 && caido == false && golpeado == false && poder > 50f)
                                {
                                    anim.CrossFade("Attack2");
                                    ataque = true;
                                    golpe = 1;


                                    pspoder = Instantiate(spoder, new Vector3(transform.position.x + 1.5f, transform.position.y + 1.5f, -12.7f), spoder.transform.rotation);

                                    bpspatada = true;

                                    poder = poder - 50f;
                                    barravida.vida3 = barravida.vida3 - 50;
                                }
                            }
                        }

                    }
                }
            }

        }
 

        else
        {
            // Runs every frame once health is 0 or below. Damage is not clamped, so a 20-point hit
            // at 10 health leaves -10.
            anim.CrossFade("Death");
            perdio = true;
            tiempoperder = tiempoperder + 1 * Time.deltaTime;
            // After 1.8 seconds the static game.anuncio flag is raised.
            if (tiempoperder > 1.8f)
            {
                if(game.anuncio == false)
    {
        game.anuncio = true;
    }

            }
            // Scene 2 is requested after 2 seconds; zeroing the counter means another request
            // would need a further 2 seconds.
            if (tiempoperder > 2f)
            {
                SceneManager.LoadScene(2);

            tiempoperder = 0f;
            }
        }

    }

    /// <summary>
    /// Damage applies only while the fighter is neither down nor blocking. Objects are matched by
    /// exact GameObject name, and copies made by Instantiate carry the (Clone) suffix.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // Heavy hit: knockdown effect 2 ahead, Recover animation and 20 damage, after which caido
        // ignores further hits for three seconds.
        if (collision.gameObject.name == "PhotonShotMobile(Clone)" && caido == false && cubriendo == false)
        {
            pcaido = Instantiate(scaido, new Vector3(transform.position.x + 2.0f, transform.position.y, -12.7f), sespada.transform.rotation);

            anim.CrossFade("Recover");
            caido = true;
        vida = vida - 20f;
            barravida.vida = barravida.vida - 20;

        }

        // Light hit: Hit animation, blood 1 above the fighter and 5 damage. golpeado is not part
        // of the guard, so repeated light hits during a stagger each still count.
        if (collision.gameObject.name == "Box04" &&  caido == false && cubriendo == false)
        {
            anim.CrossFade("Hit");

            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x , transform.position.y + 1.0f, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 5f;
            barravida.vida = barravida.vida - 5;

        }

        if (collision.gameObject.name == "Box03" && caido == false && cubriendo == false)
        {
            anim.CrossFade("Hit");

            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1.0f, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 5f;
            barravida.vida = barravida.vida - 5;


        }
    }
}
