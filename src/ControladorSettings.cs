/*
 * Opens the settings popup: a tap on "BotonSettings" plays its press animation and then
 * instantiates the "Pausa" resource. Nothing opens while another popup is open. GameManager.popup
 * is set, which other controllers check to ignore taps.
 */
using UnityEngine;
using System.Collections;

public class ControladorSettings : MonoBehaviour 
{
	private bool 		botonApretado;
	private GameObject 	pantallaSettings;

	void Start () 
	{
		pantallaSettings = null;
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
					switch( obj.name )
					{
						case "BotonSettings" :
							StartCoroutine( mostrarSettings( obj ) );
							break;
					}
				}
			}
		}
	}
	
	IEnumerator mostrarSettings( GameObject o )
	{
		if( !botonApretado && !GameManager.popup )
		{
			botonApretado = true;
			pantallaSettings = GameObject.FindGameObjectWithTag( "PopupSettings" );
			GameManager.popup = true;
			if( pantallaSettings == null )
			{
				// Speed 1/timeScale with a wait of length×timeScale keeps the press at its
				// real-time length; at timeScale 0.5 the clip runs at speed 2 and the wait is
				// 0.5×length.
				o.animation["boton"].speed = 1 / Time.timeScale;
				o.animation.Play("boton");
				yield return new WaitForSeconds( o.animation["boton"].length * Time.timeScale );
				pantallaSettings = Instantiate( Resources.Load( "Pausa" )) as GameObject;
			}
			botonApretado = false;
		}
	}
}
