/*
 * Drives a Google Play Games sign-in toggle sprite. A tap on this object plays its press
 * animation, then signs out if GameManager.logueado is set, or starts authentication if not. The
 * PlayerPrefs key "aceptaLogueo" stores 1 when the player accepted sign-in and 0 after declining
 * or signing out; determinarAccion reads it to decide whether to prompt sign-in automatically.
 * determinarEstado matches the sprite to GameManager.logueado and runs after each change to it.
 */
using UnityEngine;
using System.Collections;

public class ControladorLogin : MonoBehaviour {

	public Sprite spriteLogin;
	public Sprite spriteLogout;
	
	public GameObject moduloPresentacion;
	public GameObject textoEstado;
	
	
	
	/// <summary>
	/// Blocks taps from starting a new sign-in or sign-out while one is running; false until Start
	/// finishes.
	/// </summary>
	private bool 		clickAutorizado;
	private GameObject 	botonJugar;
	private GameObject 	fondoNegro;
	private GameObject	botonMasJuegos;
	
	void Awake () 
	{
		// Looked up by name in Awake, so the button must exist and be active in the scene at that
		// point.
		botonJugar = GameObject.Find( "BotonJugar" );
		botonMasJuegos = GameObject.Find( "BotonMasJuegos" );
	}
	
	// Use this for initialization
	void Start () 
	{
		// Defaults to 1 only on first run; a stored 0 from an earlier sign-out or failure is kept.
		if( !PlayerPrefs.HasKey("aceptaLogueo") )
		{
			PlayerPrefs.SetInt("aceptaLogueo", 1);
		}
		determinarEstado();
		clickAutorizado = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( Input.touchCount == 1 ) 
		{
	        Touch touch = Input.GetTouch(0);
	        RaycastHit2D hit = Physics2D.Raycast( Camera.main.ScreenToWorldPoint( touch.position ), Vector2.zero );
    	    // Counts only the start of a single-finger touch whose ray hits this object's own
    	    // collider.
    	    if( hit.collider && touch.phase == TouchPhase.Began && clickAutorizado && ( hit.collider.gameObject == gameObject )  )
			{
				StartCoroutine(cambiarEstadoLogin());
			}
		}
	}
	
	public void determinarEstado()
	{
		if( GameManager.logueado )
		{
			GetComponent<SpriteRenderer>().sprite = spriteLogout;
		}else
		{
			GetComponent<SpriteRenderer>().sprite = spriteLogin;
		}
	}
	
	IEnumerator cambiarEstadoLogin()
	{
		clickAutorizado = false;
		animation.Play("boton");
		// Sign-out or sign-in begins only after the press animation has finished.
		yield return new WaitForSeconds(animation["boton"].length);
		if( GameManager.logueado )
		{			
			( (GooglePlayGames.PlayGamesPlatform)Social.Active ).SignOut();
			GameManager.logueado = false;
			// Storing 0 stops determinarAccion from opening sign-in automatically on later
			// launches.
			PlayerPrefs.SetInt("aceptaLogueo", 0);
			determinarEstado();
		}else
		{
			mostrarLogueo();
		}
		clickAutorizado = true;
	}
	
	public void determinarAccion()
	{
		// Prompts sign-in only when the player is not signed in and has not declined; the play
		// button animation plays in both branches.
		if( !GameManager.logueado && PlayerPrefs.GetInt("aceptaLogueo") == 1 )
		{
			mostrarLogueo();
			botonJugar.animation.Play("botonJugar");
		}else
		{
			botonJugar.animation.Play("botonJugar");
		}
	}
	
	public void mostrarLogueo()
	{
		if( !GameManager.logueado )
		{
			// Registers Play Games as Social.Active before authenticating.
			GooglePlayGames.PlayGamesPlatform.Activate();
			textoEstado.SetActive(true);
			textoEstado.guiText.text = "Por favor espere...";
			// On success, stores 1 and sets logueado; on failure, clears the text and stores 0 so
			// the automatic prompt is not repeated. Either way the text clears after
			// GameManager.DURACION_CARTEL seconds.
			Social.localUser.Authenticate( (bool success) => {
			    if (success) 
			    {
					textoEstado.guiText.text = "Perfecto!";
					PlayerPrefs.SetInt("aceptaLogueo", 1);
					GameManager.logueado = true;
					Invoke("resetearTexto", GameManager.DURACION_CARTEL);
			    }else
				{
					textoEstado.guiText.text = string.Empty;
					PlayerPrefs.SetInt("aceptaLogueo", 0);
					GameManager.logueado = false;
					Invoke("resetearTexto", GameManager.DURACION_CARTEL);
				}
			    
				determinarEstado();
				// Alpha 0 means the play button has not appeared yet, so its entry animation is
				// started here.
				if( botonJugar.GetComponent<SpriteRenderer>().color.a == 0 )
				{
					botonJugar.animation.Play("botonJugar");
				}
			});
		}
	}
	
	void resetearTexto()
	{
		textoEstado.guiText.text = string.Empty;
	}
}
