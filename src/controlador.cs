/*
 * Drives a touch-controlled fighter each frame. It regenerates a power meter, walks toward or away
 * from the enemy's x position, turns taps into a three-step combo and swipes into power moves, and
 * holds a two-finger block. Health and power live in private fields and are mirrored into the
 * static barravida bar fields, while the fighter's x is published through the static x and
 * game.xw. OnCollisionEnter applies damage by the name of whatever struck the fighter and sets the
 * hit or knockdown flags that Update counts down. Once health reaches zero, Update switches to the
 * death sequence and loads another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class controlador : MonoBehaviour {
	
	public Animation anim;
	public GameObject sespada;
	public GameObject spuño;
	public GameObject spatada;
	public GameObject spoder;
	public GameObject spoder2;
	public GameObject ecubriendo;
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
    /// <summary>
    /// Minimum vertical distance in screen pixels between touch start and release for a swipe to
    /// count. It is set in the Inspector, as SwipMinX is for the horizontal distance.
    /// </summary>
    [SerializeField]
    private float SwipMinY;
    [SerializeField]
    private float SwipMinX;
	/// <summary>
	/// Which combo step the next tap plays: 1, 2 or 3, wrapping back to 1 after the third. A
	/// rightward swipe also resets it to 1.
	/// </summary>
	private int golpe = 1;
	/// <summary>
	/// True for just over one second after any attack starts. While it is set, taps are ignored and
	/// the fighter neither walks nor stands.
	/// </summary>
	private bool ataque;
	private float tiempoataque;
	/// <summary>
	/// Fighter's x, written every frame in the fighting branch. It is static so it can be read
	/// without a reference to this component.
	/// </summary>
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
	/// <summary>
	/// One timer shared by the three sound-effect flags below. Whichever flag is set destroys its
	/// spawned object once the timer passes one second, then resets it.
	/// </summary>
	private float tiemposonidos;
	private bool bsespada;
	private bool bspuño;
	private bool bpspatada;
	/// <summary>
	/// Every change to health and power is repeated on barravida.vida and barravida.vida3, so the
	/// bars stay in step with these fields.
	/// </summary>
	private float vida = 300f;
	private float poder = 256f;
	private float tiempopoder;
	private float tiempoperder;
	/// <summary>
	/// Set true once health runs out. It is static so it can be read without a reference to this
	/// component.
	/// </summary>
	public static bool perdio;
    public static bool pespecial;
    private bool slah;
    private float tiempogolpe;

    // Use this for initialization
    void Start(){
		// Static fields keep their values across scene loads, so each one is reset here together
		// with the private state. The bar values 300 and 256 match the starting vida and poder.
		pespecial = false;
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

	void Update () {
		// Health above zero keeps the fighter active; at zero or below, the else branch runs the
		// death sequence instead.
		if (vida > 0) {
          
		// When the enemy's static loss flag is set, only the victory animation plays and all input
		// and movement are skipped.
		if (enemy.perdio) {
			anim.CrossFade("victory");
		
		
			
		} else {

				// Power comes back 50 at a time every five seconds while it is below 256, for
				// example 156 to 206 to 256. At full power the timer keeps growing, so after a
				// long wait the next spend is refilled by 50 on the very next frame.
				tiempopoder = tiempopoder + 1*Time.deltaTime;
				if (tiempopoder>5 && poder <256) {
					poder = poder + 50;
					barravida.vida3 = barravida.vida3 + 50;
					tiempopoder = 0;
				}
			
			x = this.transform.position.x;
			game.xw = this.transform.position.x;

			// Because the three checks share tiemposonidos, a frame with two of their flags set
			// advances it twice. The first flag to pass one second resets the timer for the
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

                // slah is set by the third combo step and cleared one second later.
                if (slah)
                {
                    tiempogolpe = tiempogolpe + 1 * Time.deltaTime;
                    if (tiempogolpe > 1)
                    {
                        tiempogolpe = 0;
                        slah = false;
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

			// Knockdown lasts just over one second. Ending it destroys the effect spawned by the
			// PhotonShotMobile hit and also clears any pending hit stun.
			if (caido) {
				tiempocaido = tiempocaido + 1*Time.deltaTime;
				if (tiempocaido > 1) {
					Destroy (pcaido);
					caido = false;
					golpeado = false;
					tiempocaido = 0;
				}
			}
			// Hit stun from OnCollisionEnter lasts one second and blocks movement and new attacks.
			if (golpeado) {
				tiempogolpeado = tiempogolpeado + 1*Time.deltaTime;
				if (tiempogolpeado > 1) {
					golpeado = false;
					tiempogolpeado = 0;

				}
			}
				// The fighter stands only when it is between 1 and 2 units short of the enemy's x.
				// Closer than that, or past the enemy, it steps back 0.1 units per frame; farther
				// away it runs forward 0.1 units per frame.
				if (!ataque && !golpeado && !caido) {


					
					// With game.xe at 10, the fighter stands at x = 8.5, steps back at x = 9.5 or
					// 11, and runs at x = 7. At exactly 9 it falls to the run branch, because
					// neither strict test holds.
					if (x > game.xe - 2f && x < game.xe - 1f) {
						anim.CrossFade ("Standby");
						corriendo = false;
					} else if (x > game.xe - 2f && x > game.xe - 1f) {
						// Stepping back leaves the current animation and corriendo unchanged.
						transform.position = new Vector3 (transform.position.x - .1f, transform.position.y, transform.position.z);
					} else {
						anim.CrossFade ("Run");
						transform.position = new Vector3 (transform.position.x + .1f, transform.position.y, transform.position.z);
						corriendo = true;
					}
				}
				// The attack lock is time-based and not tied to the animation length, so every
				// attack blocks input for just over one second.
				if (ataque) {
					tiempoataque = tiempoataque + 1*Time.deltaTime;
					if (tiempoataque > 1) {
						ataque = false;	
						tiempoataque = 0;
					}
				}

				// Holding two stationary fingers blocks, and cubrido makes the shield effect spawn
				// once per hold. Any other touch state ends the block and removes the shield.
				// OnCollisionEnter ignores most hits while cubriendo is true.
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


				// Only the first touch drives attacks and swipes; a second finger matters only for
				// blocking.
				if (Input.touchCount > 0) {
					Touch touch = Input.touches [0];
					// A swipe is measured from where its touch began, even during an attack.
					if (touch.phase == TouchPhase.Began)
						PosicionInicial = touch.position;
					// The three combo checks are plain ifs in sequence, but each one sets ataque.
					// The later checks therefore fail in the same frame, and one tap plays exactly
					// one step.
					if (touch.phase == TouchPhase.Began && ataque == false) {
					

						if (golpe == 1 && ataque == false && caido == false && golpeado == false) {
							anim.CrossFade ("Attack1");
                            ataque = true;
							golpe = 2;


                                // Tap effects spawn 2 units ahead of the fighter at z -12.7, and
                                // the one-second sound timers above destroy them.
                                psespada = Instantiate(sespada, new Vector3(this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
                                bsespada = true;
                            
						}

						if (golpe == 2 && ataque == false && caido == false && golpeado == false) {
							anim.CrossFade ("Attack6");
							ataque = true;
							golpe = 3;
							pspuño = Instantiate (spuño, new Vector3 (this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
							bspuño = true;

						}

						// The third step returns golpe to 1, so the next tap starts the combo
						// again. It also sets slah.
						if (golpe == 3 && ataque == false && caido == false && golpeado == false) {
                                anim.CrossFade("Attack7");
                                ataque = true;
								golpe = 1;
								pspuño = Instantiate (spuño, new Vector3 (this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
								bspuño = true;
                                slah = true;
						}

					} else if (touch.phase == TouchPhase.Ended) {
						// Only the vertical component is compared with SwipMinY, so a mostly
						// sideways release still counts if it also moved far enough up or down.
						Vector3 DireccionSwip = new Vector3 (0, touch.position.y, 0) - new Vector3 (0, PosicionInicial.y, 0);
						if (DireccionSwip.magnitude > SwipMinY) {
							float Signo = Mathf.Sign (touch.position.y - PosicionInicial.y);
							if (Signo > 0) {
							}
							if (Signo < 0) {
                                // Downward-swipe special. It needs 250 power, takes 250 from both
                                // the meter and the bar, holds the attack and sets pespecial for
                                // other scripts.
                                if (caido == false && golpeado == false && poder >= 250)
                                {
                                    anim.CrossFade("Attack2");
                                    ataque = true;
                                    pspoder2 = Instantiate(spoder2, new Vector3(this.transform.position.x + 1.5f, this.transform.position.y, -12.7f), spoder.transform.rotation);
                                    poder = poder - 250;
                                    barravida.vida3 = barravida.vida3 - 250;
                                    pespecial = true;
                                }
                            }


						}
						// The horizontal test runs on the same release as the vertical one, so a
						// diagonal swipe can trigger both moves. Starting at 256 power, a
						// down-right swipe spends 250 on the special and leaves 6, which fails the
						// roar's need for more than 50.
						Vector3 DireccionSwip2 = new Vector3 (touch.position.x, 0, 0) - new Vector3 (PosicionInicial.x, 0, 0);
						if (DireccionSwip2.magnitude > SwipMinX) {
							float Signo = Mathf.Sign (touch.position.x - PosicionInicial.x);
							if (Signo > 0) {
                                // Unlike a tap, the rightward swipe is not blocked by ataque. It
                                // costs 50 power and starts the combo over.
                                if (caido == false && golpeado == false && poder >50)
                                {
                                        anim.CrossFade ("Roar");
                                        ataque = true;
                                        golpe = 1;
                                        pspoder = Instantiate (spoder, new Vector3 (this.transform.position.x +1 , this.transform.position.y +1.5f , -12.7f), spoder.transform.rotation);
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
			// The death branch runs every frame while health is zero or below. After 1.8 seconds
			// game.anuncio is raised once, and after 2 seconds the scene with build index 2 loads.
			anim.CrossFade ("Death1");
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
		// Each branch matches the colliding object's name, and the names are distinct, so one
		// collision applies at most one branch. A knockdown cancels every hit, but repeated
		// contacts during hit stun still do damage.
		if (collision.gameObject.name == "Bip02_R_Toe0Nub-2" && caido == false && cubriendo == false) {
			anim.CrossFade ("hit");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 5;
			barravida.vida = barravida.vida - 5;
		}
		if (collision.gameObject.name == "Bip02_R_Finger3Nub-2" && caido == false && cubriendo == false) {
			anim.CrossFade ("hit");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 5;
			barravida.vida = barravida.vida - 5;
		}
		if (collision.gameObject.name == "Bip02_L_Finger2Nub-2" && caido == false && cubriendo == false) {
			anim.CrossFade ("hit");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 5;
			barravida.vida = barravida.vida - 5;
		}
		if (collision.gameObject.name == "Bip01_R_Finger2" && caido == false && cubriendo == false) {
			anim.CrossFade ("hit");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 5;
			barravida.vida = barravida.vida - 5;
		}
		// Names ending in (Clone) match objects made with Instantiate, which Unity names that way.
		if (collision.gameObject.name == "poderen2(Clone)" && caido == false && cubriendo == false) {
			anim.CrossFade ("recover");
			caido = true;
			vida = vida - 20;
			barravida.vida = barravida.vida - 20;
		}
		// The PhotonShotMobile hit deals 30 and spawns scaido, which the knockdown timer in Update
		// destroys.
		if (collision.gameObject.name == "PhotonShotMobile(Clone)" && caido == false && cubriendo == false) {
			pcaido = Instantiate (scaido, new Vector3 (this.transform.position.x + 2, this.transform.position.y, -12.7f), sespada.transform.rotation);
			anim.CrossFade ("Recover");
			caido = true;
			vida = vida - 30;
			barravida.vida = barravida.vida - 30;
		}
		// ponere1 is the only hit that still lands while blocking.
		if (collision.gameObject.name == "ponere1(Clone)" && caido == false) {
			anim.CrossFade ("recover");
			caido = true;
			vida = vida - 20;
			barravida.vida = barravida.vida - 20;
		}
		// Box04 and Box03 deal 20 and only stun, without knocking the fighter down.
		if (collision.gameObject.name == "Box04" && caido == false && cubriendo == false) {
			anim.CrossFade ("Beaten");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 20;
			barravida.vida = barravida.vida - 20;
		}

		if (collision.gameObject.name == "Box03" && caido == false && cubriendo == false) {
			anim.CrossFade ("Beaten");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (this.transform.position.x, this.transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
			vida = vida - 20;
			barravida.vida = barravida.vida - 20;
		}

	}
}
