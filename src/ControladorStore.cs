/*
 * Runs the in-game store popup, where coins buy help items. Awake hides the message text and the
 * settings button; Start shows the balance and marks each "BloqueStore" block as affordable or
 * not. A tapped button goes through boton, which stores it in botonCanjear, plays its press
 * animation and then starts canjear or cerrarStore by name. canjear reads price, amount and type
 * from the BloqueStore on the button's parent. Closing reverses the open animations, restores the
 * settings button and the global click and popup flags, asks "BloqueAyuda" blocks to recheck, and
 * destroys the store.
 */
using UnityEngine;
using System.Collections;

public class ControladorStore : MonoBehaviour {

	public AudioClip	sonidoMonedas;
	public AudioClip	sonidoError;
	
	private bool 		botonApretado;
	/// <summary>
	/// Stays true once set; the store is destroyed when the close finishes.
	/// </summary>
	private bool 		cerrando;
	/// <summary>
	/// Holds whichever button was pressed last; canjear expects it to sit under a BloqueStore.
	/// </summary>
	private GameObject	botonCanjear;
	
	private GameObject 	saldoDisponible;
	private GameObject	mensaje;
	
	private GameObject 	botonSettings;
	
	
	private string		textoMensaje;
	
	void Awake()
	{
		saldoDisponible = transform.FindChild("saldoDisponible").gameObject;
		mensaje = transform.FindChild("mensaje").gameObject;
		mensaje.SetActive(false);
		botonSettings = GameObject.Find("BotonSettings");
		botonSettings.SetActive(false);
	}
	
	void Start () {
		botonApretado = false;
		setearSaldo();
		determinarHabilitado();
	}
	
	void Update () 
	{
		// Escape is the Android back key; GetKey fires every frame it is held, and cerrarStore runs
		// only the first time.
		if( Input.GetKey(KeyCode.Escape) )
		{
			StartCoroutine( cerrarStore() );
		}
		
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
						case "BotonCanjear" :
							StartCoroutine( boton ( obj , "canjear" ) );
							break;
						case "CerrarStore" :
							StartCoroutine( boton( obj , "cerrarStore" ) );
							break;
					}
				}
			}
		}
	}
	
	IEnumerator boton( GameObject o , string funcion )
	{
		botonCanjear = o;
		botonApretado = true;
		if( o.GetComponent<Animation>() )
		{
			// Scaled so the press takes its real-time length; at timeScale 2 the clip runs at
			// speed 0.5 and the wait is 2×length scaled seconds.
			o.animation["boton"].speed = 1 / Time.timeScale;
			o.animation.Play("boton");
			yield return new WaitForSeconds( o.animation["boton"].length * Time.timeScale);
		}
		if( funcion != null )
		{
			StartCoroutine( funcion );
		}
		botonApretado = false;
	}
	
	IEnumerator canjear()
	{
		int precio = botonCanjear.transform.parent.GetComponent<BloqueStore>().precio;
		int cantidad = botonCanjear.transform.parent.GetComponent<BloqueStore>().cantidad;
		string tipo = botonCanjear.transform.parent.GetComponent<BloqueStore>().tipo;
		// habilitado comes from the last determinarHabilitado pass, so a purchase goes through
		// only if coins covered the price at that check.
		if( botonCanjear.transform.parent.GetComponent<BloqueStore>().habilitado )
		{
			switch( tipo )
			{
				case "Pistas" :
					GameManager.ayudaPista+=cantidad;
					break;
				case "50/50" :
					GameManager.ayuda50+=cantidad;
					break;
				case "Comodin" :
					GameManager.ayudaComodin+=cantidad;
					break;
			}
			ReproducirSonido.sonido( sonidoMonedas , transform.position );
			StartCoroutine( mostrarMensaje( "Canje realizado!" ) );
			// For example, 120 coins with price 50 leave 70. Nothing is written to PlayerPrefs
			// here; GameManager.guardarPuntaje and guardarAyudas do that.
			GameManager.monedas -= precio;
			setearSaldo();
			modificarNumerosBloques();
		}else
		{
			ReproducirSonido.sonido( sonidoError , transform.position );
			StartCoroutine( mostrarMensaje( "No tienes suficientes monedas" ) );
		}
		botonApretado = false;
		// Rechecks every block against the new balance so items that are now too costly become
		// disabled.
		determinarHabilitado();
		yield return null;
	}
	
	IEnumerator cerrarStore()
	{
		if( cerrando )
		{
			yield break;
		}
		cerrando = true;
		// Speed -1 from normalizedTime 1 plays the opening animation in reverse, from its end back
		// to its start.
		animation["abrirStore"].speed = -1;
		animation["abrirStore"].normalizedTime = 1;
		animation.Play("abrirStore");
		yield return new WaitForSeconds( animation["abrirStore"].length );
		GameObject.Find("Juego").SendMessage("switchCartelAccion");
		GameObject banner = GameObject.Find("BannerStore");
		banner.animation["moverBannerStore"].speed = -1;
		banner.animation["moverBannerStore"].normalizedTime = 1;
		banner.animation.Play("moverBannerStore");
		// Frees input for the rest of the game only after the close animation has finished.
		GameManager.popup = false;
		GameManager.clickHabilitado = true;
		botonSettings.SetActive(true);
		GameObject[] bloquesAyuda = GameObject.FindGameObjectsWithTag("BloqueAyuda");
		if( bloquesAyuda.Length > 0 )
		{
			foreach( GameObject bloque in bloquesAyuda )
			{
				bloque.SendMessage("checkearHabilitado");
			}
		}
		Destroy( gameObject );
	}
	
	private void setearSaldo()
	{
		saldoDisponible.GetComponent<TextMesh>().text = "Disponible : " + GameManager.monedas;
	}
	
	private void determinarHabilitado()
	{
		// A block is enabled exactly when monedas ≥ precio; with 30 coins, a price of 30 is
		// enabled and 31 is not.
		GameObject[] bloquesStore = GameObject.FindGameObjectsWithTag("BloqueStore");
		if( bloquesStore.Length > 0 )
		{
			foreach( GameObject bloque in bloquesStore )
			{
				int costo = bloque.GetComponent<BloqueStore>().precio;
				if( GameManager.monedas >= costo )
				{
					bloque.GetComponent<BloqueStore>().habilitado = true;
				}else
				{
					bloque.GetComponent<BloqueStore>().habilitado = false;
				}
			}
		}
	}
	
	private void modificarNumerosBloques()
	{
		GameObject[] bloquesAyuda = GameObject.FindGameObjectsWithTag("BloqueAyuda");
		if( bloquesAyuda.Length > 0 )
		{
			foreach( GameObject bloque in bloquesAyuda )
			{
				bloque.SendMessage("actualizarNumero");
			}
		}
	}
	
	/// <summary>
	/// Shows the text for DURACION_CARTEL (2) seconds, then hides it; an earlier call that is still
	/// running can clear a newer message early.
	/// </summary>
	IEnumerator mostrarMensaje( string texto )
	{
		TextMesh tm = mensaje.GetComponent<TextMesh>();
		mensaje.SetActive(true);
		tm.text = texto;
		yield return new WaitForSeconds(GameManager.DURACION_CARTEL);
		tm.text = string.Empty;
		mensaje.SetActive(false);
	}
		
	/// <summary>
	/// Static, so it can write the three help counters to PlayerPrefs without a store instance.
	/// </summary>
	public static void guardarAyudas()
	{
		PlayerPrefs.SetInt("ayuda_comodin", GameManager.ayudaComodin );
		PlayerPrefs.SetInt("ayuda_pista", GameManager.ayudaPista );
		PlayerPrefs.SetInt("ayuda_50", GameManager.ayuda50 );
	}
}
