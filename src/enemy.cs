/*
 * Runs one fighting-game opponent. Each frame it moves to stay 1 to 2 units right of game.xw, and
 * when idle it rolls a random action that plays an animation and spawns effect prefabs.
 * OnCollisionEnter matches the other object's name to take damage, and each point taken from vida
 * is added to barravida.vida2. The flags ataque, golpeado, caido, parado and corriendo block each
 * other, and each is cleared by its own Time.deltaTime timer in Update. When vida reaches zero it
 * plays Death, sets the static perdio, and after 2 seconds loads scene 7.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class enemy : MonoBehaviour
{
    /// <summary>
    /// Legacy Animation component; clips are chosen by name through CrossFade, and the names are
    /// case-sensitive strings.
    /// </summary>
    public Animation anim;
    /// <summary>
    /// Prefabs assigned in the Inspector. The spawned copies are kept in the p-prefixed fields
    /// below, and sespada's rotation is also used when spawning spatada and scaido.
    /// </summary>
    public GameObject sespada;
    public GameObject spuño;
    public GameObject spatada;
    public GameObject spoder;
    public GameObject spoder2;
    public GameObject ecubriendo;
    public GameObject scaido;
    public GameObject sla;
    /// <summary>
    /// Each field holds the most recent instance spawned from one prefab, so a new Instantiate
    /// overwrites it and only that latest copy can be destroyed through it.
    /// </summary>
    GameObject psespada;
    GameObject pspuño;
    GameObject pspatada;
    GameObject pspoder;
    GameObject pspoder2;
    GameObject pcubriendo;
    GameObject pcaido;
    GameObject psla;

    /// <summary>
    /// Blood effect prefabs. Only Sangrepokita is instantiated in this class; Sangremucha only
    /// supplies a rotation for the toe hit.
    /// </summary>
    public GameObject Sangrepokita;
    public GameObject Sangremucha;
    public GameObject Sangremaso;

    GameObject pSangrepokita;
    GameObject pSangreMucha;
    GameObject psangremaso;

    /// <summary>
    /// Set by hits. While it is true, movement and action rolls are skipped until the timer at the
    /// end of Update clears it after 1 second.
    /// </summary>
    bool golpeado = false;
    float tiempogolpeado = 0f;
    float tiempocaido = 0f;
    bool caido = false;
    /// <summary>
    /// Position is stored in static fields, so every enemy instance shares one x, y and z;
    /// whichever instance updates last in a frame decides the values.
    /// </summary>
    public static float x = 0;
    public static float y;
    public static float z;

    /// <summary>
    /// True for just over 1 second after an action starts. It blocks both movement and a new action
    /// roll.
    /// </summary>
    bool ataque = false;
    float accion;
    bool accionactivada;
    float tiempoaccion = 0f;
    bool corriendo = false;

    /// <summary>
    /// One timer shared by the three sound flags, each of which destroys its sound object after
    /// more than 1 second.
    /// </summary>
    float tiemposonidos = 0f;
    bool bsespada = false;
    bool bspuño = false;
    bool bpspatada = false;
    /// <summary>
    /// Random roll for each melee hit. Above 0.5 the hit lands; otherwise a block effect
    /// (ecubriendo) spawns and no damage is taken.
    /// </summary>
    float escudo;
    bool parado = false;
    float tiempoparado = 0f;
    float tiempoperder = 0f;
    /// <summary>
    /// slah starts a two-step sla spawn after Attack1. izq records that the first spawn at 0.5
    /// seconds has already happened.
    /// </summary>
    bool slah = false;
    float tiempogolpe = 0f;
    bool izq = false;
    public static bool perdio = false;
    /// <summary>
    /// Starts at 300, matching barravida.vida. Every hit here lowers vida and raises
    /// barravida.vida2 by the same amount, so after two 5-point hits vida is 290 and vida2 is 10.
    /// </summary>
    float vida=300f;

	
    /// <summary>
    /// Resets every field and the shared barravida and perdio statics. Static fields keep their
    /// values across scene loads, so a new round needs this reset.
    /// </summary>
    void Start()
    {
        slah= false;
        tiempogolpe = 0f;
        izq = false;
        barravida.vida = 300;
        barravida.vida2 = 0;
        barravida.vida3 = 256;
        barravida.vidadec = 0;
        corriendo = false;
        caido = false;
        golpeado = false;
        ataque = false; 
        vida = 300f;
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
        // Any vida of 0 or less goes to the death branch, even if a hit pushed it below zero.
        if (vida > 0)
        {
            // While controlador.perdio is set, only Victory plays, and no movement, action or
            // recovery timer advances.
            if (controlador.perdio == true)
            {
                anim.CrossFade("Victory");
            }
            else
            {
                // Stores x before movement. It is published again after movement further down, so
                // other readers see the final position.
                x = this.transform.position.x;
                game.xe = this.transform.position.x;
                if (bspuño == true)
                {
                    tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
                    if (tiemposonidos > 1)
                    {
                        Destroy(pspuño);
                        bspuño = false;
                        tiemposonidos = 0;
                    }
                }

                // A flag set elsewhere gives 50 damage once, and clearing it here stops it
                // repeating the next frame. It applies even while the enemy is down.
                if (controlador.pespecial)
                {
                    vida = vida - 50; barravida.vida2 = barravida.vida2 + 50; anim.CrossFade("Recover"); golpeado = true;
                    pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 1f, -12.7f), Sangrepokita.transform.rotation);
                    controlador.pespecial = false;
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

                // tiempogolpe counts up after Attack1. Above 0.5 seconds one sla spawns at z -11.7
                // and izq blocks a repeat; above 1 second a second one spawns at z -12.7 and the
                // sequence ends. Spawns are skipped while hit, but the timer still runs.
                if (slah == true)
                {
                    tiempogolpe = tiempogolpe + 1 * Time.deltaTime;
                    if (tiempogolpe > 0.5f && izq == false)
                    {
                        if(caido==false && golpeado==false){ psla = Instantiate(sla, new Vector3(this.transform.position.x + 1, this.transform.position.y+1.5f, -11.7f), sla.transform.rotation); }
                          izq = true;
                        
                    }
                    if (tiempogolpe > 1f)
                    {
                          if (caido == false && golpeado == false) { psla = Instantiate(sla, new Vector3(this.transform.position.x + 1, this.transform.position.y+1.5f, -12.7f), sla.transform.rotation); }
                        izq = false;
                        tiempogolpe = 0f;
                        slah = false;




                    }
                }

                // Example with game.xw = 5: at x = 6.5 it stands, at x = 5.5 it steps right, and
                // at x = 8 it runs left. At exactly x = 6 or x = 7 both range checks fail, so it
                // runs left.
                if (ataque == false && golpeado == false && caido == false) // Enemigo se ecuentra parado
                {
                    // Stops only inside the band 1 to 2 units right of the player position;
                    // closer it steps back right, farther it runs left, 0.1 units per frame, so
                    // the speed depends on frame rate.
                    if (x < (game.xw + 2) && x > (game.xw + 1))
                    {
                        anim.CrossFade("Standby");
                        corriendo = false;
                        slah = false;
                        
                    }
                    else if (x < (game.xw + 2) && x < (game.xw + 1))
                    {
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

                // Rolls only while standing in the band and not paused. Random.value is in 0 to 1:
                // above 0.6 pauses (40%), 0.1–0.2 Roar, 0.2–0.4 Attack1, 0.4–0.6 Attack2. Below
                // 0.1, or exactly on a boundary, nothing happens and it rolls again next frame.
                if (ataque == false && corriendo == false && caido == false && golpeado == false && parado == false)
                {
                    accion = Random.value;
                    if (accion > 0.6f)
                    {
                        anim.CrossFade("Standby");
                        parado = true;
                        slah = false;
                    }

                    if (accion > 0.1f && accion < 0.2f)
                    {
                        anim.CrossFade("Roar");
                        ataque = true; pspoder = Instantiate(spoder, new Vector3(this.transform.position.x - 1, this.transform.position.y + 1.3f, -12.7f), spoder.transform.rotation);
                        slah = false;
                    }


                    if (accion > 0.2f && accion < 0.4f)
                    {
                        anim.CrossFade("Attack1");
                        // Spawns the attack sound 2 units ahead and starts the shared sound timer.
                        // Setting slah then schedules the follow-up sla spawns.
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true; bpspatada = true;
                        if (slah == false)
                        {
                            bpspatada = true;

                        }
                        slah = true;
                    }

                    if (accion > 0.4f && accion < 0.6f)
                    {
                        anim.CrossFade("Attack2");
                        pspatada = Instantiate(spatada, new Vector3(this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
                        ataque = true; bpspatada = true;
                        slah = false;
                    }
                    

                }

                // After more than 1 second of action the enemy is free to move and roll again.
                if (ataque == true)
                {
                    tiempoaccion = tiempoaccion + 1 * Time.deltaTime;
                    if (tiempoaccion > 1f) { ataque = false; tiempoaccion = 0; }
                }

                x = this.transform.position.x;
                y = this.transform.position.y;
                z = this.transform.position.z;

                // The Standby pause blocks new rolls for 0.7 seconds but does not block movement.
                if (parado == true)
                {
                    tiempoparado = tiempoparado + 1 * Time.deltaTime;
                    if (tiempoparado > 0.7f) { parado = false; tiempoparado = 0; }
                }

                // Being down lasts 1.5 seconds and then removes the pcaido effect that the
                // SlimeBall hit spawned.
                if (caido == true)
                {
                    tiempocaido = tiempocaido + 1 * Time.deltaTime;
                    if (tiempocaido > 1.5f) { Destroy(pcaido); caido = false; tiempocaido = 0; }
                }
                if (golpeado == true)
                {
                    tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;
                    if (tiempogolpeado > 1f) { golpeado = false; tiempogolpeado = 0; }

                }
            }
        }
        else 
        {
            // Runs every frame once vida is 0 or less. After more than 2 seconds it loads the
            // scene at build index 7 and sets game.nivel to 1.
            anim.CrossFade("Death");
            perdio = true;
            tiempoperder = tiempoperder + 1 * Time.deltaTime;

            if (tiempoperder > 2) { SceneManager.LoadScene(7); tiempoperder = 0; game.nivel = 1; }

        }
    }


    /// <summary>
    /// Matches the exact name of the colliding object; "(Clone)" is the suffix Unity adds to
    /// instantiated prefabs. Toe hits do 10, finger and Cylinder01 hits do 5 half the time, and the
    /// three projectiles do 20.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // The only check without a caido guard, so it can hit again while the enemy is already
        // down. It sets both golpeado and caido.
        if (collision.gameObject.name == "Bip02_R_Toe0Nub")
        {
            anim.CrossFade("Beaten"); golpeado = true; caido = true;

            pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y + 2f, -12.7f), Sangremucha.transform.rotation);
            vida = vida - 10; barravida.vida2 = barravida.vida2 + 10;
            
        }
        if (collision.gameObject.name == "Bip02_R_Finger3" && caido == false)
        {
          
            escudo = Random.value;
            if (escudo > 0.5f)
            {
                anim.CrossFade("Beaten"); golpeado = true;
                pSangrepokita = Instantiate(Sangrepokita, new Vector3(this.transform.position.x, this.transform.position.y +1f, -12.7f), Sangrepokita.transform.rotation);
                vida = vida - 5; barravida.vida2 = barravida.vida2 + 5;
            }
            else
            {
                pcubriendo = Instantiate(ecubriendo, new Vector3(this.transform.position.x, this.transform.position.y, -12.7f), this.transform.rotation);
            }
        }

        if (collision.gameObject.name == "Cylinder01" && caido == false)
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


        if (collision.gameObject.name == "Bip02_L_Finger2" && caido == false)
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
        // Knocks the enemy down without a blood effect. The caido guard makes the projectile miss
        // while the enemy is already down.
        if (collision.gameObject.name == "BlackTrailMobile(Clone)" && caido == false)
        {
            anim.CrossFade("recover"); caido = true; vida = vida - 20; barravida.vida2 = barravida.vida2 + 20;
        }
        if (collision.gameObject.name == "SlimeBallMobile1(Clone)" && caido == false)
        {
              // The effect is spawned 2 units ahead, and its handle is destroyed when the
              // 1.5-second down timer ends.
              pcaido = Instantiate(scaido, new Vector3(this.transform.position.x+2, this.transform.position.y, -12.7f), sespada.transform.rotation);
            anim.CrossFade("recover"); caido = true; vida = vida - 20; barravida.vida2 = barravida.vida2 + 20;
        }
        if (collision.gameObject.name == "LightningCloudMobile(Clone)" && caido == false)
        {
            // Sets golpeado rather than caido, so later hits from the other checks can still land
            // during the 1-second stun.
            anim.CrossFade("Beaten"); golpeado = true; vida = vida -20; barravida.vida2 = barravida.vida2 + 20;
        }
    }
}
