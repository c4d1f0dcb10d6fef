/*
 * Drives a simpler enemy that works through game's statics. Each frame it writes its x to game.xe,
 * keeps between one and two units right of game.xw, and picks random animations or attacks when
 * free. It has no health. OnCollisionEnter only plays reactions, spawns blood or block effects and
 * sets golpeado or caido, whose one-second timers pause movement. Start resets only the motion and
 * attack flags.
 */
using UnityEngine;

public class enemyw1 : MonoBehaviour {

    /// <summary>
    /// Static position copies that other scripts read; they are refreshed every frame.
    /// </summary>
    public static float x;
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

    bool golpeado;
    private float tiempogolpeado;
    private float tiempocaido;
    bool caido;

    bool ataque = false;
    float accion;
    bool accionactivada = false;
    float tiempoaccion = 0;
    bool corriendo;

    /// <summary>
    /// One timer shared by the three sound-cleanup flags.
    /// </summary>
    float tiemposonidos;
    bool bsespada;
    bool bspuño;
    bool bpspatada;

    float escudo;
    


    // Use this for initialization
    void Start () {
        corriendo = false;
        caido = false;
        golpeado = false;
        ataque = false;
	}
	
	// Update is called once per frame
	void Update () {

        x = transform.position.x;
        game.xe = transform.position.x;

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
        



        if (ataque == false && golpeado == false && caido == false)
        {
            // With xw = 0: x = 1.5 stands idle, x = 0.6 steps right, and x = 3 runs left. An x of
            // exactly 1 or 2 or more falls to the else branch.
            if (x < (game.xw + 2) && x > (game.xw + 1))
            {
                anim.CrossFade("idle");
                corriendo = false;
            }
            else if (x < (game.xw + 2) && x < (game.xw + 1))
            {
                transform.position = new Vector3(transform.position.x + 0.1f, transform.position.y, transform.position.z);
                corriendo = true;
            }
            else
            {
                anim.CrossFade("run");
                transform.position = new Vector3(transform.position.x - 0.1f, transform.position.y, transform.position.z);
                corriendo = true;
            }
        }

        // golpeado is not in this guard. While hit, the movement block above is skipped and
        // corriendo keeps its last value, so an enemy that was standing still can start an attack
        // while stunned.
        if (ataque == false && corriendo == false && caido == false)
        {
            accion = Random.value;

            // Above 0.6 it only idles and sets no ataque, so it rolls again next frame. Rolls of
            // 0.1 or less, or exactly on a boundary, choose nothing.
            if (accion > 0.6f && golpeado == false)
            {
                anim.CrossFade("idle");
            }

            if (accion > 0.1f && accion < 0.2f)
            {
                anim.CrossFade("standing");
                ataque = true;
                // Spawns the power effect one unit behind and 1.3 above, at depth -12.7.
                pspoder = Instantiate(spoder, new Vector3(transform.position.x-1, transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
            }

            if (accion > 0.2f && accion < 0.4f)
            {
                anim.CrossFade("attack1");
                // The hit object appears two units to the right; bpspatada makes the cleanup
                // destroy it after a little over a second.
                pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
                ataque = true;
                bpspatada = true;
            }

            if (accion > 0.4f && accion < 0.6f)
            {
                anim.CrossFade("attack2");
                pspatada = Instantiate(spatada, new Vector3(transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
                ataque = true;
                bpspatada = true;
            }

        }

        // An attack locks out movement and new actions for just over one second.
        if (ataque == true)
        {
            tiempoaccion += 1 * Time.deltaTime;
            if(tiempoaccion>1)
            {
                ataque = false;
                tiempoaccion = 0;
            }
        }

        x = transform.position.x;
        y = transform.position.y;
        z = transform.position.z;

        // Knockdown lasts just over a second; during it, every hit except the toe is ignored.
        if (caido == true)
        {
            tiempocaido += 1 * Time.deltaTime;
            if (tiempocaido > 1)
            {
                caido = false;
                tiempocaido = 0;
            }
        }

        if(golpeado == true)
        {
            tiempogolpeado += 1 * Time.deltaTime;
            if (tiempogolpeado>1)
            {
                golpeado = false;
                tiempogolpeado = 0;
            }
        }

	}

  

    void OnCollisionEnter(Collision collision)

    {
        // The toe hit has no caido check, so it lands even while the enemy is down.
        if (collision.gameObject.name == "Bip02_R_Toe0Nub")
        {
            anim.CrossFade("hit");
            golpeado = true;
            caido = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 2, -12.7f), Sangremucha.transform.rotation);
            
        }

        if (collision.gameObject.name == "Bip02_R_Finger3" && !caido)
        {

            escudo = Random.value;
            // Only rolls above 0.8 land, so about one punch in five hits and the rest spawn the
            // block effect.
            if (escudo > 0.8f)
            {
                anim.CrossFade("hit");
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            }

            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
            }



        }
        
        if (collision.gameObject.name == "FireBeamMobile(Clone)" && !caido)
        {
            // The fire beam knocks the enemy down for a second, which also makes it ignore further
            // gated hits.
            anim.CrossFade("recover");
            caido = true;
        }

        if (collision.gameObject.name == "LightningCloudMobile(Clone)" && !caido)
        {
            // Lightning stuns without knocking down, so later hits still register.
            anim.CrossFade("hit");
            golpeado = true;
        }
    }


}
