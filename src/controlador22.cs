/*
 * Runs the player fighter for the duel against enemy22. While its health is positive, each frame
 * it refills power, times out sound, slash and hit effects, and moves toward or away from
 * game22.xe. It reads touches as a block, a three-step tap combo or swipes that spend power.
 * Health and power live both in private fields and in the static barravida bars, and each change
 * is applied to both. Damage comes from collisions with a named joint and a beam clone, and also
 * through the enemy22.poderenemy2 flag, which this script applies and clears. When enemy22.perdio
 * is set it only plays Win; when its own health runs out it sets perdio, raises game.anuncio and
 * loads scene 2.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controlador22 : MonoBehaviour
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
    /// Copied from transform.position.x in each living, non-winning frame, together with game22.xw.
    /// It freezes at its last value once the fighter wins or dies.
    /// </summary>
    public static float x = 0;
    private GameObject psla;

    /// <summary>
    /// Where the first touch began; on release, its position is compared with this to measure a
    /// swipe.
    /// </summary>
    private Vector2 PosicionInicial;
  /// <summary>
  /// Swipe thresholds in screen pixels, one per axis, set in the Inspector; travel must exceed them
  /// strictly.
  /// </summary>
  [SerializeField] private float SwipMinY;
  [SerializeField] private float SwipMinX;
    /// <summary>
    /// Attack lockout flag, cleared one second after it is set; it halts movement and stops taps
    /// from starting a combo step.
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
    /// Stagger flag, set by light hits and by the enemy power flag; cleared after one second or
    /// when a knockdown ends.
    /// </summary>
    private bool golpeado;
    private float tiempogolpeado = 0f;
    private float tiempocaido = 0f;
    /// <summary>
    /// Knockdown flag from the beam hit, lasting three seconds; collision damage is ignored while
    /// it is set.
    /// </summary>
    private bool caido;
    private bool corriendo;
    /// <summary>
    /// Set only while two stationary touches are held, and collisions deal no damage then. cubrido
    /// makes the shield spawn once per hold rather than every frame.
    /// </summary>
    private bool cubriendo;
    private bool cubrido;
    /// <summary>
    /// Shared by the three sound flags. Each active flag adds deltaTime in the same frame, and the
    /// first to see it exceed one second zeroes it.
    /// </summary>
    private float tiemposonidos = 0f;
    private bool bsespada;
    private bool bspuño;
    private bool bpspatada;
    private float tiempopoder = 0f;
    private float tiempoperder= 0f;
    /// <summary>
    /// Tap combo position: 1 plays Attack1, 2 Attack4, 3 Kick, then it wraps to 1. A rightward
    /// swipe also sets it back to 1.
    /// </summary>
    private int golpe = 1;
    public static bool perdio;
    /// <summary>
    /// Health, starting at 300 and mirrored in barravida.vida; at 0 or below, Update runs only the
    /// death sequence.
    /// </summary>
    private float vida = 300f;
    /// <summary>
    /// Power, starting at 256 and mirrored in barravida.vida3. It changes only by 50 and 250, so
    /// from 256 it can only hold 6, 56, 106, 156, 206 or 256, and the refill never passes that cap.
    /// </summary>
    private float poder = 256f;
    public static bool pespecial;
    private bool slah;
    private float tiempogolpe;

    /// <summary>
    /// Static fields survive scene loads, so perdio, pespecial and the barravida bars are reset
    /// here along with the instance state before a new round.
    /// </summary>
    void Start()
    {
        slah = false;
        tiempogolpe = 0f;
        pespecial = false;
        barravida.vida = 300;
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
            // Once enemy22 has lost, the fighter only plays Win; power, timers, movement, input
            // and the enemy power flag are all skipped.
            if (enemy22.perdio)
            {
                anim.CrossFade("Win");
            }

            else
            {
                // Adds 50 each time the counter passes 5 seconds while power is below 256. The
                // counter is zeroed only on a refill, so after a long stretch at full power the
                // first spend is refilled on the next frame.
                tiempopoder = tiempopoder + 1 * Time.deltaTime;
                if (tiempopoder > 5f && poder < 256f)
                {
                    poder = poder + 50f;
                    barravida.vida3 = barravida.vida3 + 50;
                    tiempopoder = 0f;
                }

                // The enemy's power hit arrives as a flag rather than a collision, and clearing it
                // here applies it once per raise. Unlike collision hits, it is not stopped by
                // blocking or a knockdown; it costs 10 health, plays Hit and staggers the fighter.
                if (enemy22.poderenemy2 == true)
                {
                     vida = vida - 10f;
            barravida.vida = barravida.vida - 10;
                    enemy22.poderenemy2 = false;
                    anim.CrossFade("Hit");

                    golpeado = true;
                    pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1.0f, -12.7f), Sangrepokita.transform.rotation);
                }

                    x = transform.position.x;
                game22.xw = transform.position.x;
                // Each sound flag removes the effect it spawned about a second after the attack;
                // only the punch timer also removes the delayed slash effect.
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
                        bsespada = false;
                        tiemposonidos = 0f;
                    }
                }

                // Set by Attack4: half a second later the slash effect appears 2.5 above the
                // fighter, and the punch sound timer from the same attack later destroys it.
                if (slah == true)
                {
                    tiempogolpe = tiempogolpe + 1 * Time.deltaTime;
                    if (tiempogolpe > .5f)
                    {
                        psla = Instantiate(sla, new Vector3(transform.position.x, transform.position.y + 2.5f, -11.5f), sla.transform.rotation);
                        tiempogolpe = 0f;
                        slah = false;
                    }
                }


                if (bpspatada == true)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1f)
                    {
                        Destroy(pspatada);
                        bpspatada = false;
                        tiemposonidos = 0f;
                    }
                }

                // Knockdown ends after three seconds, which also clears the stagger and removes
                // the knockdown effect.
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

                if(ataque == false && golpeado ==false && caido == false)
                {
                   // The fighter idles only while 1 to 2 units left of the enemy; closer it steps
                   // back and farther it runs forward, 0.1 per frame.
                   if (x > game22.xe - 2f && x < game22.xe - 1f)
                    {
                        anim.CrossFade("Idle");
                        corriendo = false;
                    }
                   else if (x > game22.xe - 2f && x > game22.xe - 1f)
                   {
                        // Taken only when x is strictly past xe - 1. At exactly xe - 1 neither
                        // this nor the idle test holds, so the run branch below moves the fighter
                        // forward.
                        transform.position = new Vector3(transform.position.x - .1f, transform.position.y, transform.position.z);
                   }
                   else
                   {
                        // Handles x at or below xe - 2 plus the single point x = xe - 1. For
                        // example, with xe = 10, x = 7.95 runs for one frame to 8.05 and then
                        // idles.
                        anim.CrossFade("Run");
                        transform.position = new Vector3(transform.position.x + .1f, transform.position.y, transform.position.z);
                        corriendo = true;
                    }
                }

                // Every attack sets ataque, and this timer clears it one second later, re-enabling
                // movement and taps.
                if(ataque == true)
                {
                    tiempoataque = tiempoataque + 1 * Time.deltaTime;
                        if(tiempoataque > 1f)
                        {
                            ataque = false;
                            tiempoataque = 0f;
                        }
                }

                // Holding exactly two touches that did not move this frame blocks. The shield is
                // created once per hold and destroyed on the first frame the hold breaks, and no
                // taps or swipes are read while blocking.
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
                        // Taps and swipes use only the first touch.
                        Touch touch = Input.touches[0];
                        // A swipe is measured from where its touch began, even during an attack.
                        if (touch.phase == TouchPhase.Began)
                            PosicionInicial = touch.position;
                        if (touch.phase == TouchPhase.Began && ataque == false)
                        {

                            // ataque is rechecked in each step, so once one step sets it the rest
                            // are skipped and each tap advances the combo by one. For example,
                            // golpe 1 plays Attack1 and leaves 2 for the next tap.
                            if (golpe == 1 && ataque == false && caido == false && golpeado == false)
                            {
                                anim.CrossFade("Attack1");
                                ataque = true;
                                golpe = 2;
                                psespada = Instantiate(sespada, new Vector3(transform.position.x + 2f, transform.position.y, -12.7f), sespada.transform.rotation);
                                bsespada = true;
                            }

                            // The middle step spawns the punch sound instead of the sword sound
                            // and also starts the delayed slash.
                            if (golpe == 2 && ataque == false && caido == false && golpeado == false)
                            {
                                anim.CrossFade("Attack4");
                                ataque = true;
                                golpe = 3;
                                pspuño = Instantiate(spuño, new Vector3(transform.position.x + 2f, transform.position.y, -12.7f), sespada.transform.rotation);
                                bspuño = true;
                                slah = true;
                            }

                            // The last step plays Kick with the punch sound and wraps golpe to 1.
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

                            // Equals |release y - start y| in pixels.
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

                            // Runs after the vertical test on the same release. A downward special
                            // from the 256 cap leaves 6 power, which fails the > 50 check below,
                            // so one release cannot fire both.
                            float distanciaHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(PosicionInicial.x, 0, 0)).magnitude;

                            if (distanciaHorizontal > SwipMinX)
                            {

                                float direccion_movX = Mathf.Sign(touch.position.x - PosicionInicial.x);

                                // Rightward only, and strictly above 50 power, so 56 suffices and
                                // 6 does not; it also resets the tap combo.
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
            // Runs every frame once health is 0 or below. Health is not clamped, so a 20-point hit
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
            // Scene 2 is requested after 2 seconds; zeroing the counter means a repeat request
            // would need another 2 seconds.
            if (tiempoperder > 2f)
            {

                SceneManager.LoadScene(2);

            tiempoperder = 0f;

            }
        }

    }

    /// <summary>
    /// Hits count only while the fighter is neither down nor blocking, matched by exact GameObject
    /// name.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // Light hit from the named joint: Hit animation, blood 1 above the fighter and 5 damage.
        // golpeado is not in the guard, so hits during a stagger still count.
        if (collision.gameObject.name == "elbow_rt_jnt" && caido == false && cubriendo == false)
        {
            anim.CrossFade("Hit");

            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x , transform.position.y + 1.0f, -12.7f), Sangrepokita.transform.rotation);
            vida = vida - 5f;
            barravida.vida = barravida.vida - 5;

        }

        // Beam hit, matched by the Instantiate clone name: knockdown effect 2 ahead, Recover
        // animation and 20 damage, after which caido blocks further hits for three seconds.
        if (collision.gameObject.name == "FireBeamMobile1(Clone)" && caido == false && cubriendo == false)
        {
            pcaido = Instantiate(scaido, new Vector3(transform.position.x + 2.0f, transform.position.y, -12.7f), sespada.transform.rotation);

            anim.CrossFade("Recover");
            caido = true;
            vida = vida - 20f;
            barravida.vida = barravida.vida - 20;

        }
    }
}
