/*
 * Runs one fighting-game opponent with 500 life. It follows game11.xw, rolls random actions,
 * spawns effect prefabs, and takes damage in OnCollisionEnter by the colliding object's name. Each
 * damage point comes off vida and is added to barravida.vida2. The state flags ataque, golpeado,
 * caido and parado gate movement and action rolls, and each is cleared by a seconds-based timer in
 * Update. At zero life it plays Death, sets the static perdio, and after 2 seconds loads level 7.
 */
using UnityEngine;

public class enemy11 : MonoBehaviour
{
    /// <summary>
    /// Legacy Animation; clips are cross-faded by case-sensitive name.
    /// </summary>
    public Animation anim;
    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    /// <summary>
    /// Each field holds the latest spawned instance of its prefab, and a later Instantiate replaces
    /// it.
    /// </summary>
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
    /// golpeado and caido each block movement and action rolls for 1 second.
    /// </summary>
    bool golpeado = false;
    float tiempogolpeado = 0f;
    float tiempocaido = 0f;
    bool caido = false;
    /// <summary>
    /// Static fields shared by all instances of this class, written twice per Update.
    /// </summary>
    public static float x = 0;
    public static float y;
    public static float z;

    bool ataque = false;
    float accion;
    bool accionactivada;
    float tiempoaccion = 0f;
    bool corriendo = false;

    float tiemposonidos = 0f;
    bool bsespada = false;
    bool bspuño = false;
    bool bpspatada = false;
    /// <summary>
    /// Per-hit roll: above 0.5 the foot hit lands for 5 damage, otherwise the block effect spawns.
    /// </summary>
    float escudo;
    bool parado = false;
    float tiempoparado = 0f;
    float tiempoperder = 0f;
    /// <summary>
    /// Set once vida is 0 or less. Start clears it because a static field keeps its value across
    /// scene loads.
    /// </summary>
    public static bool perdio = false;
    /// <summary>
    /// 500 matches barravida.vida in Start. For example, after one hand hit and one frost shot,
    /// vida is 470 and barravida.vida2 is 30.
    /// </summary>
    float vida = 500f;

    // Use this for initialization
    void Start()
    {
        // Resets the shared barravida values and all timers and flags for a fresh round.
        barravida.vida = 500;
        barravida.vida2 = 0;
        barravida.vida3 = 256;
        barravida.vidadec = 0;
        corriendo = false;
        caido = false;
        golpeado = false;
        ataque = false;
        vida = 500f;
        tiempoparado = 0f;
        tiemposonidos = 0f;
        tiempoaccion = 0f;
        tiempocaido = 0f;
        tiempogolpeado = 0f;
        tiempoperder = 0f;
        perdio = false;

    }

    // Update is called once per frame
    void Update()
    {
        // Zero or negative vida selects the death branch.
        if (vida > 0)
        {
            // While controlador11.perdio is set, only Victory plays and every timer stops.
            if (controlador11.perdio == true)
            {
                anim.CrossFade("Victory");
            }
            else
            {
                // Publishes x to game11.xe before movement, so game11.xe lags the final position
                // by the current frame's step.
                x = this.transform.position.x;
                game11.xe = this.transform.position.x;
                if (bspuño == true)
                {
                    // The three sound flags share one timer that counts in seconds through
                    // Time.deltaTime.
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }
                }

                if (bsespada == true)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(psespada);
                        bsespada = false;
                        tiemposonidos = 0;
                    }
                }

                if (bpspatada == true)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspatada);
                        bpspatada = false;
                        tiemposonidos = 0;
                    }
                }

                // Example with game11.xw = 3: at x = 4.5 it stands, at x = 3.2 it steps right, and
                // at x = 6 it runs left. At exactly 4 or 5 both checks fail, so it runs left.
                if (ataque == false && golpeado == false && caido == false) // Enemigo se ecuentra parado
                {
                    // Holds within 1 to 2 units right of the player position. Closer than 1 it
                    // steps right 0.1 per frame without changing animation, as a moving enemy;
                    // farther than 2 it runs left.
                    if (x < (game11.xw + 2) && x > (game11.xw + 1))
                    {
                        anim.CrossFade("Standby");
                        corriendo = false;

                    }
                    else
                    if (x < (game11.xw + 2) && x < (game11.xw + 1))
                    {
                        this.transform.position = new Vector3(this.transform.position.x +0.1f, this.transform.position.y, this.transform.position.z);
                        corriendo = true;

                    }
                    else
                    {
                        anim.CrossFade("run");
                        this.transform.position = new Vector3(this.transform.position.x - 0.1f, this.transform.position.y, this.transform.position.z);
                        corriendo = true;
                    }
                }

                // Random.value bands: above 0.6 pauses for 0.7 seconds, 0.1–0.2 Roar, 0.2–0.4
                // Attack1, 0.4–0.6 Attack2. A value below 0.1 or on a boundary does nothing and it
                // rolls again next frame.
                if (ataque == false && corriendo == false && caido == false && golpeado == false&&parado==false)
                {
                    accion = Random.value;
                    if (accion > 0.6f)
                    {
                        anim.CrossFade("Standby");
                        parado = true;
                    }

                    if (accion > 0.1f && accion < 0.2f)
                    {
                        anim.CrossFade("Roar");
                        ataque = true; pspoder = Instantiate(spoder, new Vector3(this.transform.position.x - 1, this.transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
                    }


                    if (accion > 0.2f && accion < 0.4f)
                    {
                        anim.CrossFade("Attack1");
                        // The attack sound spawns at z 0 and is destroyed through pspatada after
                        // more than 1 second.
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2, this.transform.position.y, 0f), sespada.transform.rotation);
                        ataque = true; bpspatada = true;
                    }

                    if (accion > 0.4f && accion < 0.6f)
                    {
                        anim.CrossFade("Attack2");
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2, this.transform.position.y, 0f), sespada.transform.rotation);
                        ataque = true; bpspatada = true;
                    }

                }

                // Each action lasts just over 1 second before another roll or movement is allowed.
                if (ataque == true)
                {
                    tiempoaccion = tiempoaccion + 1 * Time.deltaTime;
                    if (tiempoaccion > 1f) { ataque = false; tiempoaccion = 0; }
                }

                // Republishes the position after this frame's movement.
                x = this.transform.position.x;
                y = this.transform.position.y;
                z = this.transform.position.z;

                if (parado == true)
                {
                    tiempoparado = tiempoparado + 1 * Time.deltaTime;
                    if (tiempoparado > 0.7f) { parado = false; tiempoparado = 0; }
                }

                // Both the down and stun timers end after more than 1 second.
                if (caido == true)
                {
                    tiempocaido = tiempocaido + 1 * Time.deltaTime;
                    if (tiempocaido > 1) { caido = false; tiempocaido = 0; }
                }
                if (golpeado == true)
                {
                    tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;
                    if (tiempogolpeado > 1) { golpeado = false; tiempogolpeado = 0; }

                }
            }
        }
        else 
        {
            // Runs every frame at zero life; Application.LoadLevel(7) loads build index 7 after
            // more than 2 seconds.
            anim.CrossFade("Death");
            perdio = true;
            tiempoperder = tiempoperder + 1 * Time.deltaTime;

            if (tiempoperder > 2) { Application.LoadLevel(7); tiempoperder = 0; }

        }
    }


    /// <summary>
    /// Checks the other object's exact name. Hands do 10 damage with a knockdown, feet do 5 damage
    /// half the time, and the two frost projectiles do 20.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // Hand hits have no caido guard, so they land even while the enemy is down.
        if (collision.gameObject.name == "Bip001 L Hand")
        {
            anim.CrossFade("Beaten"); golpeado = true; caido = true;

            pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 2f, -12.7f), Sangremucha.transform.rotation);
            vida = vida - 10; barravida.vida2 = barravida.vida2 + 10;
        }
        if (collision.gameObject.name == "Bip001 R Hand")
        {
            anim.CrossFade("Beaten"); golpeado = true; caido = true;


            pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 2f, -12.7f), Sangremucha.transform.rotation);
            vida = vida - 10; barravida.vida2 = barravida.vida2 + 10;
        }
        // Blocked when caido is set, so foot hits do nothing while the enemy is down.
        if (collision.gameObject.name == "Bip001 L Foot" && caido == false)
        {
            escudo = Random.value;
            if (escudo > 0.5f)
            {
                anim.CrossFade("Beaten"); golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 1f, -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5; barravida.vida2 = barravida.vida2 + 5;
            }
            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(this.transform.position.x, this.transform.position.y, -12.7f), this.transform.rotation);
            }
        }
        if (collision.gameObject.name == "Bip001 R Foot" && caido == false)
        {
            escudo = Random.value;
            if (escudo > 0.5f)
            {
                anim.CrossFade("Beaten"); golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 1f, -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5; barravida.vida2 = barravida.vida2 + 5;
            }
            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(this.transform.position.x, this.transform.position.y, -12.7f), this.transform.rotation);
            }
        }
        // Knocks the enemy down for 1 second without spawning blood.
        if (collision.gameObject.name == "FrostRayMobile(Clone)" && caido == false)
        {
            anim.CrossFade("recover"); caido = true; vida = vida - 20; barravida.vida2 = barravida.vida2 + 20;
        }
        // Stuns without knocking down, so later foot hits can still land during the stun.
        if (collision.gameObject.name == "FrostShot(Clone)" && caido == false)
        {
            anim.CrossFade("Beaten"); golpeado = true; vida = vida - 20; barravida.vida2 = barravida.vida2 + 20;
        }
    }
}
