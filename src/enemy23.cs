/*
 * Drives one computer-controlled fighter through legacy Animation clips. Each frame, Update walks
 * it toward a band just right of the player position read from game23.xw, picks a random move once
 * it stands still, and counts down the timers that end attacks, stuns, knockdowns and sound
 * objects. OnCollisionEnter turns hits from named player objects into damage, lowering vida and
 * raising barravida.vida2 by the same amount. The public statics x, y and z expose this fighter's
 * position, and perdio and poderenemy2 are flags other scripts can read. Once vida reaches 0, the
 * death branch replaces all other behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class enemy23 : MonoBehaviour
{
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
/// <summary>
/// Rewritten from the transform twice a frame: once before the movement test reads it and again
/// after the move.
/// </summary>
public static float x = 0;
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
private float escudo;
/// <summary>
/// The initializer has no effect in play, since Start sets vida to 300.
/// </summary>
private float vida=500;
private bool parado;
private float tiempoparado;
private float tiempoperder;
public static bool perdio;
public static bool poderenemy2;
private float tiempopoderenemy2;
private float tiempogolpe;
/// <summary>
/// Set by Attack7 to schedule a second strike 0.8 seconds after the attack.
/// </summary>
private bool slah;
// Use this for initialization
void Start () {
		// Static fields keep their values across scene loads, so perdio and poderenemy2 are reset
		// here along with the health bar values.
		slah = false;
		tiempogolpe = 0;
		poderenemy2 = false;
		tiempopoderenemy2 = 0;
		barravida.vida=300;
		barravida.vida2=0;
		barravida.vida3=256;
		barravida.vidadec=0;
		corriendo=false;
		caido=false;
		golpeado=false;
		ataque=false;
		// Matches barravida.vida, so this fighter's health and the bar start equal, and each hit
		// below adds to vida2 what it takes from vida.
		vida=300;
		tiempoparado=0;
		tiemposonidos=0;
		tiempoaccion=0;
		tiempocaido=0;
		tiempogolpeado=0;
		tiempoperder=0;
		perdio=false;
	}
	// Update is called once per frame
	void Update () {
		if(vida>0)
		{
			// While the player side reports a loss, this fighter only plays Victory and skips
			// movement, timers and actions.
			if(controlador23.perdio)
			{
				anim.CrossFade("Victory");
			}
			else{
			x=transform.position.x;
			game23.xe=transform.position.x;
			if(bspuño)
			{
				// tiemposonidos is one counter shared by the three sound flags. Each active flag
				// adds the frame time to it, and the first to pass 1 second destroys its object
				// and resets the counter for all of them.
				tiemposonidos=tiemposonidos+1*Time.deltaTime;
				if(tiemposonidos>1)
				{
					Destroy(pspuño);
					bspuño=false;
					tiemposonidos=0;
				}
			}
			// pespecial is cleared after use, so each special hit costs 50 exactly once; it
			// applies even while caido or golpeado are set.
			if(controlador23.pespecial)
			{
				vida=vida-50;
				barravida.vida2+=50;
				anim.CrossFade("Recover");
				golpeado=true;
				pSangrepokita=Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
				controlador23.pespecial=false;
			}
			if(bsespada)
			{
				tiemposonidos=tiemposonidos+1*Time.deltaTime;
				if(tiemposonidos>1)
				{
					Destroy(psespada);
					bsespada=false;
					tiemposonidos=0;
				}
			}
			// Attack7 follow-up: after 0.8 seconds the sla object spawns 1.5 units left and up,
			// but only if the fighter was not knocked down or hit in the meantime; either way the
			// pending strike is then dropped.
			if(slah)
			{
				tiempogolpe=tiempogolpe+1*Time.deltaTime;
				if(tiempogolpe>0.8f)
				{
					if(!caido && !golpeado)
					{
						psla=Instantiate(sla, new Vector3(transform.position.x-1.5f, transform.position.y+1.5f, -11.7f), sla.transform.rotation);
					}
					tiempogolpe=0;
					slah=false;
				}
			}
			if(bpspatada)
			{
				tiemposonidos=tiemposonidos+1*Time.deltaTime;
				if(tiemposonidos>1)
				{
					// psla is removed together with the kick sound, so a follow-up spawned at 0.8
					// seconds lasts roughly until this 1-second timer ends.
					Destroy(psla);
					Destroy(pspatada);
					bpspatada=false;
					tiemposonidos=0;
				}
			}
			if(!ataque && !golpeado && !caido)
			{
				// The opponent stops only inside the band from xw+1 to xw+2; closer, or to the
				// left of the player, it steps back right, and farther it moves left, by 0.1 per
				// frame.
				if( x<game23.xw+2 && x>game23.xw+1)
				{
					anim.CrossFade("Standby");
					corriendo=false;
					slah=false;
				}
				else if( x<game23.xw+2 && x<game23.xw+1)
				{
					transform.position= new Vector3(transform.position.x+0.1f,transform.position.y, transform.position.z);
					corriendo=true;
				}
				else{
					{
					anim.CrossFade("Run");
					transform.position= new Vector3(transform.position.x-0.1f,transform.position.y, transform.position.z);
					corriendo=true;
					slah=false;
					}
				}
			}
			// Since corriendo is cleared only inside the standing band, a new action is rolled
			// only while standing there. A roll that matches no branch (0.1 or below, an exact
			// boundary, or the Attack2 range while poderenemy2 is set) does nothing and is rolled
			// again next frame.
			if(!ataque && !corriendo && !caido && !golpeado && !parado)
			{
			accion=UnityEngine.Random.value;
			// Random.value lies between 0 and 1, so about 20% of rolls pause the fighter for 0.7
			// seconds through parado.
			if(accion>0.8f )
			{	
				anim.CrossFade("Standby");
				parado=true;
				slah=false;
			}
			if(accion>0.1f && accion<0.2f )
			{	
				anim.CrossFade("Roar");
				ataque=true;
				pspoder=Instantiate(spoder, new Vector3(transform.position.x-1, transform.position.y+1.3f, -12.7f), spoder.transform.rotation);
				slah=false;
			}
			if(accion>0.2f && accion<0.4f )
			{	
				anim.CrossFade("Attack1");
				pspatada=Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y, -12.7f), sespada.transform.rotation);
				ataque=true;
				bpspatada=true;
				slah=false;
			}
			if(accion>0.6f && accion<0.8f )
			{	
				anim.CrossFade("Attack7");
				pspatada=Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y, -12.7f), sespada.transform.rotation);
				ataque=true;
				if(!slah)
				{
				bpspatada=true;
				}
				slah=true;
			}
			// Nothing in this class clears poderenemy2 after Start, so Attack2 and its spoder2
			// power can fire only once per fight from here.
			if(accion>0.4f && accion<0.6f && !poderenemy2)
			{
				anim.CrossFade("Attack2");
				pspatada=Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y, -12.7f), sespada.transform.rotation);
				ataque=true;
				bpspatada=true;
				pspoder2 = Instantiate(spoder2, new Vector3(transform.position.x-1, transform.position.y, -12.7f), spoder.transform.rotation);
				poderenemy2=true;
			}
			}
			// Movement and new rolls both require ataque to be false, so an attack blocks them for
			// 1.5 seconds.
			if(ataque)
			{
				tiempoaccion=tiempoaccion+1*Time.deltaTime;
				if(tiempoaccion>1.5f)
				{
					ataque=false;
					tiempoaccion=0;
				}
			}
			x=transform.position.x;
			y=transform.position.y;
			z=transform.position.z;
				if (parado)
			{
				tiempoparado=tiempoparado+1*Time.deltaTime;
				if(tiempoparado>0.7f)
				{
					parado=false;
					tiempoparado=0;
				}
			}
			// caido and golpeado each last 1 second and stop movement and rolls. While caido is
			// set, OnCollisionEnter also ignores every hit it checks.
			if (caido)
			{
				tiempocaido=tiempocaido+1*Time.deltaTime;
				if(tiempocaido>1)
				{
					Destroy(pcaido);
					caido=false;
					tiempocaido=0;
				}
			}
			if(golpeado)
			{
				tiempogolpeado=tiempogolpeado+1*Time.deltaTime;
				if(tiempogolpeado>1)
				{
					golpeado=false;
					tiempogolpeado=0;
				}
			}
			}
		}
		else
		{
			
		// Death runs every frame after vida reaches 0; after 2 seconds scene 3 is loaded and
		// game.nivel is set to 3.
		anim.CrossFade("Death1");
		perdio=true;
		tiempoperder=tiempoperder+1*Time.deltaTime;
		if(tiempoperder>2)
		{
			SceneManager.LoadScene(3);
			tiempoperder=0;
			game.nivel=3;
		}
	}
	}
	void OnCollisionEnter(Collision collision)
	{
		// Hits are matched by object name; Unity appends "(Clone)" at each instantiation, so this
		// name belongs to a copy of a copy. It knocks the fighter down for 20 damage and spawns
		// scaido 2 units to the right.
		if(collision.gameObject.name=="PurpleTrailParticlesMobile(Clone)(Clone)" && !caido)
		{
			pcaido=Instantiate(scaido, new Vector3(transform.position.x+2, transform.position.y, -12.7f), sespada.transform.rotation);
			anim.CrossFade("Recover");
			caido=true;
			vida=vida-20;
			barravida.vida2+=20;
		}
		if(collision.gameObject.name=="espada01" && !caido)
		{
			// Each sword or foot hit has even odds. Above 0.5 it lands for 5 damage and a Beaten
			// stun; otherwise the ecubriendo block effect spawns and no damage is taken.
			escudo=UnityEngine.Random.value;
			if(escudo>0.5f)
			{
				anim.CrossFade("Beaten");
				golpeado=true;
				pSangrepokita=Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
				vida=vida-5;
				barravida.vida2+=5;
			}
			else
			{
				pcubriendo=Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
			}
		}
		if(collision.gameObject.name=="espada02" && !caido)
		{
			escudo=UnityEngine.Random.value;
			if(escudo>0.5f)
			{
				anim.CrossFade("Beaten");
				golpeado=true;
				pSangrepokita=Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
				vida=vida-5;
				barravida.vida2+=5;
			}
			else
			{
				pcubriendo=Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
			}
		}
		if(collision.gameObject.name=="Bip01_R_Toe0Nub" && !caido)
		{
			escudo=UnityEngine.Random.value;
			if(escudo>0.5f)
			{
				anim.CrossFade("Beaten");
				golpeado=true;
				pSangrepokita=Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y+1, -12.7f), Sangrepokita.transform.rotation);
				vida=vida-5;
				barravida.vida2+=5;
			}
			else
			{
				pcubriendo=Instantiate(ecubriendo, new Vector3(transform.position.x, transform.position.y, -12.7f), transform.rotation);
			}
		}
	}
}
