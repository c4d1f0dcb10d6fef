/*
 * Runs one enemy fighter each frame. While its health is above zero it keeps 1 to 2 units to the
 * right of game12.xw, rolls a random attack when it stands idle, and counts down the timers that
 * end its attack, pause, knockdown and stun states. At zero health it plays Death and, after about
 * two seconds, loads scene 8. Collisions with named hand, foot and projectile objects subtract
 * health and add the same amount to barravida.vida2. Start resets the static flags and the
 * barravida values, and position and flags are exposed through public static fields.
 */
using UnityEngine;

public class enemy12 : MonoBehaviour {

	public Animation anim;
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
	private GameObject pcubriendo;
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
	/// <summary>
	/// y and z, like x, are copied from the transform every frame while the enemy is alive.
	/// </summary>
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
	/// <summary>
	/// The death branch in Update starts once this reaches zero or below, so a 10-point hit at 5
	/// health also ends the fight.
	/// </summary>
	private float vida=500;
	private float escudo;
	private bool parado;
	private float tiempoparado;
	private float tiempoperder;
	public static bool perdio;
	/// <summary>
	/// In this class only Start clears this, so the Attack2 branch with its second power runs at
	/// most once after Start.
	/// </summary>
	public static bool poderenemy2;
	private float tiempopoderenemy2;
	public static float x=0;

	// Use this for initialization
	void Start () {
		poderenemy2 = false;
		tiempopoderenemy2 = 0;
		// These match the starting health of 500, and vida2 grows by the same amount as each hit
		// removes from vida.
		barravida.vida = 500;
		barravida.vida2 = 0;
		barravida.vida3 = 256;
		barravida.vidadec = 0;
		corriendo = false;
		caido = false;
		golpeado = false;
		ataque = false;
		vida = 500;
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
			// When controlador12.perdio is set, the enemy only plays Victory and skips sounds,
			// movement, attacks and timers.
			if (controlador12.perdio==true)
			{
				anim.CrossFade("Victory");
			}
			else
			{
				x = transform.position.x;
				game12.xe = transform.position.x;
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
					// With xw at 0, x of 1.5 stands idle, x of 0.5 steps right and x of 3 runs
					// left. A value exactly on 1 or 2 falls to the run-left branch. Steps are 0.1
					// units per frame and are not scaled by Time.deltaTime.
					if (x<game12.xw+2 && x>game12.xw+1)
					{
						anim.CrossFade("Standby");
						corriendo = false;
					}
					else if (x<game12.xw+2 && x<game12.xw+1)
					{
						transform.position = new Vector3 (transform.position.x+0.1f, transform.position.y, transform.position.z);
						corriendo = true;
					}
					else
					{
						anim.CrossFade("run");
						transform.position = new Vector3 (transform.position.x-0.1f, transform.position.y, transform.position.z);
						corriendo = true;
					}
				}
				//Ataques
				if (ataque==false&&corriendo==false&&caido==false&&golpeado==false&&parado==false)
				{
					accion =  Random.value;
					if (accion>0.6)
					{
						anim.CrossFade("Standby");
						parado = true;
					}
					if (accion>0.1 && accion<0.2)
					{
						anim.CrossFade("Roar");
						ataque = true;
						pspoder = Instantiate(spoder, new Vector3(transform.position.x-1, transform.position.y+1.3f, -12.7f), spoder.transform.rotation);
					}
					if (accion>0.2 && accion<0.4)
					{
						anim.CrossFade("Attack1");
						// This spawns the spatada sound 2 units to the right with sespada's
						// rotation, and bpspatada schedules its removal.
						pspatada = Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y, 0.0f), sespada.transform.rotation);
						ataque = true;
						bpspatada = true;
					}
					if (accion>0.4 && accion<0.6 && !poderenemy2)
					{
						anim.CrossFade("Attack2");
						pspatada = Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y,0.0f), sespada.transform.rotation);
						ataque = true;
						bpspatada = true;
						pspoder2 = Instantiate(spoder2, new Vector3(transform.position.x-1, transform.position.y, -12.7f), spoder.transform.rotation);
						poderenemy2 = true;
					}
				}
				// The attack lasts just over one second, and during that time movement and new
				// rolls are blocked.
				if (ataque==true)
				{
					tiempoaccion = tiempoaccion +1 * Time.deltaTime;
					if (tiempoaccion>1)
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
				// caido and golpeado each clear after one second, and while either is set the
				// enemy neither moves nor attacks.
				if (caido==true)
				{
					tiempocaido += 1 * Time.deltaTime;
					if (tiempocaido>1)
					{
						caido = false;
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
			// This keeps playing Death with perdio set, and the scene loads once two seconds have
			// built up.
			tiempoperder = tiempoperder + 1 * Time.deltaTime;
			if (tiempoperder>2)
			{
				Application.LoadLevel(8);
				tiempoperder = 0;
			}
		}
	}
	
	
	//Colisiones
	void OnCollisionEnter(Collision collision)
	{
		// Hand hits land even while the enemy is down. They take 10 health, spawn blood 2 units up
		// and set caido, so the foot and Frost checks below are skipped until caido clears.
		if (collision.gameObject.name=="Bip001 L Hand")
		{
			anim.CrossFade("Beaten");
			golpeado = true;
			caido = true;
			pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y+2, -12.7f), Sangremucha.transform.rotation);
			vida = vida - 10;
			barravida.vida2 = barravida.vida2 + 10;
		}
		if (collision.gameObject.name=="Bip001 R Hand")
		{
			anim.CrossFade("Beaten");
			golpeado = true;
			caido = true;
			pSangrepokita = Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y+2, -12.7f), Sangremucha.transform.rotation);
			vida = vida - 10;
			barravida.vida2 = barravida.vida2 + 10;
		}
		// A foot hit only counts while the enemy is not down. If Random.value is above 0.5 it
		// takes 5 health and stuns; otherwise it only spawns the ecubriendo block effect.
		if (collision.gameObject.name=="Bip001 L Foot" && caido==false)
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
		if (collision.gameObject.name=="Bip001 R Foot" && caido==false)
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
		// A FrostRayMobile clone knocks the enemy down for 20 damage, while a FrostShot clone
		// stuns for 20 damage without a knockdown.
		if (collision.gameObject.name=="FrostRayMobile(Clone)" && caido==false)
		{
			anim.CrossFade("recover");
			caido = true;
			vida = vida - 20;
			barravida.vida2 = barravida.vida2 + 20;
		}
		if (collision.gameObject.name=="FrostShot(Clone)" && caido==false)
		{
			anim.CrossFade("Beaten");
			golpeado = true;
			vida = vida - 20;
			barravida.vida2 = barravida.vida2 + 20;
		}
	}
}
