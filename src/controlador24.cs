/*
 * Runs one fighter in a touch-controlled duel. Each frame, Update regenerates power, expires timed
 * effects and states, walks toward game24.xe, and turns the first touch into a two-step tap combo
 * and swipe specials, while two moving fingers hold a guard. The fighter's x is published to the
 * static x and to game24.xw, and every change to health and power is copied into the barravida
 * statics that Start resets. OnCollisionEnter matches limbs and projectiles by object name and
 * subtracts a damage amount set per name. At zero health it plays dead, raises game.anuncio after
 * 1.8 s and loads scene index 2 after 2 s; while enemy24.perdio is set only win plays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class controlador24 : MonoBehaviour {

	public Animation anim;
    
    /// <summary>
    /// Prefabs spawned by attacks and guarding; the private fields prefixed with p hold the last
    /// instance of each so timers can destroy it.
    /// </summary>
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
    private GameObject pecubriendo;

	//Detectar movimiento inicial

	[SerializeField]
	private float SwipMinY;
	/// <summary>
	/// SwipMinY above and SwipMinX here are the minimum travel, in screen pixels, between touch
	/// start and release for a vertical or horizontal swipe to count.
	/// </summary>
	[SerializeField]
	private float SwipMinX;

	/// <summary>
	/// Screen position where the first touch began; release measures the swipe from it.
	/// </summary>
	private Vector2 PosicionInicial;

	/// <summary>
	/// Set for 1 s after an attack starts. While set, it blocks walking and taps, but not swipes.
	/// </summary>
	private bool ataque;
	private float tiempoataque;

	// Variables para ajustar Posicon y Velocidad de movimiento
	public static float y;
	public static float z;

	/// <summary>
	/// The fighter's x, written each Update before it moves.
	/// </summary>
	public static float x = 0;
	public GameObject Sangrepokita;
	public GameObject Sangremucha;
	public GameObject Sangremaso;

	private GameObject pSangrepokita;
	private GameObject pSangreMucha;
	private GameObject psangremaso;

	/// <summary>
	/// golpeado is a 1 s stun from a light hit; caido is a knockdown that lasts 1 s here and clears
	/// golpeado when it ends; cubriendo means the guard is held; cubrido means its effect has
	/// already been spawned.
	/// </summary>
	private bool golpeado;
	private float tiempogolpeado;
	private float tiempocaido;
	private bool caido;
	private bool corriendo;
	private bool cubriendo;
	private bool cubrido;
	/// <summary>
	/// One timer shared by the three effect flags. Each set flag adds deltaTime, so two set flags
	/// make it run twice as fast, and the first block to pass 1 s resets it.
	/// </summary>
	private float tiemposonidos;

	private bool bsespada;
	private bool bspuño;
	private bool bpspatada;

	/// <summary>
	/// Next step of a two-step combo: 1 plays attack02, 2 plays attack01, then it returns to 1. A
	/// right swipe also resets it to 1.
	/// </summary>
	private int golpe = 1;

	private float vida = 300f;
	/// <summary>
	/// Power starts at 256. The 50 and 250 costs and the 50 regen below 256 keep it among the
	/// values 6, 56, 106, 156, 206 and 256.
	/// </summary>
	private float poder = 256f;
	private float tiempopoder;

	/// <summary>
	/// Seconds since health reached zero; it drives the delayed flag and the scene load.
	/// </summary>
	private float tiempoperder;
	public static bool perdio;

	/// <summary>
	/// Resets the barravida statics and every state and timer, so a reloaded scene starts from 300
	/// health and 256 power whatever values the last round left.
	/// </summary>
	void Start () 
	{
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
		tiempoperder = 0;
		vida = 300;
		poder = 256;

		tiemposonidos = 0;
		tiempopoder = 0;
		tiempocaido = 0;
		tiempogolpeado = 0;
		tiempoataque = 0;

		perdio = false;
	}

	// Update is called once per frame
	void Update () 
	{

        if (vida > 0)
        {
			// While the opponent has lost, only win plays, and regen, timers, walking and input
			// all stop.
			if (enemy24.perdio)
			{
				anim.CrossFade("win");
			}
			else
			{
				// Every 5 s below 256, power rises by 50. For example, from 56 it takes four
				// steps, 20 s, to reach 256. The timer is not reset while full, so the first
				// refill after spending can be immediate.
				tiempopoder += 1 * Time.deltaTime;
				if (tiempopoder > 5 && poder < 256)
				{
					poder += 50;
                    barravida.vida3 += 50;
                    tiempopoder = 0;
				}
				x = gameObject.transform.position.x;
                game24.xw = gameObject.transform.position.x;
				// Removes the second combo step's effect once the shared timer passes 1 s.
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
				// Removes the first combo step's effect on the same shared timer.
				if (bsespada)
				{
					tiemposonidos += 1 * Time.deltaTime;
					if (tiemposonidos > 1)
					{
                        Destroy (psespada);
						bsespada = false;
						tiemposonidos = 0;
					}

				}
				// Removes the right swipe's pspatada effect once the shared timer passes 1 s.
				if (bpspatada)
				{
					tiemposonidos += 1 * Time.deltaTime;
					if (tiemposonidos > 1)
					{
                        
                        Destroy (pspatada);
						bpspatada = false;
						tiemposonidos = 0;
					}

				}
				// The knockdown lasts 1 s here; ending it also clears golpeado.
				if (caido)
				{
					tiempocaido += 1 * Time.deltaTime;
					if (tiempocaido > 1f)
					{
						caido = false;
						golpeado = false;
						tiempocaido = 0;
					}
				}
				// The light-hit stun ends after 1 s.
				if (golpeado)
				{
					tiempogolpeado += 1 * Time.deltaTime;
					if (tiempogolpeado > 1)
					{
						golpeado = false;
						tiempogolpeado = 0;
					}
				}
				// The fighter walks toward a band one to two units left of game24.xe at 0.1 units
				// per frame, not scaled by deltaTime. With xe = 10, x = 8.5 idles, x = 9.5 or any
				// x past the opponent steps left with no animation change, and x = 6 plays run and
				// steps right.
				if (!ataque && !golpeado && !caido)
				{
					if (x > game24.xe - 2 && x < game24.xe - 1)
					{
						anim.CrossFade ("idle");
						corriendo = false;
					}
					else if (x > game24.xe - 2 && x > game24.xe - 1)
					{
						gameObject.transform.position = new Vector3 (gameObject.transform.position.x - .1f, gameObject.transform.position.y, gameObject.transform.position.z);
					}
					else
					{
						anim.CrossFade ("run");
						gameObject.transform.position = new Vector3 (gameObject.transform.position.x + .1f, gameObject.transform.position.y, gameObject.transform.position.z);
						corriendo = true;
					}
				}

				// The attack lock ends 1 s after it began.
				if (ataque)
				{
					tiempoataque += 1 * Time.deltaTime;
					if (tiempoataque > 1)
					{

						ataque = false;
						tiempoataque = 0;
					}
				}

				// The guard needs exactly two touches, both in the Moved phase this frame. Any
				// other state drops it and destroys its effect, so still fingers lose the guard.
				if (Input.touchCount == 2)
				{
					if (Input.GetTouch (0).phase == TouchPhase.Moved)
					{
						if (Input.GetTouch (1).phase == TouchPhase.Moved)
						{
							cubriendo = true;
							// cubrido keeps the guard effect from being spawned again on each
							// frame the guard holds.
							if (!cubrido)
							{
								pecubriendo = Instantiate (ecubriendo, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, -12.7f), gameObject.transform.rotation);
								cubrido = true;
							}

						}
						else
						{
							cubrido = false;
							cubriendo = false;
							Destroy (pecubriendo);
						}
					}
					else
					{
						cubrido = false;
						cubriendo = false;
						Destroy (pecubriendo);
					}
				}
				else
				{
					cubrido = false;
					cubriendo = false;
					Destroy (pecubriendo);
				}
				if (Input.touchCount > 0)
				{
					// Only the first touch drives taps and swipes.
					Touch touch = Input.touches [0];
					// Taps act on Began, so a swipe also fires a combo step when ataque is clear.
					// The start position is recorded first so the release can measure the swipe.
					if (touch.phase == TouchPhase.Began)
					{
						PosicionInicial = touch.position;
						// Each step sets ataque, so the golpe == 2 check fails in the same frame;
						// one tap gives one attack and the two steps alternate.
						if (golpe == 1 && !ataque && !caido && !golpeado)
						{
                            anim.CrossFade("attack02");

							ataque = true;


							golpe = 2;
							// Combo effects spawn at z 0, while guard and power effects use -12.7.
							psespada = Instantiate (sespada, new Vector3 (gameObject.transform.position.x + 2, gameObject.transform.position.y, 0), sespada.transform.rotation);
							bsespada = true;
						}
						if (golpe == 2 && !ataque && !caido && !golpeado)
						{
                            anim.CrossFade("attack01");

							ataque = true;


							golpe = 1;
							pspuño = Instantiate (spuño, new Vector3 (gameObject.transform.position.x + 2, gameObject.transform.position.y, 0), sespada.transform.rotation);
							bspuño = true;
						}
					}
					else if (touch.phase == TouchPhase.Ended)
					{
						// Vertical and horizontal distance are checked separately on the same
						// release, so a diagonal swipe can pass both.
						float distanciaVertical = ((new Vector3 (0, touch.position.y, 0) - new Vector3 (0, PosicionInicial.y, 0)).magnitude);

						if (distanciaVertical > SwipMinY)
						{
							// Mathf.Sign gives +1 for an upward swipe and -1 for a downward one;
							// an upward swipe has no action.
							float direccionVertical = Mathf.Sign (touch.position.y - PosicionInicial.y);
							if (direccionVertical > 0)
							{


							}
							// The down swipe here needs 250 power, spends it and sets ataque.
							if (direccionVertical < 0 && !caido && !golpeado && poder >= 250)
							{
                                anim.CrossFade("attack04");
                                ataque = true;
                                poder -= 250;
                                barravida.vida3 -= 250;

                                // After the 250 cost, power is at most 6, so a right swipe checked
                                // on the same release cannot pass its test of power above 50.
                                pspoder2 =Instantiate(spoder2,new Vector3(gameObject.transform.position.x + 1.5f, gameObject.transform.position.y, -12.7f),spoder.transform.rotation);
							}
						}

						float distanciaHorizontal = ((new Vector3 (touch.position.x, 0, 0) - new Vector3 (PosicionInicial.x, 0, 0)).magnitude);

						if (distanciaHorizontal > SwipMinX)
						{
							float direccionHorizontal = Mathf.Sign (touch.position.x - PosicionInicial.x);
							// The right swipe needs power above 50, costs 50, plays taunt, resets
							// the combo and spawns two effects; only pspatada is tied to the 1 s
							// bpspatada timer. A left swipe does nothing.
							if (direccionHorizontal > 0 && !caido && !golpeado && poder > 50)
							{
                                anim.CrossFade("taunt");

                                ataque = true;


								golpe = 1;
								pspatada = Instantiate (spatada, new Vector3 (gameObject.transform.position.x + 2, gameObject.transform.position.y, 0), sespada.transform.rotation);
								pspoder = Instantiate (spoder, new Vector3 (gameObject.transform.position.x + 1.5f, gameObject.transform.position.y + 1.5f, -12.7f), spoder.transform.rotation);
								bpspatada = true;
								poder -= 50;
                                barravida.vida3 -= 50;

							}
							if (direccionHorizontal < 0)
							{


							}

						}



					}


				}
			}
        } 
        else
        {
            // Runs every frame once health is at or below zero, so dead is requested again each
            // frame.
            anim.CrossFade("dead");
            perdio = true;
            tiempoperder += 1 * Time.deltaTime;
            // game.anuncio is raised at 1.8 s, 0.2 s before the scene change.
            if (tiempoperder > 1.8f)
            {
                if (!game.anuncio)
                {
                    game.anuncio = true;
                }
            }
            if (tiempoperder > 2)
            {
                // After 2 s the scene with build index 2 is loaded.
                SceneManager.LoadScene(2);
                tiempoperder = 0;
            }
        }
    }

		/// <summary>
		/// Each branch compares the touching object's name. Limb hits set the 1 s golpeado stun and
		/// spawn blood; projectiles set caido, which blocks every later branch until it ends. Every
		/// name except ponere1(Clone) is also skipped while guarding.
		/// </summary>
		void OnCollisionEnter(Collision collision)
		{
        // These three names cost 5 each. golpeado is not checked and its timer is not reset, so
        // hits during the stun still deal damage.
        if (collision.gameObject.name == "Bip02_R_Toe0Nub-2" && !caido && !cubriendo)
        {
            anim.CrossFade("hit");

            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida -= 5f;
            barravida.vida -= 5;
        }
        if (collision.gameObject.name == "Bip02_R_Finger3Nub-2" && !caido && !cubriendo)
        {
            anim.CrossFade("hit");

            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida -= 5f;
            barravida.vida -= 5;
        }
        if (collision.gameObject.name == "Bip02_L_Finger2Nub-2" && !caido && !cubriendo)
        {
            anim.CrossFade("hit");

            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida -= 5f;
            barravida.vida -= 5;
        }

        // These limb names cost 10 each.
        if (collision.gameObject.name == "Bip001 R Toe0" && !caido && !cubriendo)
        {
            anim.CrossFade("hit");

            golpeado = true;
            pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
            vida -= 10f;
            barravida.vida -= 10;

        }
			if (collision.gameObject.name == "Bip001 R Finger0" && !caido && !cubriendo)
			{
				anim.CrossFade("hit");

				golpeado = true;
				pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
				vida -= 10f;
            barravida.vida -= 10;

		}
				if (collision.gameObject.name == "RightToeBase" && !caido && !cubriendo)
				{
					anim.CrossFade("hit");

					golpeado = true;
					pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
					vida -= 10f;
                barravida.vida -= 10;
            }
				// RightHandIndex1 costs 25, the largest limb hit.
				if (collision.gameObject.name == "RightHandIndex1" && !caido && !cubriendo)
				{
					anim.CrossFade("hit");

					golpeado = true;
					pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
					vida -= 25f;
                barravida.vida -= 25;
            }
				if (collision.gameObject.name == "mixamorig:LeftHandThumb4" && !caido && !cubriendo)
				{
					anim.CrossFade("hit");

					golpeado = true;
					pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
					vida -= 10f;
                barravida.vida -= 10;
            }
			if (collision.gameObject.name == "Bip01_R_Finger2" && !caido && !cubriendo)
			{
				anim.CrossFade("hit");

				golpeado = true;
				pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
				vida -= 5f;
				barravida.vida -= 5;
			}
        // Projectile knockdowns cost 20, 50 for FlamingBoltMobile and 20 for PhotonShotMobile;
        // they spawn no effect.
        if (collision.gameObject.name == "poderen2(Clone)" && !caido && !cubriendo)
        {
            anim.CrossFade("recover");

            caido = true;
            vida -= 20f;
            barravida.vida -= 20;
        }
		if (collision.gameObject.name == "FlamingBoltMobile(Clone)" && !caido && !cubriendo)
		{
			anim.CrossFade("recover");

			caido = true;
            vida -= 50f;
            barravida.vida -= 50;
        }
			if (collision.gameObject.name == "PhotonShotMobile(Clone)" && !caido && !cubriendo)
			{
				anim.CrossFade("recover");

				caido = true;
				vida -= 20f;
            barravida.vida -= 20;
        }
        // ponere1(Clone) has no guard check, so it knocks the fighter down even while guarding.
        if (collision.gameObject.name == "ponere1(Clone)" && !caido)
        {
            anim.CrossFade("recover");

            caido = true;
            vida -= 20f;
            barravida.vida -= 20;
        }
            // Box04 and Box03 count as light hits worth 5 each.
            if (collision.gameObject.name == "Box04" && !caido && !cubriendo)
			{
				anim.CrossFade("hit");

				golpeado = true;
				pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
				vida -= 5f;
            barravida.vida -= 5;
        }
			if (collision.gameObject.name == "Box03" && !caido && !cubriendo)
			{
				anim.CrossFade("hit");

				golpeado = true;
				pSangrepokita = Instantiate(Sangrepokita, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, -12.7f), Sangrepokita.transform.rotation);
				vida -= 5f;
            barravida.vida -= 5;
        }
	}
}
