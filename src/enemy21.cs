/*
 * Drives one melee opponent in a side-view fight. Each frame it tracks the player's x through
 * game21.xw, closes to a fixed distance, rolls a random action and runs timers that end attacks,
 * pauses, stuns and knockdowns. OnCollisionEnter turns contact with named player objects into
 * damage. Every loss of the private vida adds the same amount to barravida.vida2, so the shared
 * health bar follows it. The position is published through the static x, y, z and game21.xe. Once
 * vida is gone it plays Death, sets perdio and loads scene 14 after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Net.Sockets;
using UnityEngine.EventSystems;
using System;
using System.Resources;


public class enemy21 : MonoBehaviour
{
    public Animation anim;
    public GameObject sespada, spuño, spatada, spoder, spoder2, ecubriendo, scaido, sla;
    /// <summary>
    /// These hold the objects Instantiate returns for the public prefabs above, so timers in Update
    /// can Destroy some of them later.
    /// </summary>
    GameObject psespada, pspuño, pspatada, pspoder, pspoder2, pcubriendo, pcaido, psla;
    public GameObject Sangrepokita, Sangremucha, Sangremaso;
    GameObject pSangrepokita, pSangreMucha, psangremaso;
    bool golpeado;
    float tiempogolpeado,tiempocaido;
    bool caido;

    /// <summary>
    /// Static, so it is shared by every instance and readable from other classes. While alive and
    /// not in the lost state it is rewritten from the transform twice per frame, before and after
    /// movement.
    /// </summary>
    public static float x = 0;
    public static float y, z;
    /// <summary>
    /// Starts at 300, and each hit subtracts 5, 20 or 50. For example, 60 unblocked sword hits, or
    /// 6 player specials, bring it to 0.
    /// </summary>
    float vida=300f;
    bool ataque;
    /// <summary>
    /// A fresh Random.value in 0..1 is stored here each time the enemy is free to act, and its
    /// range picks the action.
    /// </summary>
    float accion;
    bool accionactivada;
    float tiempoaccion;
    bool corriendo;
    /// <summary>
    /// One timer is shared by all three sound cleanups. Each set flag adds deltaTime, so if two
    /// flags are set in the same frame it advances twice as fast.
    /// </summary>
    float tiemposonidos;
    bool bsespada, bspuño,bpspatada;
    float escudo;
    bool parado;
    float tiempoparado;
    float tiempoperder;
    /// <summary>
    /// Set by Attack1. It makes Update spawn sla twice, at 0.5 s and at 1 s; izq records that the
    /// first spawn has already happened.
    /// </summary>
    bool slah;
    float tiempogolpe;
    bool izq;

    /// <summary>
    /// Static, so other scripts can see that this enemy lost. It stays true after death and is
    /// cleared only in Start.
    /// </summary>
    public static bool perdio;

    // Use this for initialization
    void Start () {
        // Puts the shared barravida values, every timer and every state flag back to their
        // starting state, so static values don't carry over from an earlier fight.
        slah = false;
        tiempogolpe = 0;
        barravida.vida = 300;
        izq = false;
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
	void Update () {
		
    // Everything in the alive branch runs only while vida is above 0.
    if(vida > 0)
        {
            // While the player's controller reports a loss, only Victory plays: no movement,
            // timers or attacks run.
            if (controlador21.perdio)
            {
                anim.CrossFade("Victory");
            }
            else {
                x = this.transform.position.x;
                // game21.xe gets the position from before this frame's movement, while x is set
                // again after it.
                game21.xe = this.transform.position.x;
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

                // The player's special move arrives through this static flag, not through a
                // collision. Clearing the flag here makes the 50 damage apply once, and it lands
                // even during a knockdown.
                if (controlador21.pespecial)
                {
                    vida = vida - 50f;
                    barravida.vida2 += 50;
                    anim.CrossFade("recover");
                    golpeado = true;
                    pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 1f, -12.7f), Sangrepokita.transform.rotation);
                    controlador21.pespecial = false;

                }

                if(slah)
                {
                    // Example: at 0.5 s the first sla spawns at z -11.7, and izq stops a repeat.
                    // At 1 s the second spawns at -12.7 and the sequence ends. A spawn is skipped
                    // while stunned or down, but the timing still runs.
                    tiempogolpe += 1 * Time.deltaTime;
                    if (tiempogolpe > 0.5f && izq == false)
                    {
                        if (caido != true && golpeado != true)
                        {
                            psla = Instantiate(sla, new Vector3(this.transform.position.x + 1, this.transform.position.y + 1.5f, -11.7f), sla.transform.rotation);
                        }
                        izq = true;
                    }

                    if (tiempogolpe > 1)
                    {
                        if (caido != true && golpeado != true)
                        {
                            psla = Instantiate(sla, new Vector3(this.transform.position.x + 1, this.transform.position.y + 1.5f, -12.7f), sla.transform.rotation);
                        }
                        izq = false;
                        tiempogolpe = 0;
                        slah = false;
                    }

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

                    // Movement happens only when the enemy is not attacking, stunned or knocked
                    // down.
                    if (ataque == false&&golpeado==false&&caido==false)
                    {
                        // Stops in a window between 1 and 2 units to the right of the player's x
                        // (game21.xw); closer it steps back right, farther it walks left, by 0.1
                        // per frame, so the speed depends on frame rate.
                        if (x<game21.xw+2 && x>game21.xw+1)
                        {
                            anim.CrossFade("Standby");
                            corriendo = false;
                            slah = false;
                        }
                        else if (x<game21.xw+2 && x<game21.xw+1)
                        {
                            // This branch moves right without changing the animation. At x exactly
                            // xw+1 neither test above holds, so the else branch walks left.
                            this.transform.position = new Vector3(this.transform.position.x + 0.1f, this.transform.position.y, this.transform.position.z);
                            corriendo = true;
                        }
                        else
                        {
                            anim.CrossFade("run");
                            this.transform.position = new Vector3(this.transform.position.x - 0.1f, this.transform.position.y, this.transform.position.z);
                            corriendo = true;
                            slah = false;

                        }
                    }


                    // A new roll happens only after the in-range branch above has cleared
                    // corriendo this frame. Each chosen branch sets ataque or parado, which blocks
                    // rolling until its timer ends. Rolls below 0.1, or exactly 0.2, 0.4 or 0.6,
                    // pick nothing, so another roll happens next frame.
                    if (ataque == false && corriendo == false && caido == false && golpeado == false&&parado==false)
                    {
                        accion = UnityEngine.Random.value;

                        if (accion > 0.6f)
                        {
                            anim.CrossFade("Standby");
                            parado = true;
                            slah = false;


                    }

                        // Roar spawns spoder 1 unit to the left and 1.3 up. Unlike Attack1 it
                        // never starts the sla sequence.
                        if (accion > 0.1f && accion < 0.2f)
                        {
                            anim.CrossFade("Roar");
                            ataque = true;
                            pspoder = Instantiate(spoder, new Vector3(this.transform.position.x - 1, this.transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
                            slah = false;
                        }

                        if(accion>0.2f&&accion<0.4f)
                        {
                            anim.CrossFade("Attack1");
                            pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
                            ataque = true;
                            bpspatada = true;
                            // Attack1 is the only roll that starts the two-stage sla sequence
                            // handled near the top of Update.
                            if (!slah)
                        {
                            slah = true;
                        }
                    }

                        if (accion > 0.4f && accion < 0.6f)
                        {
                            anim.CrossFade("Attack2");
                            pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
                            ataque = true;
                            bpspatada = true;
                            slah = false;
                        }
                    }

                    // Each attack locks the enemy for 1.5 s, with no movement and no new roll
                    // until this timer resets.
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

                    // After a Standby roll the enemy pauses 0.7 s, then rolling resumes.
                    if (parado)
                    {
                        tiempoparado += 1 * Time.deltaTime;
                        if (tiempoparado > 0.7f)
                        {
                            parado = false;
                            tiempoparado = 0;
                        }
                    }

                    // A knockdown lasts 1 s, and while it is set OnCollisionEnter ignores every
                    // hit. The pcaido object spawned by the purple hit is destroyed when the
                    // knockdown ends.
                    if (caido)
                    {
                        tiempocaido += 1 * Time.deltaTime;
                        if (tiempocaido > 1)
                        {
                            caido = false;
                            Destroy(pcaido);
                            tiempocaido = 0;
                        }
                    }

                    // A stun lasts 1 s and blocks movement and rolls but not further hits. A new
                    // hit sets the flag again without resetting the timer, so the stun still ends
                    // 1 s after it began.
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
            // Runs every frame once vida is 0 or less. After 2 s the scene at build index 14 is
            // loaded.
            anim.CrossFade("Death");
            perdio = true;
            tiempoperder += 1 * Time.deltaTime;
            if (tiempoperder > 2)
            {
                SceneManager.LoadScene(14);
                tiempoperder = 0;
            }
        }
    }

    


    /// <summary>
    /// Hits are matched by the colliding object's name. Sword and foot contacts land only half the
    /// time and are ignored during a knockdown.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.name == "espada01"&&caido==false)
        {
                escudo = UnityEngine.Random.value;

                // Example: a roll of 0.7 lands a 5-point hit and starts a stun, while 0.3 spawns
                // the blocking effect and does no damage.
                if (escudo > 0.5f)
                {
                    anim.CrossFade("Beaten");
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

        if (collision.gameObject.name == "espada02" && caido == false)
        {
                escudo = UnityEngine.Random.value;

                if (escudo > 0.5f)
                {
                    anim.CrossFade("Beaten");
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

        if (collision.gameObject.name == "Bip01_R_Toe0Nub"&& caido==false)
        {

                escudo = UnityEngine.Random.value;

                if (escudo > 0.5f)
                {
                    anim.CrossFade("Beaten");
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

        // The purple effect can't be blocked. It deals 20 damage and starts a 1 s knockdown,
        // during which every check in this method fails on caido.
        if (collision.gameObject.name == "PurpleTrailParticlesMobile(Clone)" && caido == false)
        {
                pcaido = Instantiate(scaido, new Vector3(this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
                anim.CrossFade("recover");
                caido = true;
                vida = vida - 20;
                barravida.vida2 += 20;
            

        }
        
    }
}
