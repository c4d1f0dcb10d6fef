/*
 * Runs an Animator-driven fighter each frame with the same loop as the other fighter controller:
 * power regeneration, spacing toward the enemy's x read from game11.xe, a two-step tap combo,
 * swipe power moves and a two-finger block. Health starts at 500 and power at 256, and both are
 * mirrored into the static barravida fields. Moves are shown by setting Animator bool parameters,
 * which stay true until the standby spacing branch or a win clears them. OnCollisionEnter applies
 * damage by collider name, and the death branch raises game.anuncio and loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controlador11 : MonoBehaviour {
	/// <summary>
	/// Fetched in Start from this GameObject. Every animation change goes through its bool
	/// parameters.
	/// </summary>
	private Animator animacion;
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
	private Vector2 PosicionInicial;
	/// <summary>
	/// Minimum vertical release distance in screen pixels for a swipe, set in the Inspector.
	/// SwipMinX plays the same role horizontally.
	/// </summary>
	[SerializeField]
	private float SwipMinY;
	[SerializeField]
	private float SwipMinX;
	/// <summary>
	/// Combo step for the next tap, alternating between 1 and 2. A rightward swipe also resets it
	/// to 1.
	/// </summary>
	private int golpe = 1;
	private bool ataque;
	private float tiempoataque;
	public static float x=0;
	public static float y;
	public static float z;
	public GameObject Sangrepokita;
	public GameObject Sangremucha;
	public GameObject Sangremaso;
	GameObject pSangrepokita;
	GameObject pSangreMucha;
	GameObject psangremaso;
	bool golpeado;
	float tiempogolpeado;
	float tiempocaido;
	bool caido;
	bool corriendo;
	bool cubriendo;
	bool cubrido;
	private float tiemposonidos;
	private bool bsespada;
	private bool bspuño;
	private bool bpspatada;
	/// <summary>
	/// Each change to health and power is repeated on barravida.vida and barravida.vida3.
	/// </summary>
	private float vida = 500f;
	private float poder = 256f;
	private float tiempopoder;
	private float tiempoperder;
	public static bool perdio;
	// Use this for initialization
	void Start () {
		// Statics persist across scene loads, so the bar fields and perdio are reset here to match
		// the starting health of 500 and power of 256.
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
		vida = 500;
		poder = 256;
		tiemposonidos = 0;
		tiempopoder = 0;
		tiempocaido = 0;
		tiempogolpeado = 0;
		tiempoataque = 0;
		perdio = false;

		animacion = GetComponent<Animator> ();

	}
	
	// Update is called once per frame

	void Update () {

        if (vida > 0) {
			// On a win, every move parameter is turned off and the rest of the loop is skipped.
			if (enemy11.perdio) {

				animacion.SetBool ("patada", false);
				animacion.SetBool ("noqueado", false);
				animacion.SetBool ("puño", false);

				animacion.SetBool ("kameja", false);
				animacion.SetBool ("kameja2", false);

				animacion.SetBool ("run", false);
				animacion.SetBool ("golpeado", false);
		
			
			
			
		} else {
				
				// Power comes back 50 at a time every five seconds while below 256, for example
				// 106 to 156 to 206 to 256.
				tiempopoder = tiempopoder + 1*Time.deltaTime;
				if (tiempopoder>5 && poder <256) {
					poder = poder + 50;
					barravida.vida3 = barravida.vida3 + 50;
					tiempopoder = 0;
				}

			x = this.transform.position.x;
				game11.xw = this.transform.position.x;

			// The three flags share one timer, and the first to pass one second resets it for the
			// others.
			if (bspuño) {
				tiemposonidos = tiemposonidos + 1*Time.deltaTime;
					if (tiemposonidos > 1) {
						Destroy (pspuño);
						bspuño = false;
						tiemposonidos = 0;
					}
			}
			if (bsespada) {
				tiemposonidos = tiemposonidos + 1*Time.deltaTime;
				if (tiemposonidos > 1) {
					Destroy (psespada);
					bsespada = false;
					tiemposonidos = 0;
				}
			}
			if (bpspatada) {
				tiemposonidos = tiemposonidos + 1*Time.deltaTime;
				if (tiemposonidos > 1) {
					Destroy (pspatada);
					bpspatada = false;
					tiemposonidos = 0;
				}
			}

			// Knockdown and hit stun each end after one second, and ending a knockdown also ends
			// any hit stun.
			if (caido) {
				tiempocaido = tiempocaido + 1*Time.deltaTime;
				if (tiempocaido > 1) {
					
					caido = false;
					golpeado = false;
					tiempocaido = 0;
				}
			}
			if (golpeado) {
				tiempogolpeado = tiempogolpeado + 1*Time.deltaTime;
				if (tiempogolpeado > 1) {
					golpeado = false;
					tiempogolpeado = 0;

				}
			}
				// Spacing works as in the other fighter. With game11.xe at 10, the fighter stands
				// between 8 and 9, steps back 0.1 per frame above 9, and runs forward otherwise.
				if (!ataque && !golpeado && !caido) {





					// Standing clears every move parameter, which is what lets the Animator leave
					// any move that was set true earlier.
					if (x > game11.xe - 2f && x < game11.xe - 1f) {
						animacion.SetBool ("patada", false);
						animacion.SetBool ("noqueado", false);
						animacion.SetBool ("puño", false);

						animacion.SetBool ("kameja", false);
						animacion.SetBool ("kameja2", false);

						animacion.SetBool ("run", false);
						animacion.SetBool ("golpeado", false);
						corriendo = false;
					} else if (x > game11.xe - 2f && x > game11.xe - 1f) {
						// Stepping back changes no Animator parameter, so a run set true earlier
						// stays on.
						transform.position = new Vector3 (transform.position.x - .1f, transform.position.y, transform.position.z);
						



				} else {
						animacion.SetBool ("run", true);
						transform.position = new Vector3 (transform.position.x + .1f, transform.position.y, transform.position.z);
						corriendo = true;
					}
				}
				// Attacks lock input and movement for just over one second, regardless of
				// animation length.
				if (ataque) {
					tiempoataque = tiempoataque + 1*Time.deltaTime;
					if (tiempoataque > 1) {
						ataque = false;	
						tiempoataque = 0;
					}
				}

				// Two stationary fingers hold a block, and cubrido spawns the shield effect once
				// per hold. Any other touch state removes the shield and ends the block.
				if (Input.touchCount == 2) {
					if (Input.GetTouch (0).phase == TouchPhase.Stationary) {
						if (Input.GetTouch (1).phase == TouchPhase.Stationary) {
							cubriendo = true;
							if (cubrido == false) {
								pecubriendo = Instantiate (ecubriendo, new Vector3 (this.transform.position.x, this.transform.position.y, -12.7f), this.transform.rotation);
								cubrido = true;
							}
						} else {
							cubrido = false;
							cubriendo = false;
							Destroy (pecubriendo);

						}
					} else {
						cubrido = false;
						cubriendo = false;
						Destroy (pecubriendo);

					}
				} else {
					cubrido = false;
					cubriendo = false;
					Destroy (pecubriendo);

				}


				if (Input.touchCount > 0) {
					Touch touch = Input.touches [0];
					if (touch.phase == TouchPhase.Began) {
					
						// The touch start for swipe measurement is recorded only here, inside the
						// tap branch.
						PosicionInicial = touch.position;

						// Both steps are plain ifs, but each one sets ataque, so one tap plays one
						// step and golpe alternates 1, 2, 1.
						if (golpe == 1 && ataque == false && caido == false && golpeado == false) {
							animacion.SetBool ("patada", true);




							ataque = true;
							golpe = 2;


							// Tap effects spawn 2 units ahead at z 0, while the shield, specials
							// and blood use z -12.7.
							psespada = Instantiate(sespada,new Vector3 (this.transform.position.x + 2, this.transform.position.y, 0), sespada.transform.rotation);
							bsespada = true;

						}

						if (golpe == 2 && ataque == false && caido == false && golpeado == false) {
							animacion.SetBool ("puño", true);
							ataque = true;
							golpe = 1;
							pspuño = Instantiate (spuño, new Vector3 (this.transform.position.x + 2, this.transform.position.y, 0), sespada.transform.rotation);
							bspuño = true;

						}
					} else if (touch.phase == TouchPhase.Ended) {
						// Only the vertical component is compared with SwipMinY.
						Vector3 DireccionSwip = new Vector3 (0, touch.position.y, 0) - new Vector3 (0, PosicionInicial.y, 0);
						if (DireccionSwip.magnitude > SwipMinY) {
							float Signo = Mathf.Sign (touch.position.y - PosicionInicial.y);
							if (Signo > 0) {
							}
							if (Signo < 0) {
								// The downward special needs 250 power, spends it and holds the
								// attack.
								if (caido == false && golpeado == false && poder >= 250) {
                                        // The downward special spawns its effect 4 units above the
                                        // fighter.
                                        animacion.SetBool("kameja", true);
                                        ataque = true;
                                        poder = poder - 250;
                                        barravida.vida3 = barravida.vida3 - 250;
                                        pspoder2 = Instantiate(spoder2, new Vector3(this.transform.position.x + 1.5f, this.transform.position.y + 4, -12.7f), spoder.transform.rotation);
                                }
							}
						}
						// The horizontal check runs on the same release as the vertical one. With
						// 256 power, a down-right swipe spends 250 on the special and leaves 6,
						// too little for the rightward move, which needs more than 50.
						Vector3 DireccionSwip2 = new Vector3 (touch.position.x, 0, 0) - new Vector3 (PosicionInicial.x, 0, 0);
						if (DireccionSwip2.magnitude > SwipMinX) {
							float Signo = Mathf.Sign (touch.position.x - PosicionInicial.x);
							if (Signo > 0) {
								// The rightward move ignores ataque, costs 50 power, restarts the
								// combo and spawns two objects. The sound timer destroys the
								// pspatada one after a second.
								if (caido == false && golpeado == false && poder >50) {
									animacion.SetBool ("kameja2", true);
									ataque = true;
									golpe = 1;
									pspatada = Instantiate (spatada, new Vector3 (this.transform.position.x + 2, this.transform.position.y, 0), sespada.transform.rotation);
									pspoder = Instantiate (spoder, new Vector3 (this.transform.position.x + 1, this.transform.position.y + 1.5f, -12.7f), spoder.transform.rotation);
									bpspatada = true;
									poder = poder - 50;
									barravida.vida3 = barravida.vida3 - 50;
								}
							}
							if (Signo < 0) {
							}
							

						}
					
					}
				
				}
		}
        } else {
			// After 1.8 seconds of death game.anuncio is raised, and after 2 seconds the scene
			// with build index 2 loads.
			animacion.SetBool ("death", true);
			perdio = true;
			tiempoperder = tiempoperder + 1*Time.deltaTime;

			if (tiempoperder > 1.8f && game.anuncio == false) {
				game.anuncio = true;
			}

			if (tiempoperder > 2) {
				SceneManager.LoadScene (2);
				tiempoperder = 0;
			}
		}
	}

	void OnCollisionEnter (Collision collision)
	{
		// Damage depends on the colliding object's name. The four limb names, Box04 and Box03 deal
		// 5 and stun; the two projectile clones and ponere1 deal 20 and knock the fighter down.
		// Being knocked down cancels every hit, and blocking cancels all but ponere1.
		if (collision.gameObject.name == "Bip02_R_Toe0Nub-2" && caido == false && cubriendo == false) {
			animacion.SetBool ("golpeado", true);
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 5;
			barravida.vida = barravida.vida - 5;
		}
		if (collision.gameObject.name == "Bip02_R_Finger3Nub-2" && caido == false && cubriendo == false) {
			animacion.SetBool ("golpeado", true);
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 5;
			barravida.vida = barravida.vida - 5;
		}
		if (collision.gameObject.name == "Bip02_L_Finger2Nub-2" && caido == false && cubriendo == false) {
			animacion.SetBool ("golpeado", true);
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 5;
			barravida.vida = barravida.vida - 5;
		}
		if (collision.gameObject.name == "Bip01_R_Finger2" && caido == false && cubriendo == false) {
			animacion.SetBool ("golpeado", true);
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 5;
			barravida.vida = barravida.vida - 5;
		}
		if (collision.gameObject.name == "poderen2(Clone)" && caido == false && cubriendo == false) {
			animacion.SetBool ("noqueado", true);
			caido = true;
			vida = vida - 20;
			barravida.vida = barravida.vida - 20;
		}
		if (collision.gameObject.name == "PhotonShotMobile(Clone)" && caido == false && cubriendo == false) {
			animacion.SetBool ("noqueado", true);
			caido = true;
			vida = vida - 20;
			barravida.vida = barravida.vida - 20;
		}
		// ponere1 still lands while blocking.
		if (collision.gameObject.name == "ponere1(Clone)" && caido == false) {
			animacion.SetBool ("noqueado", true);
			caido = true;
			vida = vida - 20;
			barravida.vida = barravida.vida - 20;
		}
		if (collision.gameObject.name == "Box04" && caido == false && cubriendo == false) {
			animacion.SetBool ("golpeado", true);
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 5;
			barravida.vida = barravida.vida - 5;
		}

		if (collision.gameObject.name == "Box03" && caido == false && cubriendo == false) {
			animacion.SetBool ("golpeado", true);
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 5;
			barravida.vida = barravida.vida - 5;
		}

	}
}
