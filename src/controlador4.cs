/*
 * Drives a player fighter in a touch-controlled duel. Each frame it refills energy every 7
 * seconds, takes damage flagged through enemy4.poderenemy2, removes effect objects, runs down the
 * stun timers, walks toward game4.xe, and turns taps, swipes and a two-finger hold into attacks or
 * a block. Update and OnCollisionEnter share the health, energy, hit, knockdown and attack fields,
 * and every health or energy change is mirrored onto the barravida statics. At zero health it
 * plays a defeat clip and loads scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class controlador4 : MonoBehaviour {

	public Animation anim;
	public GameObject sespada;
	public GameObject spuño;
	public GameObject spatada;
	public GameObject spoder;
	public GameObject spoder2;
	public GameObject ecubriendo;
	public static float x = 0;
	public static float y;
	public static float z;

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
	/// Start sets this to 300 before the first Update, so 300 is the health actually used.
	/// </summary>
	private float vida=500;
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
	/// Changes only in steps of 250 and 50 from 256, with refills only below 256, so it stays
	/// within 6 to 256.
	/// </summary>
	private float poder=256;
	private float tiempopoder;

	private float tiempoperder;

	public static bool perdio;

	// Use this for initialization
	void Start () {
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
	}
	
	// Update is called once per frame
	void Update () {
		if (vida >0) {
			if(enemy4.perdio)
			{
				anim.CrossFade ("standing");
			}
			else
			{
				tiempopoder+=1*Time.deltaTime;

				// tiempopoder is not reset while energy is full, so the first refill after a spend
				// can arrive at once; later refills come 7 seconds apart.
				if (tiempopoder > 7 && poder <256)
				{
					poder+=50;
					barravida.vida3+=50;
					tiempopoder=0;

				}

				// A raised enemy4.poderenemy2 costs 25 health and is cleared here so it counts
				// only once. It skips the caido and cubriendo tests that collisions use, so it
				// lands even during a block or a knockdown.
				if (enemy4.poderenemy2 == true) 
				{
					vida-=25;
					barravida.vida-=25;
					enemy4.poderenemy2=false;
					anim.CrossFade ("hit");
					golpeado = true;
					pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
				}

				x=transform.position.x;
				game4.xw = transform.position.x;

					// The three flags share one timer. Each active flag adds a frame's time, and
					// the first to pass 1 second resets it for the others.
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
					// A knockdown lasts just over 1 second here and clears golpeado along with it.
					if(caido)
				{
					tiempocaido+=1*Time.deltaTime;
					if(tiempocaido>(1))
					{
						caido=false;
						golpeado=false;
						tiempocaido=0;
					}
				}
					if(golpeado)
					{
						tiempogolpeado+=1*Time.deltaTime;
						if(tiempogolpeado>(1))
						{
							golpeado=false;	
							tiempogolpeado=0;
					}
				}
				if (ataque == false&&golpeado==false&&caido==false) {

						// The idle band is xe-2 to xe-0.5. With xe = 10: x = 9 idles, x = 9.7
						// steps left, and x = 7 runs right. x exactly 9.5 also falls through to
						// the run branch.
						if(x>(game4.xe-2) && x<(game4.xe-0.5f))
							{
								anim.CrossFade ("idle");
								corriendo=false;
							}
						else if(x>(game4.xe-2) && x>(game4.xe-0.5f))
						{	
							
							transform.position = new Vector3 (transform.position.x -0.1f, transform.position.y, transform.position.z);

						}
						else
						{	
								anim.CrossFade ("run");
							transform.position = new Vector3 (transform.position.x +0.1f, transform.position.y, transform.position.z);
							corriendo=true;
						}
				
				}

				// Blocks movement and taps for just over 1 second; swipes ignore ataque.
				if (ataque == true) {
					
					tiempoataque+=1*Time.deltaTime;
					if(tiempoataque>(1))
					{
						ataque=false;	
						tiempoataque=0;
					}
				}

				// cubrido limits the ecubriendo effect to one copy per hold, and cubriendo makes
				// both collision checks skip.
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
							cubrido=false;
							cubriendo=false;
					Destroy(pecubriendo);
				if (Input.touchCount > 0) {
					Touch tactil = Input.touches [0];
						if (tactil.phase == TouchPhase.Began) {
							PosicionInicial = tactil.position;
							// Setting ataque here makes the golpe == 2 check below fail on the
							// same tap, so each tap fires one attack.
							if ((golpe == 1) && ataque == false && caido == false && golpeado == false) {
								anim.CrossFade ("attack2");
								ataque = true;
								golpe = 2;

								psespada = Instantiate (sespada, new Vector3 (transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
								bsespada=true;
							}
							if ((golpe == 2) && ataque == false && caido == false && golpeado == false) {
								anim.CrossFade ("attack1");
								ataque = true;
								golpe = 1;

								pspuño = Instantiate (spuño, new Vector3 (transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
								bspuño=true;
							}
						} else
							if (tactil.phase == TouchPhase.Ended) {
								// Vertical and horizontal release distances are tested separately.
								// From 256 energy, a diagonal down-right swipe spends 250, and the
								// right swipe's >50 check then fails on the remaining 6.
								float Swip = (new Vector3 (0, tactil.position.y, 0) - new Vector3 (0, PosicionInicial.y, 0)).magnitude;

								if (Swip > SwipMinY) {
							
									float Signo = Mathf.Sign (tactil.position.y - PosicionInicial.y);
									if (Signo > 0) {
										//CODIGO PARA ARRIBA
									}
									if (Signo < 0 && caido == false && golpeado == false && poder>=250) {
									//CODIGO PARA ABAJO
								
										anim.CrossFade ("standing");
										ataque = true;
										poder-=250;
										barravida.vida3-=250;

										pspoder2 = Instantiate (spoder2, new Vector3 (transform.position.x +1.5f, transform.position.y+4, -12.7f), spoder.transform.rotation);
							
									}
								}



								float SwipX = (new Vector3 (tactil.position.x, 0, 0) - new Vector3 (PosicionInicial.x, 0, 0)).magnitude;
							
								if (SwipX > SwipMinX) {
							
									float Signo = Mathf.Sign (tactil.position.x - PosicionInicial.x);
									if (Signo > 0 && caido == false && golpeado == false && poder>50) {

									//CODIGO PARA LA DERECHA
										anim.CrossFade ("attack3");
										

										ataque = true;
										golpe = 1;
							
										pspatada = Instantiate (spatada, new Vector3 (transform.position.x + 2, transform.position.y, 0), sespada.transform.rotation);
									
										// This copy of spoder sits at z -13, while other effects
										// here use -12.7.
										pspoder = Instantiate (spoder, new Vector3 (transform.position.x+1, transform.position.y + 1.5f, -13), spoder.transform.rotation);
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
			
				// Defeat: perdio is set each frame, game.anuncio after 1.8 seconds, and scene
				// index 2 loads after 2 seconds.
				anim.CrossFade ("dead");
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
	void OnCollisionEnter(Collision collision)
     {
		// SPKIKES_BOWL stuns with blood for 10 damage. The SlimeBallMobile clone knocks the
		// fighter down for 35. Both checks are skipped while caido or cubriendo holds.
		if (collision.gameObject.name=="SPKIKES_BOWL" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("hit");
			golpeado = true;
			pSangrepokita = Instantiate (Sangrepokita, new Vector3 (transform.position.x, transform.position.y +1, -12.7f), Sangrepokita.transform.rotation);
			vida-=10;
			barravida.vida-=10;		

		}
		if (collision.gameObject.name=="SlimeBallMobile(Clone)" && caido==false && cubriendo==false)
		{
			anim.CrossFade ("recover");
			caido = true;
			vida-=35;
			barravida.vida-=35;
		}															
	}
}
