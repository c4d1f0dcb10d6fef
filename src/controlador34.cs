/*
 * Drives a player fighter in a touch-controlled duel. Each frame it refills energy, removes
 * short-lived effect objects, runs down the stun timers, walks toward the enemy x read from
 * game34.xe, and turns taps, swipes and a two-finger hold into attacks or a block. Update and
 * OnCollisionEnter share the health, energy, hit, knockdown and attack fields, and
 * OnCollisionEnter lowers health when named objects touch the fighter. Every health or energy
 * change is mirrored onto the static barravida fields. Once health reaches zero, Update plays the
 * defeat sequence and loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class controlador34 : MonoBehaviour {

	public Animation anim;
	public GameObject sespada;
	public GameObject spuño;
	public GameObject spatada;
	public GameObject spoder;
	public GameObject spoder2;
	public GameObject ecubriendo;
	/// <summary>
	/// Static copy of the fighter's x position, refreshed every active frame; y and z are not
	/// written in this class.
	/// </summary>
	public static float x = 0;
	public static float y;
	public static float z;

	/// <summary>
	/// Holds 1 or 2. Each tap flips it, so successive taps alternate between spawning sespada and
	/// spuño.
	/// </summary>
	private int golpe = 1;

	private GameObject psespada;
	private GameObject pspuño;
	private GameObject pspatada;
	private GameObject pspoder;
	private GameObject pspoder2;
	private GameObject pecubriendo;

	public GameObject Sangrepokita;
	public GameObject Sangremucha;
	public GameObject Sangremaso;
	private GameObject pSangrepokita;
	private GameObject pSangreMucha;
	private GameObject psangremaso;

	private Vector2 PosicionInicial;

	[SerializeField]
	private float SwipMinY;

	[SerializeField]
	private float SwipMinX;

	private bool ataque;
	private float tiempoataque;

	private bool golpeado;
	private float tiempogolpeado;

	/// <summary>
	/// Health. Hits subtract fixed amounts, and Update treats any value of 0 or below as defeat.
	/// </summary>
	private float vida=300;
	private float tiempocaido;
	private bool caido;

	private bool corriendo;

	private bool cubriendo;
	private bool cubrido;

	private float tiemposonidos;

	private bool bsespada;
	private bool bspuño;
	private bool bpspatada;

	/// <summary>
	/// Energy. A downward swipe spends 250, a rightward swipe spends 50, and refills add 50 only
	/// while it is below 256. Starting from 256, these steps keep it in the set 6, 56, 106, 156,
	/// 206, 256. The rightward check of &gt;50 therefore needs at least 56.
	/// </summary>
	private float poder=256;
	private float tiempopoder;

	private float tiempoperder;

	public static bool perdio;


	// Use this for initialization
	void Start () {
		// Resets the shared bar statics to the same starting health and energy that vida and poder
		// get below.
		barravida.vida=300;
		barravida.vida2=0;
		barravida.vida3=256;
		barravida.vidadec=0;
		corriendo=false;
		golpe=1;
		caido=false;
		golpeado=false;
		cubriendo = false;
		cubrido=false;
		tiempoperder=0;
		vida=300;
		poder = 256;
		tiemposonidos=0;
		tiempopoder=0;
		tiempocaido=0;
		tiempogolpeado=0;
		tiempoataque=0;
		perdio=false;
		pspoder = Instantiate(spoder,new Vector3(transform.position.x+1, transform.position.y+1.5f,-12.7f),spoder.transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		if (vida >0) {
			// While the enemy has lost, the fighter only plays this clip; timers, movement and
			// input all stop.
			if(enemy34.perdio)
			{
				anim.CrossFade ("Take 001");
			}
			else
			{
				// tiempopoder keeps growing while energy is full, so after a spend the first 50
				// can return on the very next frame. Later refills come every 5 seconds. Example:
				// a down swipe takes 256 to 6, which returns to 56 at once if more than 5 seconds
				// had passed, then to 106, 156, 206 and 256 at 5 second steps.
				tiempopoder+=1*Time.deltaTime;

				if (tiempopoder > 5 && poder <256)
				{
					poder+=50;
					barravida.vida3+=50;
					tiempopoder=0;

				}

			
				x=transform.position.x;
				game34.xw = transform.position.x;

				// The three effect flags share tiemposonidos. Each active flag adds a frame's
				// time, and whichever passes 1 second first destroys its object and resets the
				// timer for all of them.
				if(bspuño)
				{
					tiemposonidos+=1*Time.deltaTime;

					if(tiemposonidos>(1))
						{
							Destroy (pspuño);
							bspuño=false;
							tiemposonidos=0;
						}
				}
				if(bsespada)
				{
					tiemposonidos+=1*Time.deltaTime;

					if(tiemposonidos>(1))
						{
							Destroy (psespada);
							bsespada=false;
							tiemposonidos=0;
						}
				}
				if(bpspatada)
				{
					tiemposonidos+=1*Time.deltaTime;

					if(tiemposonidos>(1))
						{
							Destroy (pspatada);
							bpspatada=false;
							tiemposonidos=0;
						}
				}
				// A knockdown lasts just over 3 seconds and also clears golpeado, so no hit stun
				// outlives it.
				if(caido)
				{
					tiempocaido+=1*Time.deltaTime;
					if(tiempocaido>(3))
					{
						caido=false;
						golpeado=false;
						tiempocaido=0;
					}
				}
				// Hit stun lasts just over 1 second.
				if(golpeado)
				{
					tiempogolpeado+=1*Time.deltaTime;
					if(tiempogolpeado>(1))
					{
						golpeado=false;	
						tiempogolpeado=0;
					}
				}
				// Movement only happens when not attacking, staggered or down; the fighter stops
				// inside the band 2 to 1 units left of the enemy, steps back when closer and
				// otherwise walks right 0.1 per frame, a speed tied to frame rate.
				if (ataque == false&&golpeado==false&&caido==false) {

					// The else-if below reduces to x > xe-1 once this test fails. With xe = 10: x
					// = 8.5 idles, x = 9.5 steps left 0.1 without changing clip or corriendo, and
					// x = 7 walks right. x exactly 9 also falls through to the walk branch.
					if(x>(game34.xe-2) && x<(game34.xe-1))
					{
						anim.CrossFade ("Take 001");
						corriendo=false;
					}
					else if(x>(game34.xe-2) && x>(game34.xe-1))
					{
						transform.position = new Vector3 (transform.position.x - 0.1f, transform.position.y, transform.position.z);
					}
					else
					{	
						anim.CrossFade ("Take 0011");
						transform.position = new Vector3 (transform.position.x + 0.1f, transform.position.y, transform.position.z);
						corriendo=true;
					}
				
				}

				// An attack holds for just over 1 second and blocks movement and taps. Swipes do
				// not check ataque and can still fire during it.
				if (ataque == true) {
					
					tiempoataque+=1*Time.deltaTime;
					if(tiempoataque>(1))
					{
						ataque=false;	
						tiempoataque=0;
					}
				}

				// Two stationary touches count as a block. cubrido keeps the ecubriendo effect to
				// one copy for the whole hold, and cubriendo makes most collision checks skip.
				if((Input.touchCount == 2) && (Input.GetTouch(0).phase == TouchPhase.Stationary) && (Input.GetTouch(1).phase == TouchPhase.Stationary))
				{
					cubriendo=true;
					if(cubrido==false)
					{
						pecubriendo = Instantiate(ecubriendo,new Vector3(transform.position.x, transform.position.y,-12.7f),transform.rotation);
						cubrido=true;
					}
				}
				else
				{
					// Any other touch state ends the block and removes its effect before
					// single-touch input is read, so a block and an attack never start in the same
					// frame.
					cubrido=false;
					cubriendo=false;
					Destroy(pecubriendo);
					if (Input.touchCount > 0) {
							Touch tactil = Input.touches [0];
						if (tactil.phase == TouchPhase.Began) {
							PosicionInicial = tactil.position;
							// This branch sets ataque, so the golpe == 2 check just below fails on
							// the same tap. Each tap therefore fires one attack and flips golpe
							// once.
							if ((golpe == 1) && ataque == false && caido == false && golpeado == false) {
								anim.CrossFade ("Take 0012");
								ataque = true;
								golpe = 2;
					
								psespada = Instantiate (sespada, new Vector3 (transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
								bsespada=true;
							}
							if ((golpe == 2) && ataque == false && caido == false && golpeado == false) {
								anim.CrossFade ("Take 0013");
								ataque = true;
								golpe = 1;
					
								pspuño = Instantiate (spuño, new Vector3 (transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
								bspuño=true;
							}
						} else
						if (tactil.phase == TouchPhase.Ended) {
							// The vertical and horizontal distances are tested independently on
							// release, so one diagonal swipe may pass both. With 256 energy, the
							// down swipe leaves 6, and the right swipe's >50 check then fails.
							float Swip = (new Vector3 (0, tactil.position.y, 0) - new Vector3 (0, PosicionInicial.y, 0)).magnitude;

					
							if (Swip > SwipMinY) {
						
								float Signo = Mathf.Sign (tactil.position.y - PosicionInicial.y);
								if (Signo > 0) {
									//CODIGO PARA ARRIBA
								}
								// A downward swipe needs 250 energy, spends it and holds the
								// attack.
								if (Signo < 0 && caido == false && golpeado == false && poder>=250) {
									//CODIGO PARA ABAJO
									anim.CrossFade ("Take 0017");
									ataque = true;
									poder-=250;
									barravida.vida3-=250;

									pspoder2 = Instantiate (spoder2, new Vector3 (transform.position.x +1.5f, transform.position.y+4, -12.7f), spoder.transform.rotation);
					
								}
							}


							float SwipX = (new Vector3 (tactil.position.x, 0, 0) - new Vector3 (PosicionInicial.x, 0, 0)).magnitude;
					
							if (SwipX > SwipMinX) {
					
								float Signo = Mathf.Sign (tactil.position.x - PosicionInicial.x);
								// Sets golpe back to 1, so the next tap starts again with sespada.
								if (Signo > 0 && caido == false && golpeado == false && poder>50) {

									//CODIGO PARA LA DERECHA
									anim.CrossFade ("Take 0014");
									ataque = true;
									golpe = 1;
					
									pspatada = Instantiate (spatada, new Vector3 (transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
							
									pspoder = Instantiate (spoder, new Vector3 (transform.position.x+1, transform.position.y + 1.5f, -12.7f), spoder.transform.rotation);
									bpspatada=true;
									poder-=50;
									barravida.vida3-=50;
								}
								if (Signo < 0) {
									//CODIGO PARA LA IZQUIERDA
								}
							}
					
						} else if (tactil.phase == TouchPhase.Moved) {
						}
						}
					
				}
			}
			}
			else
			{
			
				// Defeat: perdio is raised every frame, game.anuncio is set after 1.8 seconds, and
				// after 2 seconds scene index 2 from the build settings is loaded.
				anim.CrossFade ("Take 0015");
			perdio=true;
			tiempoperder+=1*Time.deltaTime;
			if(tiempoperder>(1.8f) && game.anuncio==false)
				{
				game.anuncio=true;
				}
			if(tiempoperder>(2f))
			{
				SceneManager.LoadScene(2);			
				tiempoperder=0;
			}

			}
	}
	/// <summary>
	/// Each hit is identified by the other object's name, and every check runs, so one contact is
	/// tested against all names. Names ending in (Clone) match copies made by Instantiate.
	/// Body-part hits set golpeado and spawn Sangrepokita. Projectile hits set caido and spawn no
	/// blood. Only caido stops later hits; golpeado does not.
	/// </summary>
	void OnCollisionEnter(Collision collision)
     {
		if (collision.gameObject.name=="RightHandIndex1" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0015");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida-=25;
			barravida.vida-=25;		
			
		}		if (collision.gameObject.name=="Bip02_R_Toe0Nub-2" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0015");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida-=5;
			barravida.vida-=5;		
			
		}		
		if (collision.gameObject.name=="Bip02_R_Finger3Nub-2" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0015");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida-=5;
			barravida.vida-=5;		
			
		}		
		if (collision.gameObject.name=="Bip02_L_Finger2Nub-2" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0015");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida-=5;
			barravida.vida-=5;		
			
		}		
		if (collision.gameObject.name=="RightToeBase" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0015");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida-=25;
			barravida.vida-=25;		
			
		}		
		// Bip01_R_Finger2 is matched again further down, so one contact with it costs 5 here plus
		// 10 there, 15 in all.
		if (collision.gameObject.name=="Bip01_R_Finger2" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0015");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida-=5;
			barravida.vida-=5;		
			
		}		
		if (collision.gameObject.name=="poderen2(Clone)" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0016");
			caido = true;
			vida-=20;
			barravida.vida-=20;
		}
		if (collision.gameObject.name=="GreenTrail(Clone)" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0010");
			caido = true;
			vida-=35;
			barravida.vida-=35;
		}
		// This check ignores cubriendo, so blocking does not stop ponere1(Clone).
		if (collision.gameObject.name=="ponere1(Clone)" && caido==false)
		{
			anim.CrossFade ("Take 0010");
			caido = true;
			vida-=20;
			barravida.vida-=20;
		}	
		if (collision.gameObject.name=="Box04" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0015");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida-=5;
			barravida.vida-=5;		
			
		}		
		if (collision.gameObject.name=="Bip01_R_Finger2" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0015");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida-=10;
			barravida.vida-=10;		
			
		}		
		if (collision.gameObject.name=="PurpleTrailParticlesMobile(Clone)" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0010");
			caido = true;
			vida-=30;
			barravida.vida-=30;
		}
		if (collision.gameObject.name=="Box03" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("Take 0015");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida-=5;
			barravida.vida-=5;		
			
		}								
	}

}
