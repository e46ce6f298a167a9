/*
 * Runs a quit-confirmation popup. Start blocks clicks elsewhere through
 * GameManager.clickHabilitado and spawns the dimming background. A tap on "botonContinuar" or
 * "botonSalir" plays that button's press animation, plays the popup animation backwards and fades
 * the background, then re-enables clicks and destroys the popup. "salir" also sends
 * volverCategorias to the "Juego" object, reloads puntaje from PlayerPrefs and resets the bonus
 * counter.
 */
using UnityEngine;
using System.Collections;

public class ControladorPopupSalir : MonoBehaviour {

	private GameObject 	moduloJuego;
	
	private bool 		botonApretado;
	private GameObject	fondoNegro;
	
	void Awake()
	{
		moduloJuego = GameObject.Find("Juego");
	}
	
	void Start () {
		GameManager.clickHabilitado = false;
		fondoNegro = (GameObject)Instantiate(Resources.Load("fondoNegro"));
	}
	
	void Update () 
	{
		if( Input.touchCount == 1 ) 
		{
	        Touch touch = Input.GetTouch(0);
	        RaycastHit2D hit = Physics2D.Raycast( Camera.main.ScreenToWorldPoint( touch.position ), Vector2.zero );
    	    if( hit.collider )
			{
				GameObject obj = hit.collider.gameObject;
				if( touch.phase == TouchPhase.Began && !botonApretado )
				{
					switch( obj.name )
					{
						case "botonContinuar" :
							StartCoroutine( boton ( obj , "continuar" ) );
							break;
						case "botonSalir" :
							StartCoroutine( boton ( obj , "salir" ) );
							break;
					}
				}
			}
		}
	}
	
	IEnumerator boton( GameObject o , string accion )
	{
		// Rejects a second tap; the flag is never cleared because the popup destroys itself at the
		// end.
		if( !botonApretado )
		{
			botonApretado = true;
			o.animation.Play();
			yield return new WaitForSeconds( o.animation["boton"].length);
			animation["popupSalir"].speed = -1;
			animation["popupSalir"].normalizedTime = 1;
			animation.Play( "popupSalir" );
			fondoNegro.GetComponent<FondoNegro>().cerrar();
			yield return new WaitForSeconds( animation["popupSalir"].length );
			if( accion == "salir" )
			{
				moduloJuego.SendMessage ("volverCategorias");
				GameManager.puntaje = PlayerPrefs.GetInt("puntaje");
				ControladorBonus.contador = 0;
			}
			GameManager.clickHabilitado = true;
			Destroy (gameObject);
		}
	}
}
