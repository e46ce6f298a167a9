/*
 * Runs an error popup with one close control. A tap on an object tagged "CerrarError" plays the
 * shared sound and the button's press animation, then starts cerrarError by name. Closing sends
 * cambiarCamara with 0 to the main camera, plays the popup animation backwards and destroys the
 * popup when it ends.
 */
using UnityEngine;
using System.Collections;

public class ErrorHandler : MonoBehaviour {

	public AudioClip	sonidoGenerico;
	
	private bool 		botonApretado;

	void Start () {
		botonApretado = false;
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
					switch( obj.tag )
					{
						case "CerrarError" :
							StartCoroutine( boton ( obj , "cerrarError" ) );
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
		// Speed 1/timeScale with a wait of length×timeScale keeps the press at its real-time
		// length when the game is slowed or sped up.
		o.animation["boton"].speed = 1 / Time.timeScale;
		o.animation.Play("boton");
		yield return new WaitForSeconds( o.animation["boton"].length * Time.timeScale);
		if( funcion != null )
		{
			StartCoroutine( funcion );
		}
		botonApretado = false;
	}
	
	IEnumerator cerrarError()
	{
		Camera.main.SendMessage ("cambiarCamara", 0 );
		animation["popupError"].speed = -1;
		animation["popupError"].normalizedTime = 1;
		animation.Play("popupError");
		// The object is destroyed only after the reversed clip has fully played.
		yield return new WaitForSeconds( animation["popupError"].length );
		Destroy( gameObject );
	}
}
