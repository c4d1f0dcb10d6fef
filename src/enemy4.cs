/*
 * Runs one enemy fighter. Each frame it publishes its x position, walks to keep a set distance
 * from the player's x read from game4.xw, rolls a random action when free, and counts down short
 * state timers. OnCollisionEnter checks the name of the touching object, takes health off and adds
 * the same amount to barravida.vida2. It also sets golpeado or caido, which pause movement and
 * action choice for about a second. At zero health it plays death, sets perdio, and two seconds
 * later loads build scene 10 and sets game.nivel to 3. Start resets the flags because perdio and
 * poderenemy2 are static and keep their values across a scene reload.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class enemy4 : MonoBehaviour {

    /// <summary>
    /// Static copies of this enemy's position, so other scripts can read it without a reference;
    /// with more than one instance, the last writer in a frame wins.
    /// </summary>
    public static float x = 0;
    public static float y;
    public static float z;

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
    /// The 500 here is replaced by 300 in Start, so a fight starts at 300. For example, 30 toe hits
    /// at 10 each bring it to 0, and Update then switches to the death branch.
    /// </summary>
    private float vida = 500;
    bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    bool caido;

    bool ataque = false;
    /// <summary>
    /// Random roll in [0, 1], redrawn on every frame in which the enemy is free to act.
    /// </summary>
    float accion;
    bool accionactivada = false;
    float tiempoaccion = 0;
    bool corriendo;

    /// <summary>
    /// One timer shared by the three sound-cleanup flags below.
    /// </summary>
    float tiemposonidos;
    bool bsespada;
    bool bspuño;
    bool bpspatada;

    /// <summary>
    /// Block roll for the punch-type hits; 0.5 or less means the hit is blocked.
    /// </summary>
    float escudo;

    /// <summary>
    /// Set by the highest action band; it blocks new actions for 0.7 seconds.
    /// </summary>
    bool parado;
    float tiempoparado = 0;

    float tiempoperder;

    /// <summary>
    /// Turns true once health runs out; Start clears it.
    /// </summary>
    public static bool perdio;

    /// <summary>
    /// While true, the 0.4 to 0.6 action band does nothing. Only Start here clears it.
    /// </summary>
    public static bool poderenemy2;
    float tiempopoderenemy2;
    // Use this for initialization
    void Start () {
        poderenemy2 = false;
        tiempopoderenemy2 = 0;
        // Seeds barravida's statics; after this, vida2 grows by exactly the damage each hit
        // removes from vida.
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
	void Update () {

       
        // Health is checked first: at 0 or below, only the death branch runs, so movement, attacks
        // and timers stop.
        if (vida > 0)
        {
            // While the player script reports perdio, the enemy only roars and skips all other
            // logic, including publishing its position.
            if (controlador4.perdio == true)
            {
                anim.CrossFade("roar");
            }

            else
            {
                x = transform.position.x;
                game4.xe = transform.position.x;

                // Each cleanup adds frame time to the shared timer. Once the timer passes one
                // second, it destroys its spawned object and zeroes the timer.
                if (bspuño == true)
                {
                    tiemposonidos += 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }
                }

                if (bsespada == true)
                {
                    tiemposonidos += 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(psespada);
                        bsespada = false;
                        tiemposonidos = 0;
                    }
                }

                // The attack branches below set bpspatada, so each spawned spatada object is
                // destroyed a little over a second later.
                if (bpspatada == true)
                {
                    tiemposonidos += 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspatada);
                        bpspatada = false;
                        tiemposonidos = 0;
                    }
                }




                // Stops about 0.5 to 2 units to the right of the player; closer it steps 0.1 right
                // and farther 0.1 left per frame, a per-frame rather than per-second speed.
                if (ataque == false && golpeado == false && caido == false)
                {
                    // With xw = 0: x = 1.2 stands idle, x = 0.3 steps right to 0.4, and x = 2.5
                    // walks left. An x of exactly 0.5 or 2 or more falls to the else branch.
                    if (x < (game4.xw + 2) && x > (game4.xw + 0.5f))
                    {
                        anim.CrossFade("idleAgressive");
                        corriendo = false;
                    }
                    else if (x < (game4.xw + 2) && x < (game4.xw + 0.5f))
                    {
                        // The step right starts no animation, so whatever was playing continues.
                        transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, transform.position.z);
                        corriendo = true;
                    }
                    else
                    {
                        anim.CrossFade("walk");
                        transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);
                        corriendo = true;
                    }
                }

                // New actions are chosen only when the enemy is standing in range and no attack,
                // hit, knockdown or pause is active.
                if (ataque == false && corriendo == false && caido == false && golpeado == false && parado == false)
                {
                    // Bands: above 0.8 combo with pause, 0.1 to 0.2 roar, 0.2 to 0.4 and 0.6 to
                    // 0.8 kicks, 0.4 to 0.6 a third kick. A roll of 0.1 or less, or one exactly on
                    // a boundary, does nothing and is rerolled next frame.
                    accion = Random.value;

                    // This combo spawns no hit object and leaves ataque false, so only parado's
                    // 0.7-second pause follows it.
                    if (accion > 0.8f)
                    {
                        anim.CrossFade("2HitCombo1");
                        parado = true;
                    }

                    if (accion > 0.1f && accion < 0.2f)
                    {
                        anim.CrossFade("roar");
                        ataque = true;
                        // The power effect is placed one unit behind and 1.3 above the enemy, at
                        // the fixed depth of -12.7 also used by the blood and block effects.
                        pspoder = Instantiate(spoder, new Vector3(transform.position.x - 1, transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
                    }

                    if (accion > 0.2f && accion < 0.4f)
                    {
                        anim.CrossFade("3HitCombo");
                        // The hit object appears two units to the right at z 0. bpspatada then
                        // times its removal.
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                    }

                    if (accion > 0.6f && accion < 0.8f)
                    {
                        anim.CrossFade("attack3");
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                    }

                    // This band also needs poderenemy2 to be false; otherwise the roll is wasted
                    // and redrawn next frame.
                    if (accion > 0.4f && accion < 0.6f && poderenemy2 == false)
                    {
                        anim.CrossFade("2HitCombo3");
                        pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                    }

                }

                // Any attack locks out movement and new actions until this timer passes one
                // second.
                if (ataque == true)
                {
                    tiempoaccion += 1 * Time.deltaTime;
                    if (tiempoaccion > 1)
                    {
                        ataque = false;
                        tiempoaccion = 0;
                    }
                }

                // Read again after movement, so the statics hold this frame's final position.
                x = transform.position.x;
                y = transform.position.y;
                z = transform.position.z;

                if (parado == true)
                {
                    tiempoparado += 1 * Time.deltaTime;
                    if (tiempoparado > 0.7f)
                    {
                        parado = false;
                        tiempoparado = 0;
                    }
                }

                // Knockdown lasts just over a second; during it, every collision except the toe
                // hit is ignored.
                if (caido == true)
                {
                    tiempocaido += 1 * Time.deltaTime;
                    if (tiempocaido > 1)
                    {
                        caido = false;
                        tiempocaido = 0;
                    }
                }

                // Hit-stun also lasts just over a second and pauses movement and action choice,
                // but it does not block incoming hits.
                if (golpeado == true)
                {
                    tiempogolpeado += 1 * Time.deltaTime;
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
            // Runs every frame once health is at or below zero, replaying the death crossfade and
            // advancing the two-second countdown.
            anim.CrossFade("death");
            perdio = true;
            tiempoperder += 1 * Time.deltaTime;
            if (tiempoperder > 2)
            {
                // Loads the scene at build index 10. The timer is zeroed so the countdown restarts
                // if this object still updates before the new scene replaces it.
                SceneManager.LoadScene(10);
                tiempoperder = 0;
                game.nivel = 3;
            }
        }

	}



    
    void OnCollisionEnter(Collision collision)

    {
        // The toe hit has no caido check, so it lands even on a downed enemy. Setting caido again
        // does not reset tiempocaido, so the running knockdown countdown continues.
        if (collision.gameObject.name == "Bip02_R_Toe0Nub")
        {
            anim.CrossFade("getHit");
            golpeado = true;
            caido = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 2, -12.7f), Sangremucha.transform.rotation);
            vida = vida - 10;
            barravida.vida2 += 10;

        }

        if (collision.gameObject.name == "Bip02_R_Finger3" && !caido)
        {

            // A roll above 0.5 lands the hit for 5 damage; otherwise the block effect spawns and
            // no health is lost.
            escudo = Random.value;
            if (escudo > 0.5f)
            {
                anim.CrossFade("getHit");
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5;
                barravida.vida2 += 5;
            }

            else
            {
                // The block effect uses the enemy's own position and rotation and does no damage.
                pcubriendo = Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
            }



        }

        if (collision.gameObject.name == "Bip02_L_Finger2" && !caido)
        {

            escudo = Random.value;
            if (escudo > 0.5f)
            {
                anim.CrossFade("getHit");
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5;
                barravida.vida2 += 5;
            }

            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
            }



        }

        // Knockdown hit for 20 damage with no blood effect; it sets caido but not golpeado.
        if (collision.gameObject.name == "BlackTrailMobile(Clone)" && !caido)
        {

            anim.CrossFade("getHit");
            caido = true;
            vida = vida - 20;
            barravida.vida2 += 20;
        }

        if (collision.gameObject.name == "objdao_Object02" && !caido)
        {

            escudo = Random.value;
            if (escudo > 0.5f)
            {
                anim.CrossFade("getHit");
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5;
                barravida.vida2 += 5;
            }

            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
            }



        }

        if (collision.gameObject.name == "FireBeamMobile(Clone)" && !caido)
        {
            anim.CrossFade("getHit");
            caido = true;
            vida = vida - 20;
            barravida.vida2 += 20;
        }

        // Sets only golpeado, so later hits still register while the enemy is stunned.
        if (collision.gameObject.name == "LightningCloudMobile(Clone)" && !caido)
        {
            anim.CrossFade("getHit");
            golpeado = true;
            vida = vida - 20;
            barravida.vida2 += 20;
        }
    }
    
}
