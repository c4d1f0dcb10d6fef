/*
 * Drives a player fighter through an Animator from touch input. Each frame it refills power,
 * applies damage flagged by enemy12, publishes its x position, and counts down one-second timers
 * for hits, knockdowns, attacks and spawned sound objects. It then keeps its distance from
 * game12.xe and reads taps, swipes and a two-finger block. OnCollisionEnter applies damage by the
 * name of whatever hits it, and Update's timers later clear the flags it sets. Health and power
 * live both in vida and poder and in the static barravida fields, and each change updates both.
 */
using UnityEngine;

public class controlador12 : MonoBehaviour {

	/// <summary>
	/// Fetched in Start; the code drives it only through bool parameters, which stay set until the
	/// idle band, the opponent's loss or death changes them.
	/// </summary>
	private Animator animacion;


	/// <summary>
	/// Prefabs spawned by taps, swipes and the block; the p-prefixed fields below hold the live
	/// instances so Update can destroy the tap sounds and the block effect.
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

	/// <summary>
	/// Screen position where the first touch began; the Ended phase measures swipes from it.
	/// </summary>
	private Vector2 PosicionInicial;
	[SerializeField]
	private float SwipMinY;
	[SerializeField]
	private float SwipMinX;
	/// <summary>
	/// True for just over one second after any attack starts; while set the fighter does not move
	/// and taps start no new hit.
	/// </summary>
	private bool ataque;
	private float tiempoataque;

	public static float y;
	public static float z;


	public GameObject Sangrepokita;
	public GameObject Sangremucha;
	public GameObject Sangremaso;
	private GameObject pSangrepokita;
	private GameObject pSangreMucha;
	private GameObject psangremaso;

	/** saber si lo atacan **/
	private bool golpeado;
	/// <summary>
	/// These count up in Update while their flag is set, and each flag clears once its timer passes
	/// 1 s.
	/// </summary>
	private float tiempogolpeado;
	private float tiempocaido;
	private bool caido;
	private bool corriendo;
	private bool cubriendo;
	/// <summary>
	/// Keeps the block effect to one spawn per hold, while cubriendo makes OnCollisionEnter skip
	/// most hits.
	/// </summary>
	private bool cubrido;

	/// <summary>
	/// Copied from transform before the movement step, so it lags that frame's move by one step.
	/// </summary>
	public static float x = 0;
	/// <summary>
	/// Next tap attack: 1 plays patada, 2 plays puño; each accepted tap flips it, and a right swipe
	/// resets it to 1.
	/// </summary>
	private int golpe = 1;

	/// <summary>
	/// A light hit takes 10, the enemy12 flag 25 and a heavy hit 30, so 500 is fifty light hits.
	/// </summary>
	private float vida = 500f;
	/// <summary>
	/// Moves only in steps of 50 from 256 (256, 206, ... 6), because spends are 50 or 250 and
	/// refills add 50 only below 256, so it never passes 256.
	/// </summary>
	private float poder = 256f;
	/// <summary>
	/// One timer shared by three sound flags; with two set it advances twice per frame, and the
	/// first to pass 1 s resets it for the others.
	/// </summary>
	private float tiemposonidos;
	private bool bsespada;
	private bool bspuño;
	private bool bpspatada;
	private float tiempopoder;
	private float tiempoperder;

	public static bool perdio;

	// Use this for initialization
	void Start () {
		// Static fields keep their values across scene loads, so Start resets the bars and perdio
		// here.
		barravida.vida = 500;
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
		vida = 500f;
		poder = 256f;
		tiemposonidos = 0;
		tiempopoder = 0f;
		tiempocaido = 0f;
		tiempogolpeado = 0f;
		tiempoataque = 0f;
		perdio = false;
		animacion = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (vida > 0) {
			// After the opponent loses, the action bools are cleared each frame and no input,
			// damage or movement is handled.
			if (enemy12.perdio) {
				animacion.SetBool("patada", false);
				animacion.SetBool("noqueado", false);
				animacion.SetBool("puño", false);
				animacion.SetBool("kameja", false);
				animacion.SetBool("kameja2", false);
				animacion.SetBool("run", false);
				animacion.SetBool("golpeado", false);

			} else {
				// The timer keeps running at full power, so after a long full spell a spend is
				// refilled on the next frame: 256 - 250 = 6, then 56 at once.
				tiempopoder = tiempopoder + 1 * Time.deltaTime;
				if (tiempopoder > 5f && poder < 256) {
					poder = poder + 50;
					barravida.vida3 = barravida.vida3 + 50;
					tiempopoder = 0f;
				}
				// Clearing the enemy12 flag here makes each raise cost 25 once; it is applied
				// before the block input and ignores cubriendo.
				if(enemy12.poderenemy2){
					vida = vida - 25;
					barravida.vida = barravida.vida - 25;
					enemy12.poderenemy2=false;
					animacion.SetBool("golpeado", true);
					golpeado = true;
					pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);
				}
				x = transform.position.x;
				game12.xw = transform.position.x;

				if (bspuño == true) {
					tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
					if (tiemposonidos > 1f) {
						Destroy (pspuño);
						bspuño = false;
						tiemposonidos =0;
					}
				}
				if (bsespada == true) {
					tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
					if (tiemposonidos > 1f) {
						Destroy (psespada);
						bsespada = false;
						tiemposonidos = 0;
					}
				}
				if (bpspatada == true) {
					tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
					if (tiemposonidos > 1f) {
						Destroy (pspatada);
						bpspatada = false;
						tiemposonidos = 0;
					}
				}
				// Ending a knockdown also clears golpeado, so the fighter can act after 1 s even
				// if the enemy12 flag set it meanwhile.
				if (caido == true) {
					tiempocaido = tiempocaido + 1 * Time.deltaTime;
					if (tiempocaido > 1f) {
						caido = false;
						golpeado = false;
						tiempocaido = 0f;

					}
				}
				if (golpeado == true) {
					tiempogolpeado = tiempogolpeado + 1 * Time.deltaTime;
					if (tiempogolpeado > 1f) {
						golpeado = false;
						tiempogolpeado =0;
					}
				}
				// Moves only while idle. With game12.xe = 10: x = 8.5 stops and clears every
				// action bool, x = 9.5 steps back and x = 5 runs forward, 0.1 per frame and not
				// scaled by deltaTime.
				if (ataque == false && golpeado == false && caido == false) {
					if (x > game12.xe - 2 && x < game12.xe - 1) {
						animacion.SetBool("patada", false);
						animacion.SetBool("noqueado", false);
						animacion.SetBool("puño", false);
						animacion.SetBool("kameja", false);
						animacion.SetBool("kameja2", false);
						animacion.SetBool("run", false);
						animacion.SetBool("golpeado", false);
						corriendo = false;

					} else {
						// The first test is implied by the second, so this is x > xe - 1; x
						// exactly at xe - 1 falls through to running forward.
						if (x > game12.xe - 2 && x > game12.xe - 1) {
							transform.position = new Vector3 (transform.position.x - 0.1f, transform.position.y, transform.position.z);
						} else {
							animacion.SetBool ("run", true);
							transform.position = new Vector3 (transform.position.x + 0.1f, transform.position.y, transform.position.z);
							corriendo = true;
						}
					}

				}

				if (ataque == true) {
					tiempoataque = tiempoataque + 1 * Time.deltaTime;
					if (tiempoataque > 1f)
					{
						ataque = false;
						tiempoataque = 0f;
					}
				}


				// Two stationary fingers block: the effect spawns once per hold, and return skips
				// the tap and swipe code for that frame.
				if (Input.touchCount == 2) {
					if (Input.GetTouch (0).phase == TouchPhase.Stationary) {
						if (Input.GetTouch (1).phase == TouchPhase.Stationary) {
							cubriendo = true;
							if (cubrido == false) {
								pecubriendo = Instantiate (ecubriendo, new Vector3(transform.position.x,transform.position.y ,-12.7f), transform.rotation);
								cubrido = true;
							}
							return;

						}

					}

				}
				// Any frame without the two-finger hold ends the block and destroys its effect.
				cubrido = false;
				cubriendo = false;
				Destroy (pecubriendo);
				if (Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					if (touch.phase == TouchPhase.Began)
					{
						PosicionInicial = touch.position;
						// Setting ataque here makes the golpe == 2 branch below fail on the same
						// tap, so one tap plays one hit.
						if (golpe == 1  && ataque == false && caido == false && golpeado == false) {
							animacion.SetBool("patada",true);
							ataque = true;
							golpe = 2;

							psespada = Instantiate (sespada, new Vector3(transform.position.x+2,transform.position.y,0), sespada.transform.rotation);
							bsespada = true;
						}
						if (golpe == 2  && ataque == false && caido == false && golpeado == false) {
							animacion.SetBool("puño",true);
							ataque = true;
							golpe = 1;
							pspuño = Instantiate (spuño, new Vector3(transform.position.x+2,transform.position.y,0), sespada.transform.rotation);
							bspuño = true;
						}

					}

					if (touch.phase == TouchPhase.Ended)
					{
						// Only |dy| counts: with SwipMinY = 100, a touch ending 150 px below its
						// start passes and reads as downward.
						float distanciaVertical = (new Vector3 (0, touch.position.y, 0) - new Vector3 (0, PosicionInicial.y, 0)).magnitude;
						if (distanciaVertical > SwipMinY)
						{
							float direccionVertical = Mathf.Sign(touch.position.y - PosicionInicial.y);

							// A downward swipe needs 250 power, spends it and sets ataque.
							if (direccionVertical < 0 && caido == false && golpeado == false && poder >= 250)//abajo
                            {
								animacion.SetBool("kameja2",true);
								ataque = true;
								poder = poder - 250;
								barravida.vida3 = barravida.vida3 - 250;
								pspoder2 = Instantiate (spoder2, new Vector3(transform.position.x+1.5f,transform.position.y+4f ,-12.7f), spoder.transform.rotation);

							}

						}

						// Tested even when the down swipe fired, so a diagonal can try both; from
						// 256 the down swipe leaves 6, and this branch then fails.
						float distanciaHorizontal = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (PosicionInicial.x, 0, 0)).magnitude;
						if (distanciaHorizontal > SwipMinX)
						{
							float direccionhorizontal = Mathf.Sign(touch.position.x - PosicionInicial.x);
							// Power is always 256 - 50k, so the lowest value passing this strict
							// test is 56; left swipes do nothing.
							if (direccionhorizontal > 0 && caido == false && golpeado == false && poder > 50)//derecha
                            {
								animacion.SetBool("kameja",true);
								ataque = true;
								golpe = 1;
								// Only pspatada gets a timed destroy through bpspatada.
								pspatada = Instantiate (spatada, new Vector3(transform.position.x+2,transform.position.y,0), sespada.transform.rotation);
								pspoder = Instantiate (spoder, new Vector3(transform.position.x+1,transform.position.y+1.5f ,-12.7f), spoder.transform.rotation);
								bpspatada = true;
								poder = poder - 50;
								barravida.vida3 = barravida.vida3 - 50;
							}
						}

					}
				}

			}
		}
		else {
			// Runs every frame while dead: game.anuncio is set once after 1.8 s and scene 2 loads
			// after 2 s.
			animacion.SetBool("dead",true);
			perdio = true;
			tiempoperder = tiempoperder + 1 * Time.deltaTime;
			if (tiempoperder > 1.8f && game.anuncio == false) {
				game.anuncio = true;
			}
			if (tiempoperder > 2f) {
				Application.LoadLevel (2);
				tiempoperder = 0f;
			}
		}
	}

	/// <summary>
	/// Matches the colliding object's name: body parts and the two boxes are light hits (10,
	/// golpeado, blood), the clones are heavy (30, noqueado, caido). A knockdown stops all of them;
	/// golpeado stops none, so each new contact costs again.
	/// </summary>
	void OnCollisionEnter(Collision collision){
		
		if (collision.gameObject.name == "Bip02_R_Toe0Nub-2" && caido == false && cubriendo == false) {
			animacion.SetBool("golpeado",true);
			golpeado =true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);

			vida = vida-10;
			barravida.vida= barravida.vida-10;
		}
		if (collision.gameObject.name == "Bip02_R_Finger3Nub-2" && caido == false && cubriendo == false) {
			animacion.SetBool("golpeado",true);
			golpeado =true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);

			vida = vida-10;
			barravida.vida = barravida.vida-10;
		}
		if (collision.gameObject.name == "Bip02_L_Finger2Nub-2" && caido == false && cubriendo == false) {
			animacion.SetBool("golpeado",true);
			golpeado =true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);

			vida = vida-10;
			barravida.vida = barravida.vida-10;
		}
		if (collision.gameObject.name == "Bip01_R_Finger2" && caido == false && cubriendo == false) {
			animacion.SetBool("golpeado",true);
			golpeado =true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);

			vida = vida-10;
			barravida.vida = barravida.vida-10;
		}
		if (collision.gameObject.name == "poderen2(Clone)" && caido == false && cubriendo == false) {
			animacion.SetBool("noqueado",true);
			caido = true;
			vida = vida-30;
			barravida.vida = barravida.vida-30;
		}
		if (collision.gameObject.name == "PhotonShotMobile(Clone)" && caido == false && cubriendo == false) {
			animacion.SetBool("noqueado",true);
			caido = true;
			vida = vida-30;
			barravida.vida = barravida.vida-30;
		}
		if (collision.gameObject.name == "PurpleTrailParticlesMobile(Clone)" && caido == false && cubriendo == false) {
			animacion.SetBool("noqueado",true);
			caido = true;
			vida = vida-30;
			barravida.vida = barravida.vida-30;
		}
		// Unlike the others this one ignores cubriendo, so it knocks down a blocking fighter too.
		if (collision.gameObject.name == "ponere1(Clone)" && caido == false) {
			animacion.SetBool("noqueado",true);
			caido = true;
			vida = vida-30;
			barravida.vida = barravida.vida-30;
		}
		if (collision.gameObject.name == "Box04" && caido == false && cubriendo == false) {
			animacion.SetBool("golpeado",true);
			golpeado =true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);

			vida = vida-10;
			barravida.vida = barravida.vida-10;
		}
		if (collision.gameObject.name == "Box03" && caido == false && cubriendo == false) {
			animacion.SetBool("golpeado",true);
			golpeado =true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);

			vida = vida-10;
			barravida.vida = barravida.vida-10;
		}
	}
}
