/*
 * Controls the title screen: it shows the ad banner, plays the intro animation and starts an ad
 * request. Taps on "BotonJugar" and "BotonMasJuegos", and the Space key for play, go through
 * boton. boton plays the shared sound and the button's press animation, then starts the named
 * method. Those methods move the main camera by 10 units for levels or -10 for other apps.
 * OnEnable restarts the title music and header once GameManager.start is set.
 */
using UnityEngine;
using System.Collections;

public class ControladorPresentacion : MonoBehaviour 
{
	public AudioClip 	sonidoGenerico;
	
	public GameObject 	musica;
	
	public GameObject 	botonLogin;

	private bool		botonApretado;
	private GameObject 	botonJugar;
	private GameObject 	fondoHeader;
	
	void Awake () 
	{
		botonJugar = GameObject.Find( "BotonJugar" );
	}
	
	void Start () 
	{
		botonApretado = false;
		GameAds.mostrarBanner();
		animation.Play();
		StartCoroutine( RecuperarDatos.instancia.getAds( string.Empty ) );
	}
	
	private void pedirLogueo()
	{
		botonLogin.transform.FindChild("boton").gameObject.SendMessage("determinarAccion");
	}
	
	void OnEnable()
	{
		if( GameManager.start ) 
		{
			musica.GetComponent<ReproducirMusica>().reproducirMusicaPresentacion();
			HeaderPrincipal.habilitar();
			GameManager.videoHabilitado = true;
		}
	}
	
	void Update () 
	{
		if( Input.GetKey(KeyCode.Space) && !botonApretado )
		{
			StartCoroutine( boton( GameObject.Find("BotonJugar"), "mostrarPantallaNiveles" ) );
		}
		
		// Taps are ignored while any popup has GameManager.popup set.
		if( Input.touchCount == 1 && !GameManager.popup ) 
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
						case "BotonJugar" :
							StartCoroutine( boton( obj , "mostrarPantallaNiveles" ) );
							break;
						case "BotonMasJuegos" :
							StartCoroutine( boton( obj , "mostrarApps" ) );
							break;
					}
				}
			}
		}
	}
	
	IEnumerator boton( GameObject o , string funcion )
	{
		botonApretado = true;
		ReproducirSonido.sonido( sonidoGenerico , transform.position );
		if( o.GetComponent<Animation>() )
		{
			o.animation.Play ("boton");
			// Waits twice the clip length before starting the action.
			yield return new WaitForSeconds( o.animation["boton"].length * 2 );
		}
		if( funcion != null )
		{
			// The method is looked up by name on this component.
			StartCoroutine( funcion );
		}
		// Cleared only after the action starts, so taps during the animation are ignored.
		botonApretado = false;
	}
	
	private void mostrarApps()
	{
		Camera.main.SendMessage ("cambiarCamara", -10);
	}

	IEnumerator mostrarPantallaNiveles()
	{
		Camera.main.SendMessage ("cambiarCamara", 10);
		// Returning null ends the coroutine right after the camera message, with no frame wait.
		return null;
	}
	 
	IEnumerator cerrarJuego()
	{
		Application.Quit();
		yield return null;
	}
	
	private void activarBotonJugar()
	{
		// Reactivates the button and replays its entry animation forward from the start.
		botonJugar.SetActive( true );
		botonJugar.animation["botonJugar"].speed = 1;
		botonJugar.animation["botonJugar"].normalizedTime = 0;
		botonJugar.animation.Play("botonJugar");
	}
	
	private void desactivarBotonJugar()
	{
		botonJugar.SetActive( false );
	}
}
