/*
 * Drives a second opponent with the same frame loop as enemy21. It follows the player's x through
 * game22.xw, holds a gap of 1 to 2 units, rolls random actions and runs timers that end attacks,
 * pauses, stuns and knockdowns. Its ranged attacks fire on a delay: a shoot roll sets kameja and
 * the projectile spawns 0.8 s later, and a melee roll sets slah for one delayed sla spawn. Every
 * loss of vida adds the same amount to barravida.vida2. At zero it plays death, sets perdio, and
 * after 2 s loads scene 15 and sets game.nivel to 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Net.Sockets;
using UnityEngine.EventSystems;
using System;
using System.Resources;

public class enemy22 : MonoBehaviour
{
    public Animation anim;
    public GameObject sespada, spuño, spatada, spoder, spoder2, ecubriendo, sla;
    GameObject psespada, pspuño, pspatada, pspoder, pspoder2, pcubriendo, psla;
    public GameObject Sangrepokita, Sangremucha, Sangremaso;
    GameObject pSangrepokita, pSangreMucha, psangremaso;
    bool golpeado;
    float tiempogolpeado, tiempocaido;
    bool caido;

    public static float x = 0;
    public static float y, z;
    /// <summary>
    /// Start replaces this 500 with 300, so each fight begins at 300.
    /// </summary>
    float vida = 500f;
    bool ataque;
    float accion;
    bool accionactivada;
    float tiempoaccion;
    bool corriendo;
    float tiemposonidos;
    bool bsespada, bspuño, bpspatada;
    float escudo;
    bool parado;
    float tiempoparado;
    float tiempoperder;
    bool slah, izq;
    float tiempogolpe;
    /// <summary>
    /// Set by a shoot roll, and spoder spawns 0.8 s later. Until then this flag also blocks new
    /// rolls.
    /// </summary>
    bool kameja;
    float tiempokameja;

    public static bool perdio;
    /// <summary>
    /// Within this class only Start clears this flag, so the jump attack can't repeat until Start
    /// runs again.
    /// </summary>
    public static bool poderenemy2;
    float tiempopoderenemy2;



    // Use this for initialization
    void Start()
    {
        // Resets the shared barravida values, every timer and every flag, including the static
        // poderenemy2 and perdio.
        slah = false;
        izq = false;
        tiempogolpe = 0;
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
        vida = 300f;
        tiempoparado = 0;
        tiemposonidos = 0;
        tiempoaccion = 0;
        tiempocaido = 0f;
        tiempogolpeado = 0f;
        tiempoperder = 0;
        perdio = false;

    }

    // Update is called once per frame
    void Update()
    {

        // Everything in the alive branch runs only while vida is above 0.
        if (vida > 0)
        {
            // While the player's controller reports a loss, only the restart animation plays and
            // nothing else runs.
            if (controlador22.perdio)
            {
                anim.CrossFade("restart");

            }
            else
            {
                x = this.transform.position.x;
                game22.xe = this.transform.position.x;
                if (bspuño)
                {
                    tiemposonidos += 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }
                }

                // The player's special arrives through this static flag. It deals 50 damage once
                // and is cleared here, so it lands even during a knockdown.
                if (controlador22.pespecial)
                {
                    vida = vida - 50f;
                    barravida.vida2 += 50;
                    anim.CrossFade("recover");
                    golpeado = true;
                    pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 1f, -12.7f), Sangrepokita.transform.rotation);
                    controlador22.pespecial = false;

                }

                if (bsespada)
                {
                    tiemposonidos += 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(psespada);
                        bsespada = false;
                        tiemposonidos = 0;
                    }
                }

                // Example: after a shoot roll at t = 0, the projectile appears 1 unit left and 1.3
                // up once the timer passes 0.8 s. ataque still holds until 1.5 s.
                if (kameja)
                {
                    tiempokameja += 1 * Time.deltaTime;
                    if (tiempokameja > 0.8f)
                    {
                        pspoder = Instantiate(spoder, new Vector3(this.transform.position.x - 1, this.transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
                        tiempokameja = 0;
                        kameja = false;
                    }
                }

                // This is a single delayed hit: 0.8 s after meleeB, sla spawns 1 unit left and 2.5
                // up, unless the enemy is stunned or down by then.
                if (slah)
                {
                    tiempogolpe += 1 * Time.deltaTime;
                    if (tiempogolpe > 0.8f)
                    {
                        if (caido != true && golpeado != true)
                        {
                            psla = Instantiate(sla, new Vector3(this.transform.position.x - 1, this.transform.position.y + 2.5f, -11.7f), sla.transform.rotation);
                        }
                        
                        tiempogolpe = 0;
                        slah = false;
                    }

                }

                if (bpspatada)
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
                    if (x < game22.xw + 2 && x > game22.xw + 1)
                    {
                        anim.CrossFade("idle");
                        corriendo = false;
                        slah = false;
                    }
                    else if (x < game22.xw + 2 && x < game22.xw + 1)
                    {
                        // x below xw+1 is the too-close case, and the enemy steps right without
                        // changing the animation. At exactly xw+1 the else branch walks left.
                        this.transform.position = new Vector3(this.transform.position.x + 0.1f, this.transform.position.y, this.transform.position.z);
                        corriendo = true;
                    }
                    else
                    {
                        anim.CrossFade("walkforward");
                        this.transform.position = new Vector3(this.transform.position.x - 0.1f, this.transform.position.y, this.transform.position.z);
                        corriendo = true;
                        slah = false;

                    }
                }


                // kameja joins the gate, so no roll happens until a pending shot has fired. Two
                // ranges lead to shoot, so about 40% of rolls shoot. Rolls below 0.1, between 0.85
                // and 0.9, or on a boundary do nothing, and another roll happens next frame.
                if (kameja == false && ataque == false && corriendo == false && caido == false && golpeado == false && parado == false)
                {
                    accion = UnityEngine.Random.value;

                    if (accion > 0.9f)
                    {
                        anim.CrossFade("idle");
                        parado = true;
                        slah = false;


                    }

                    if (accion > 0.1f && accion < 0.2f)
                    {
                        anim.CrossFade("shoot");
                        ataque = true;
                        kameja = true;
                        slah = false;
                    }

                    if (accion > 0.2f && accion < 0.5f && slah != true)
                    {
                        anim.CrossFade("meleeB");
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        slah = true;
                    }

                    if (accion > 0.5f && accion < 0.8f)
                    {
                        anim.CrossFade("shoot");
                        ataque = true;
                        kameja = true;
                        slah = false;
                    }

                    // The jump spawns both spatada and spoder2, then sets poderenemy2 so later
                    // rolls in this range do nothing.
                    if (accion > 0.8f && accion < 0.85f && poderenemy2 == false)
                    {
                        anim.CrossFade("jump");
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true;
                        bpspatada = true;
                        pspoder2 = Instantiate(spoder2, new Vector3(this.transform.position.x - 1.5f, this.transform.position.y + 4, -12.7f), spoder.transform.rotation);
                        poderenemy2 = true;
                        slah = false;
                    }

                }

                // Each attack locks the enemy for 1.5 s, with no movement and no roll until this
                // resets.
                if (ataque)
                {
                    tiempoaccion += 1 * Time.deltaTime;
                    if (tiempoaccion > 1.5f)
                    {
                        ataque = false;
                        tiempoaccion = 0;
                    }
                }
                x = this.transform.position.x;
                y = this.transform.position.y;
                z = this.transform.position.z;

                // After an idle roll the enemy pauses 0.7 s before rolling again.
                if (parado)
                {
                    tiempoparado += 1 * Time.deltaTime;
                    if (tiempoparado > 0.7f)
                    {
                        parado = false;
                        tiempoparado = 0;
                    }
                }

                // A knockdown lasts 1 s and, unlike enemy21, has no spawned object to remove.
                if (caido)
                {
                    tiempocaido += 1 * Time.deltaTime;
                    if (tiempocaido > 1)
                    {
                        caido = false;
                        tiempocaido = 0;
                    }
                }

                // A stun lasts 1 s. Repeated hits don't reset the timer.
                if (golpeado)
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
            // Runs every frame once vida is 0 or less. LoadScene takes effect after the current
            // frame, so game.nivel is still set in this one.
            anim.CrossFade("death");
            perdio = true;
            tiempoperder += 1 * Time.deltaTime;
            if (tiempoperder > 2)
            {
                SceneManager.LoadScene(15);
                tiempoperder = 0;
                game.nivel = 2;
            }
        }
    }




    /// <summary>
    /// Hits are matched by the colliding object's name. Only espada01 skips both the block roll and
    /// the knockdown check.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {

        // espada01 always lands for 10 damage and sets both stun and knockdown. During that
        // knockdown espada02 and foot hits are ignored, but espada01 can land again. The blood
        // effect uses Sangremucha's rotation.
        if (collision.gameObject.name == "espada01")
        {
            anim.CrossFade("hit");
            golpeado = true;
            caido = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 2, -12.7f), Sangremucha.transform.rotation);
            vida = vida - 10;
            barravida.vida2 += 10;

        }

        if (collision.gameObject.name == "espada02" && caido == false)
        {

            escudo = UnityEngine.Random.value;

            // Example: a roll of 0.6 lands a 5-point hit and starts a stun, while 0.4 spawns the
            // blocking effect with no damage.
            if (escudo > 0.5f)
            {
                anim.CrossFade("hit");
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5;
                barravida.vida2 += 5;
            }
            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(this.transform.position.x, this.transform.position.y, -12.7f), this.transform.rotation);
            }

        }

        if (collision.gameObject.name == "Bip01_R_Toe0Nub" && caido == false)
        {

            escudo = UnityEngine.Random.value;

            if (escudo > 0.5f)
            {
                anim.CrossFade("hit");
                golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5;
                barravida.vida2 += 5;
            }
            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(this.transform.position.x, this.transform.position.y, -12.7f), this.transform.rotation);
            }

        }

        // The purple effect can't be blocked. It deals 20 damage and starts a 1 s knockdown
        // without spawning any object.
        if (collision.gameObject.name == "PurpleTrailParticlesMobile(Clone)" && caido == false)
        {
            anim.CrossFade("shutdown");
            caido = true;
            vida = vida - 20;
            barravida.vida2 += 20;


        }

    }
}
