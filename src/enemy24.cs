/*
 * Runs a second fighter like enemy23, but through an Animator whose bool parameters select clips.
 * Update keeps it in the band right of game24.xw, rolls random moves while it stands, and times
 * attacks, stuns and knockdowns; OnCollisionEnter turns named player hits into damage that is
 * mirrored in barravida.vida2. Bools set by attacks or hits stay true until the standing band or
 * the idle roll clears them all together. There is no delayed follow-up strike, and an attack ends
 * after 1 second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class enemy24 : MonoBehaviour
{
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
private float vida=500;
private bool parado;
private float tiempoparado;
private Animator animacion;
private float tiempoperder;
public static bool perdio;
public static bool poderenemy2;
private float tiempopoderenemy2;
// Use this for initialization
void Start () {
		// Taken from this GameObject, so an Animator must be attached before Update uses
		// animacion.
		animacion=GetComponent<Animator>();
		poderenemy2 = false;
		tiempopoderenemy2 = 0;
		// Static fields survive scene loads, so the shared flags and health bar are reset here,
		// and vida is set to 300 to match barravida.vida.
		barravida.vida=300;
		barravida.vida2=0;
		barravida.vida3=256;
		barravida.vidadec=0;
		corriendo=false;
		caido=false;
		golpeado=false;
		ataque=false;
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
	void Update ()
	{
		if(vida>0)
		{
		// While controlador24 reports a loss, only the victoria bool is set; movement, timers and
		// actions are frozen.
		if(controlador24.perdio)
		{
			animacion.SetBool("victoria",true);
		}
		else{
			x=transform.position.x;
			game24.xe=transform.position.x;
			if(bspuño)
			{
				// One counter serves all three sound flags: each active flag adds the frame time,
				// and the first to pass 1 second resets it for every flag.
				tiemposonidos=tiemposonidos+1*Time.deltaTime;
				if(tiemposonidos>1)
				{
					Destroy(pspuño);
					bspuño=false;
					tiemposonidos=0;
				}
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
			if(bpspatada)
			{
				tiemposonidos=tiemposonidos+1*Time.deltaTime;
				if(tiemposonidos>1)
				{
					Destroy(pspatada);
					bpspatada=false;
					tiemposonidos=0;
				}
			}
			if(!ataque && !golpeado && !caido)
			{
				// Standing in the band clears every action, run and hit bool at once, which is the
				// only place outside the idle roll that ends them.
				if( x<game24.xw+2 && x>game24.xw+1)
				{
					animacion.SetBool("patada",false);
					animacion.SetBool("noqueado",false);
					animacion.SetBool("puño",false);
					animacion.SetBool("kameja",false);
					animacion.SetBool("kameja2",false);
					animacion.SetBool("run",false);
					animacion.SetBool("golpeado",false);
					corriendo=false;
				}
				else if( x<game24.xw+2 && x<game24.xw+1 )
				{
					transform.position= new Vector3(transform.position.x+0.1f,transform.position.y, transform.position.z);
					corriendo=true;

				}
				else{
					{
					animacion.SetBool("run",true);
					transform.position= new Vector3(transform.position.x-0.1f,transform.position.y, transform.position.z);
					corriendo=true;
					}
				}
			}
			// Rolls happen only while standing in the band. About 40% (above 0.6) pause for 0.7
			// seconds, while values of 0.1 or below, exact boundaries, or the Attack2 range after
			// poderenemy2 is set do nothing until the next frame.
			if(!ataque && !corriendo && !caido && !golpeado && !parado)
			{
			accion=UnityEngine.Random.value;
			if(accion>0.6f)
			{	
				animacion.SetBool("patada",false);
				animacion.SetBool("noqueado",false);
				animacion.SetBool("puño",false);
				animacion.SetBool("kameja",false);
				animacion.SetBool("kameja2",false);
				animacion.SetBool("run",false);
				animacion.SetBool("golpeado",false);
				parado=true;
			}
			if(accion>0.1f && accion<0.2f)
			{	
				animacion.SetBool("patada",true);
				ataque=true;
				pspoder=Instantiate(spoder, new Vector3(transform.position.x-1, transform.position.y+1.3f, -12.7f), spoder.transform.rotation);
			}
			if(accion>0.2f && accion<0.4f)
			{	
				animacion.SetBool("puño",true);
				// The kick sound object spawns at z 0, while the power effects use -12.7.
				pspatada=Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y, 0), sespada.transform.rotation);
				ataque=true;
				bpspatada=true;
			}
			// poderenemy2 is never cleared in this class after Start, so this power fires at most
			// once per fight from here.
			if(accion>0.4f && accion<0.6f && !poderenemy2)
			{
				animacion.SetBool("kameja2",true);
				pspatada=Instantiate(spatada, new Vector3(transform.position.x+2, transform.position.y, 0), sespada.transform.rotation);
				ataque=true;
				bpspatada=true;
				pspoder2 = Instantiate(spoder2, new Vector3(transform.position.x-2, transform.position.y+5f, -12.7f), spoder.transform.rotation);
				poderenemy2=true;
			}
			}
			// Attacks block movement and new rolls for 1 second, compared with 1.5 in enemy23.
			if(ataque)
			{
				tiempoaccion=tiempoaccion+1*Time.deltaTime;
				if(tiempoaccion>1)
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
			// Here the knockdown only times out; no knockdown object is spawned or destroyed.
			if (caido)
			{
				tiempocaido=tiempocaido+1*Time.deltaTime;
				if(tiempocaido>1)
				{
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
			
		animacion.SetBool("dead",true);
		perdio=true;
		tiempoperder=tiempoperder+1*Time.deltaTime;
		if(tiempoperder>2)
		{
			// Unlike enemy23, game.nivel is not set before scene 3 loads.
			SceneManager.LoadScene(3);
			tiempoperder=0;
		}
		}
	}
	void OnCollisionEnter(Collision collision)
	{
		// This foot hit counts even while caido and has no block roll. It always costs 10 and sets
		// both golpeado and caido, so the hits below that check !caido are ignored for the next
		// second.
		if(collision.gameObject.name=="Bip02_R_Toe0Nub")
		{
			animacion.SetBool("golpeado",true);
			golpeado=true;
			caido=true;
			pSangrepokita=Instantiate(Sangrepokita, new Vector3(transform.position.x, transform.position.y+2, -12.7f), Sangremucha.transform.rotation);
			vida=vida-10;
			barravida.vida2+=10;
		}
		// Finger and weapon hits have even odds: above 0.5 they cost 5 with blood and a stun;
		// otherwise ecubriendo spawns and no damage is taken.
		if(collision.gameObject.name=="Bip02_R_Finger3" && !caido)
		{
			escudo=UnityEngine.Random.value;
			if(escudo>0.5f)
			{
				animacion.SetBool("golpeado",true);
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
		// Trail and beam powers knock the fighter down for 20, with no blood and no block roll.
		if(collision.gameObject.name=="BlackTrailMobile(Clone)" && !caido)
		{
			animacion.SetBool("golpeado",true);
			caido=true;
			vida=vida-20;
			barravida.vida2+=20;
		}
		if(collision.gameObject.name=="objdao_Object02" && !caido)
		{
			escudo=UnityEngine.Random.value;
			if(escudo>0.5f)
			{
				animacion.SetBool("golpeado",true);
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
		if(collision.gameObject.name=="Bip02_L_Finger2" && !caido)
		{
			escudo=UnityEngine.Random.value;
			if(escudo>0.5f)
			{
				animacion.SetBool("golpeado",true);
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
		if(collision.gameObject.name=="FireBeamMobile(Clone)" && !caido)
		{
			animacion.SetBool("golpeado",true);
			caido=true;
			vida=vida-20;
			barravida.vida2+=20;
		}
		// The lightning power costs 20 and stuns through golpeado without setting caido, so hits
		// that check !caido still register afterward.
		if(collision.gameObject.name=="LightningCloudMobile(Clone)" && !caido)
		{
			animacion.SetBool("golpeado",true);
			golpeado=true;
			vida=vida-20;
			barravida.vida2+=20;
		}
	}
}
