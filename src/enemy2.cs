/*
 * Runs the same per-frame fight loop against game2.xw for an enemy with 300 health. It adds damage
 * on request through controlador2.pespecial, a roll table of five attacks, a 1.5-second attack
 * hold and a 3-second knockdown that removes its own effect object. Two seconds after death it
 * loads scene 8 and sets game.nivel to 2. Collisions with Cylinder01 and slime projectiles are the
 * only sources of contact damage here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class enemy2 : MonoBehaviour {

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
	private GameObject pcubriendo;
	private GameObject pcaido;
	private GameObject psla;
	public GameObject Sangrepokita;
	public GameObject Sangremucha;
	public GameObject Sangremaso;
	private GameObject pSangrepokita;
	private GameObject pSangreMucha;
	private GameObject psangremaso;
	private bool golpeado;
	private float tiempogolpeado;
	private float tiempocaido;
	private bool caido;
	public static float y;
	public static float z;
	private bool ataque;
	private float accion;
	private bool accionactivada;
	private float tiempoaccion;
	private bool corriendo;
	private float tiemposonidos;
	private bool bsespada;
	private bool bspuño;
	private bool bpspatada;
	private float vida=500;
	private float escudo;
	private bool parado;
	private float tiempoparado;
	private float tiempoperder;
	public static bool perdio;
	public static bool poderenemy2;
	private float tiempopoderenemy2;
	private float tiempogolpe;
	private bool slah;
	public static float x=0;

	// Use this for initialization
	void Start () {
		tiempogolpe = 0;
		slah = false;
		poderenemy2 = false;
		tiempopoderenemy2 = 0;
		// Health starts at 300 in both this class and barravida.vida, and vida3 and vidadec are
		// reset to the same values enemy12 uses.
		barravida.vida = 300;
		barravida.vida2 = 0;
		barravida.vida3 = 256;
		barravida.vidadec = 0;
		corriendo = false;
		caido = false;
		golpeado = false;
		ataque = false;
		vida = 300;
		tiempoparado = 0;
		tiemposonidos = 0;
		tiempoaccion = 0;
		tiempocaido = 0;
		tiempogolpeado = 0;
		tiempoperder = 0;
		perdio = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (vida>0)
		{
			// When controlador2.perdio is set, the enemy only plays Win.
			if (controlador2.perdio==true)
			{
				anim.CrossFade("Win");
			}
			else
			{
				x = transform.position.x;
				game2.xe = transform.position.x;
				//Sonido
				if (bspuño==true)
				{
					tiemposonidos += 1 * Time.deltaTime;
					if (tiemposonidos>1)
					{
						Destroy(pspuño);
						bspuño = false;
						tiemposonidos = 0;
					}
				}
				// controlador2.pespecial works as a one-shot request: it takes 50 health, stuns
				// the enemy and spawns blood, and clearing it means each request applies once. It
				// is not blocked by the knockdown or stun states.
				if (controlador2.pespecial==true)
				{
					vida = vida - 50;
					barravida.vida2 = barravida.vida2 + 50;
					anim.CrossFade("Recover");
					golpeado = true;
					pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
					controlador2.pespecial = false;
				}
				if (bsespada==true)
				{
					tiemposonidos += 1 * Time.deltaTime;
					if (tiemposonidos>1)
					{
						Destroy(psespada);
						bsespada = false;
						tiemposonidos = 0;
					}
				}
				if (slah==true)
				{
					tiempogolpe += 1 * Time.deltaTime;
					if(tiempogolpe>0.5)
					{
						if (caido==false&&golpeado==false)
						{
							psla = Instantiate(sla, new Vector3(transform.position.x-1, transform.position.y+2.5f, -11.7f), sla.transform.rotation);
						}
						tiempogolpe = 0;
						slah = false;
					}
				}
				if (bpspatada==true)
				{
					tiemposonidos += 1 * Time.deltaTime;
					if (tiemposonidos>1)
					{
						Destroy(pspatada);
						bpspatada = false;
						tiemposonidos = 0;
					}
				}
				//Correr
				if (ataque==false&&golpeado==false&&caido==false)
				{
					// Outside the 1 to 2 unit band it steps back right when too close and runs
					// left when too far.
					if (x<game2.xw+2 && x>game2.xw+1)
					{
						anim.CrossFade("Idle");
						corriendo = false;
					}
					else if (x<game2.xw+2 && x<game2.xw+1)
					{
						transform.position = new Vector3 (transform.position.x+0.1f, transform.position.y, transform.position.z);
						corriendo = true;
					}
					else
					{
						anim.CrossFade("Run");
						transform.position = new Vector3 (transform.position.x-0.1f, transform.position.y, transform.position.z);
						corriendo = true;
					}
				}
				//Ataques
				if (ataque==false&&corriendo==false&&caido==false&&golpeado==false&&parado==false)
				{
					// A roll above 0.9 pauses. A roll from 0.1 to 0.2 plays Attack2 and spawns
					// spoder. Rolls from 0.2 to 0.4, 0.4 to 0.6 and 0.6 to 0.8 play Attack1,
					// Attack4 and Kick, each with the kick sound. A roll from 0.8 to 0.9 adds
					// spoder2 only while poderenemy2 is false; with 0.85, the first roll spawns
					// both and later rolls do nothing.
					accion =  Random.value;
					if (accion>0.9)
					{
						anim.CrossFade("Idle");
						parado = true;
					}
					if (accion>0.1 && accion<0.2)
					{
						anim.CrossFade("Attack2");
						ataque = true;
						pspoder = Instantiate(spoder, new Vector3(transform.position.x-1, transform.position.y+1.3f, -12.7f), spoder.transform.rotation);
					}
					if (accion>0.2 && accion<0.4)
					{
						anim.CrossFade("Attack1");
						pspatada = Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y, -12.7f), sespada.transform.rotation);
						ataque = true;
						bpspatada = true;
					}
					if (accion>0.4 && accion<0.6)
					{
						anim.CrossFade("Attack4");
						pspatada = Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y, -12.7f), sespada.transform.rotation);
						ataque = true;
						bpspatada = true;
					}
					if (accion>0.6 && accion<0.8)
					{
						anim.CrossFade("Kick");
						pspatada = Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y, -12.7f), sespada.transform.rotation);
						ataque = true;
						bpspatada = true;
					}
					if (accion>0.8 && accion<0.9 && !poderenemy2)
					{
						anim.CrossFade("Attack1");
						pspatada = Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y, -12.7f), sespada.transform.rotation);
						ataque = true;
						bpspatada = true;
						pspoder2 = Instantiate(spoder2, new Vector3(transform.position.x-1, transform.position.y, -12.7f), spoder.transform.rotation);
						poderenemy2 = true;
					}
				}
				// Attacks hold for 1.5 seconds here, compared with one second in enemy12.
				if (ataque==true)
				{
					tiempoaccion = tiempoaccion +1 * Time.deltaTime;
					if (tiempoaccion>1.5)
					{
						ataque = false;
						tiempoaccion = 0;
					}
				}
				x = transform.position.x;
				y = transform.position.y;
				z = transform.position.z;
				if (parado==true)
				{
					tiempoparado += 1 * Time.deltaTime;
					if (tiempoparado>0.7)
					{
						parado=false;
						tiempoparado=0.0f;
					}
				}
				// The knockdown lasts three seconds and then destroys the pcaido effect that the
				// slime hit spawned.
				if (caido==true)
				{
					tiempocaido += 1 * Time.deltaTime;
					if (tiempocaido>3)
					{
						caido = false;
						Destroy(pcaido);
						tiempocaido=0;
					}
				}
				if (golpeado==true)
				{
					tiempogolpeado += 1 * Time.deltaTime;
					if (tiempogolpeado>1)
					{
						golpeado=false;
						tiempogolpeado=0;
					}
				}
			}
		}
		
		else {
			anim.CrossFade("Death");
			perdio = true;
			tiempoperder = tiempoperder + 1 * Time.deltaTime;
			// game.nivel is set to 2 in the same frame that the load is requested.
			if (tiempoperder>2)
			{
				SceneManager.LoadScene(8);
				tiempoperder = 0;
				game.nivel = 2;
			}
		}
	}

	//Colisiones
	void OnCollisionEnter(Collision collision)
	{
		// A Cylinder01 hit is ignored while the enemy is down. Otherwise a roll above 0.5 takes 5
		// health and stuns, and a lower roll spawns the block effect.
		if (collision.gameObject.name=="Cylinder01" && caido==false)
		{
			escudo = Random.value;
			if (escudo>0.5)
			{
				anim.CrossFade("Beaten");
				golpeado = true;
				pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
				vida = vida - 5;
				barravida.vida2 = barravida.vida2 + 5;
			}
			else 
			{
				pcubriendo = Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
			}
		}
		// A slime hit takes 20 health, starts the three-second knockdown and keeps its scaido
		// effect in pcaido so the knockdown timer can remove it.
		if (collision.gameObject.name=="SlimeBallMobile1(Clone)" && caido==false)
		{
			pcaido = Instantiate(scaido, new Vector3(transform.position.x+2, transform.position.y, -12.7f), sespada.transform.rotation);
			anim.CrossFade("Recover");
			caido = true;
			vida = vida - 20;
			barravida.vida2 = barravida.vida2 + 20;
		}
	}
}
