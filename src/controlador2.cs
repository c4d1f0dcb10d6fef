/*
 * Runs a player fighter through clip cross-fades on a legacy Animation, with a frame loop shaped
 * like the Animator version: power refill, damage flagged by enemy2, position shared with game2,
 * one-second timers, distance keeping, a two-finger block, taps and swipes. Taps cycle a three-hit
 * combo, and a down swipe also raises the static pespecial flag. A knockdown spawns an effect that
 * the caido timer later destroys. OnCollisionEnter only applies damage and sets flags, leaving the
 * timing to Update. At zero health Update plays Death1 and loads scene 2 after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class controlador2 : MonoBehaviour {


	/// <summary>
	/// Assigned in the Inspector; nothing in this code fetches it, so it must be set there.
	/// </summary>
	public Animation anim;


	public GameObject sespada;
	public GameObject spuño;
	public GameObject spatada;
	public GameObject spoder;
	public GameObject spoder2;
	public GameObject ecubriendo;
	/// <summary>
	/// Spawned on a heavy hit; pcaido holds it until the knockdown timer destroys it.
	/// </summary>
	public GameObject scaido;
	public GameObject sla;
	private GameObject psespada;
	private GameObject pspuño;
	private GameObject pspatada;
	private GameObject pspoder;
	private GameObject pspoder2;
	private GameObject pecubriendo;
	private GameObject pcaido;
	private GameObject psla;

	private Vector2 PosicionInicial;
	[SerializeField]
	private float SwipMinY;
	[SerializeField]
	private float SwipMinX;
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
	private float tiempogolpeado;
	private float tiempocaido;
	private bool caido;
	private bool corriendo;
	private bool cubriendo;
	private bool cubrido;

	public static float x = 0;
	/// <summary>
	/// A light hit of 10 is one thirtieth of this, a heavy hit of 30 one tenth.
	/// </summary>
	private float vida = 300;
	/// <summary>
	/// Next tap hit: 1 Attack1, 2 Attack6, 3 Attack7, then back to 1; a right swipe resets it to 1.
	/// </summary>
	private int golpe = 1;

	private float poder = 256;
	private float tiemposonidos;
	private bool bsespada;
	private bool bspuño;
	private bool bpspatada;
	private float tiempopoder;
	private float tiempoperder;
	/// <summary>
	/// Times slah, which the third combo hit sets and Update clears after just over 1 s.
	/// </summary>
	private float tiempogolpe;

	public static bool perdio;
	/// <summary>
	/// Raised by the down swipe and cleared here only in Start.
	/// </summary>
	public static bool pespecial;

	private bool slah;

	// Use this for initialization
	void Start () {
		slah = false;
		tiempogolpe = 0f;
		pespecial = false;
		// Statics survive scene loads, so the bars are reset to this fighter's 300 health and 256
		// power.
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
		vida = 300f;
		poder = 256f;
		tiemposonidos = 0;
		tiempopoder = 0f;
		tiempocaido = 0f;
		tiempogolpeado = 0f;
		tiempoataque = 0f;
		perdio = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (vida > 0) {
			// Once enemy2 has lost, Victory is cross-faded each frame and input, damage and
			// movement stop.
			if (enemy2.perdio) {
				anim.CrossFade("Victory");

			} else {
				// Adds 50 every 5 s below 256; the timer runs on at full power, so the first
				// refill after a spend can come on the next frame.
				tiempopoder = tiempopoder + 1 * Time.deltaTime;
				if (tiempopoder > 5f && poder < 256) {
					poder = poder + 50;
					barravida.vida3 = barravida.vida3 + 50;
					tiempopoder = 0f;
				}
				// Clearing the enemy2 flag here makes each raise cost 10 once; the block is not
				// checked.
				if(enemy2.poderenemy2){
					vida = vida - 10;
					barravida.vida = barravida.vida - 10;
					enemy2.poderenemy2=false;
					anim.CrossFade("Beaten");
					golpeado = true;
					pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);
				}
				x = transform.position.x;
				game2.xw = transform.position.x;
				
				if (bspuño == true) {
					tiemposonidos = tiemposonidos + 1 * Time.deltaTime;
					if (tiemposonidos > 1f) {
						Destroy (pspuño);
						bspuño = false;
						tiemposonidos =0;
					}
				}
				if (slah == true) {
					tiempogolpe = tiempogolpe + 1 * Time.deltaTime;
					if (tiempogolpe > 1f) {
						
						tiempogolpe = 0f;
						slah = false;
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
				if (caido == true) {
					tiempocaido = tiempocaido + 1 * Time.deltaTime;
					if (tiempocaido > 1f) {
						// The knockdown effect is destroyed as the knockdown ends.
						Destroy (pcaido);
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
				// Outside the stop band xe - 2 < x < xe - 1 this fighter steps back 0.1 per frame
				// when too close and runs forward at 0.1 per frame when too far.
				if (ataque == false && golpeado == false && caido == false) {
					if (x > game2.xe - 2 && x < game2.xe - 1) {
						anim.CrossFade("Standby");
						corriendo = false;

					} else if (x > game2.xe - 2 && x > game2.xe - 1) {
						transform.position = new Vector3 (transform.position.x - 0.1f, transform.position.y, transform.position.z);
					} else {
						anim.CrossFade("Run");
						transform.position = new Vector3 (transform.position.x + 0.1f, transform.position.y, transform.position.z);
						corriendo = true;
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


				// Two stationary fingers block: the effect spawns once per hold and return skips
				// every tap and swipe while held.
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
				// Leaving the hold ends the block and destroys its effect.
				cubrido = false;
				cubriendo = false;
				Destroy (pecubriendo);
				if (Input.touchCount > 0)
				{
					Touch touch = Input.touches[0];
					// Taps are ignored while an attack runs, but a swipe is still measured from
					// where its touch began.
					if (touch.phase == TouchPhase.Began)
						PosicionInicial = touch.position;
					if (touch.phase == TouchPhase.Began && ataque == false)
					{
						// Each branch sets ataque, so the later branches fail on the same tap and
						// one tap plays one combo hit.
						if (golpe == 1  && ataque == false && caido == false && golpeado == false) {
							anim.CrossFade("Attack1");
							ataque = true;
							golpe = 2;

							psespada = Instantiate (sespada, new Vector3(transform.position.x+2,transform.position.y, -12.7f), sespada.transform.rotation);
							bsespada = true;
						}
						if (golpe == 2  && ataque == false && caido == false && golpeado == false) {
							anim.CrossFade("Attack6");
							ataque = true;
							golpe = 3;
							// Attack6 and Attack7 both spawn the spuño sound into the same pspuño
							// field.
							pspuño = Instantiate (spuño, new Vector3(transform.position.x+2,transform.position.y, -12.7f), sespada.transform.rotation);
							bspuño = true;
						}
						if (golpe == 3  && ataque == false && caido == false && golpeado == false) {
							anim.CrossFade("Attack7");
							ataque = true;
							golpe = 1;

							pspuño = Instantiate (spuño, new Vector3(transform.position.x+2,transform.position.y, -12.7f), sespada.transform.rotation);
							bspuño = true;
							slah = true;
						}
					}

					if (touch.phase == TouchPhase.Ended)
					{
						// Only |dy| counts: with SwipMinY = 100, a touch ending 150 px lower
						// passes and reads as downward.
						float distanciaVertical = (new Vector3 (0, touch.position.y, 0) - new Vector3 (0, PosicionInicial.y, 0)).magnitude;
						if (distanciaVertical > SwipMinY)
						{
							float direccionVertical = Mathf.Sign(touch.position.y - PosicionInicial.y);

							// This needs 250 power and spends it: from 256 it leaves 6, and
							// refills add 50 every 5 s until it is 250 again.
							if (direccionVertical < 0 && caido == false && golpeado == false && poder >= 250){//abajo
								anim.CrossFade("Attack2");
								ataque = true;
								pspoder2 = Instantiate (spoder2, new Vector3(transform.position.x+1.5f,transform.position.y ,-12.7f), spoder.transform.rotation);
								poder = poder - 250;
								barravida.vida3 = barravida.vida3 - 250;
								pespecial = true;

							}

						}

						// Tested even after a down swipe fired; from 256 that swipe leaves 6, so
						// this branch then fails.
						float distanciaHorizontal = (new Vector3 (touch.position.x, 0, 0) - new Vector3 (PosicionInicial.x, 0, 0)).magnitude;
						if (distanciaHorizontal > SwipMinX)
						{
							float direccionhorizontal = Mathf.Sign(touch.position.x - PosicionInicial.x);
							// Power is always 256 - 50k, so the lowest value passing this strict
							// test is 56; left swipes do nothing.
							if (direccionhorizontal > 0 && caido == false && golpeado == false && poder > 50)//derecha
								{
								anim.CrossFade("Roar");
								ataque = true;
								golpe = 1;
								pspoder = Instantiate (spoder, new Vector3(transform.position.x+1,transform.position.y+1.5f ,-12.7f), spoder.transform.rotation);
								// This swipe spawns only spoder, yet bpspatada still starts the
								// shared sound timer.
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
			// Cross-faded every frame while dead; game.anuncio is set once after 1.8 s and scene 2
			// loads after 2 s.
			anim.CrossFade("Death1");
			perdio = true;
			tiempoperder = tiempoperder + 1 * Time.deltaTime;
			if (tiempoperder > 1.8f && game.anuncio == false) {
				game.anuncio = true;
			}
			if (tiempoperder > 2f) {
				SceneManager.LoadScene (2);
				tiempoperder = 0f;
			}
		}
	}

	/// <summary>
	/// Matches the colliding object's name; nothing lands while knocked down or blocking. Light
	/// hits take 10 and ignore golpeado, so each new contact costs 10.
	/// </summary>
	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.name == "espada01" && caido == false && cubriendo == false) {
			anim.CrossFade("Beaten");
			golpeado =true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);

			vida = vida-10;
			barravida.vida = barravida.vida-10;
		}
		if (collision.gameObject.name == "espada02" && caido == false && cubriendo == false) {
			anim.CrossFade("Beaten");
			golpeado =true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);

			vida = vida-10;
			barravida.vida = barravida.vida-10;
		}

		if (collision.gameObject.name == "Bip01_R_Toe0Nub" && caido == false && cubriendo == false) {
			anim.CrossFade("Beaten");
			golpeado =true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3(transform.position.x,transform.position.y+1,-12.7f), Sangrepokita.transform.rotation);

			vida = vida-10;
			barravida.vida = barravida.vida-10;
		}
		// Heavy hit: 30 damage, the Recover clip, and a knockdown effect spawned 2 units ahead
		// with the sespada prefab's rotation.
		if (collision.gameObject.name == "PurpleTrailParticlesMobile1(Clone)" && caido == false && cubriendo == false) {
			pcaido = Instantiate (scaido, new Vector3(transform.position.x+2.0f,transform.position.y ,-12.7f), sespada.transform.rotation);
			anim.CrossFade("Recover");
			caido = true;
			vida = vida-30;
			barravida.vida = barravida.vida-30;
		}
	}
}
