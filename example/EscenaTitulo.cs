/*
 * Builds the title scene object by object in world units, then registers the builders that
 * Resources.Load and Instantiate use to make each popup. The helpers at the bottom make every
 * piece. objeto places and parents a GameObject, and boton adds a 1 by 1 collider and the press
 * clip. popup and bloque assemble popup roots and store offers. Creation order matters:
 * GameObject.Find returns the first match and Physics2D.Raycast picks the newest collider under a
 * point. Scripts are woken only after every object exists, and the server URL is set after that.
 */
using UnityEngine;

/// <summary>
/// The host's part: builds the title scene as Unity would load it and registers the prefabs it
/// loads from Resources, wakes it and points the game at its server. No game logic here.
/// </summary>
public static class EscenaTitulo
{
	public static void construir( string urlServidor )
	{
		// Clears objects, coroutines and held input, so a repeated call starts from an empty
		// world; prefab builders of the same name are simply overwritten further down.
		Mundo.nuevaEscena();
		GameObject camara = objeto( "Main Camera" , 0 , 0 );
		// Camera.main finds the camera by this tag, so without it every touch and every status
		// line fails.
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>();
		camara.AddComponent<ControladorCamara>();

		GameObject gameManager = objeto( "GameManager" , 0 , 0 );
		gameManager.AddComponent<GameManager>();
		gameManager.AddComponent<GameAds>();
		gameManager.AddComponent<RecuperarDatos>();

		GameObject musica = objeto( "musica" , 0 , 0 );
		musica.AddComponent<AudioSource>();
		musica.AddComponent<ReproducirMusica>().musicaPresentacion = sonido( "musicaPresentacion" );

		// Starts inactive, so its text stays out of the status output and GameObject.Find cannot
		// reach it until ControladorLogin, which gets it below, turns it on.
		GameObject textoEstado = objeto( "textoEstado" , 0 , 3 );
		textoEstado.AddComponent<GUIText>().fontSize = 20;
		textoEstado.SetActive( false );

		GameObject botonJugar = boton( "BotonJugar" , 0 , -1 );
		// Alpha 0 makes the play button invisible; besides the press clip it gets a second 0.3 s
		// clip named botonJugar.
		botonJugar.AddComponent<SpriteRenderer>().color.a = 0;
		botonJugar.animation.agregarClip( "botonJugar" , 0.3f );
		boton( "BotonMasJuegos" , -4 , -3 );

		// The parent has no collider; the tappable part is its child at the same spot, reached as
		// BotonLogin/boton.
		GameObject botonLogin = objeto( "BotonLogin" , 4 , -3 );
		GameObject login = boton( "boton" , 4 , -3 , botonLogin );
		login.AddComponent<SpriteRenderer>();
		ControladorLogin controladorLogin = login.AddComponent<ControladorLogin>();
		controladorLogin.spriteLogin = new Sprite { name = "spriteLogin" };
		controladorLogin.spriteLogout = new Sprite { name = "spriteLogout" };
		controladorLogin.textoEstado = textoEstado;

		GameObject presentacion = objeto( "Presentacion" , 0 , 0 );
		// When this 0.5 s clip ends, its event sends pedirLogueo to every component here, and
		// SendMessage throws if none of them has that method.
		presentacion.AddComponent<Animation>().agregarClip( "presentacion" , 0.5f , "pedirLogueo" );
		ControladorPresentacion controladorPresentacion = presentacion.AddComponent<ControladorPresentacion>();
		controladorPresentacion.sonidoGenerico = sonido( "sonidoBoton" );
		controladorPresentacion.musica = musica;
		controladorPresentacion.botonLogin = botonLogin;

		GameObject header = objeto( "Header" , 0 , 4 );
		header.AddComponent<HeaderPrincipal>();
		header.AddComponent<ControladorSettings>();
		boton( "BotonSettings" , 7 , 4 , header );

		// The game screen sits at x 10, where ControladorJuego.volverCategorias moves the camera;
		// its cartelAccion child starts hidden until switchCartelAccion toggles it.
		GameObject juego = objeto( "Juego" , 10 , 0 );
		GameObject cartelAccion = objeto( "cartelAccion" , 10 , -4 , juego );
		cartelAccion.SetActive( false );
		juego.AddComponent<ControladorJuego>().cartelAccion = cartelAccion;

		objeto( "BannerStore" , 10 , 4 ).AddComponent<Animation>().agregarClip( "moverBannerStore" , 0.3f );

		// Each builder runs again on every Instantiate, so each open makes fresh objects. When the
		// 0.3 s clip ends, this black background sends itself destruir.
		Resources.registrar( "fondoNegro" , () =>
		{
			GameObject o = objeto( "fondoNegro" , 0 , 0 );
			o.AddComponent<SpriteRenderer>().sprite = new Sprite();
			o.AddComponent<Animation>().agregarClip( "fondoNegro" , 0.3f , "destruir" );
			o.AddComponent<FondoNegro>();
			return o;
		} );
		// The settings popup's own script is not part of this code: a blank placeholder.
		Resources.registrar( "Pausa" , () =>
		{
			GameObject o = objeto( "Pausa" , 0 , 0 );
			o.tag = "PopupSettings";
			return o;
		} );
		Resources.registrar( "Store" , () =>
		{
			GameObject o = popup( "abrirStore" );
			objeto( "saldoDisponible" , 0 , 3 , o ).AddComponent<TextMesh>();
			objeto( "mensaje" , 0 , 2 , o ).AddComponent<TextMesh>();
			// Three offers at x -4, 0 and 4 cost 50, 30 and 40 coins for 3, 2 and 1 helps; the
			// second is named 50, giving Bloque50 and canjear50, while its tipo is 50/50.
			bloque( o , "Pistas" , "Pistas" , -4 , 50 , 3 );
			bloque( o , "50" , "50/50" , 0 , 30 , 2 );
			bloque( o , "Comodin" , "Comodin" , 4 , 40 , 1 );
			boton( "cerrarStore" , 6 , 2 , o ).tag = "CerrarStore";
			ControladorStore store = o.AddComponent<ControladorStore>();
			store.sonidoMonedas = sonido( "sonidoMonedas" );
			store.sonidoError = sonido( "sonidoError" );
			return o;
		} );
		Resources.registrar( "PopupSalir" , () =>
		{
			GameObject o = popup( "popupSalir" );
			boton( "botonContinuar" , -2 , 3 , o );
			boton( "botonSalir" , 2 , 3 , o );
			o.AddComponent<ControladorPopupSalir>();
			return o;
		} );
		Resources.registrar( "PopupError" , () =>
		{
			GameObject o = popup( "popupError" );
			boton( "cerrarError" , 0 , 3 , o ).tag = "CerrarError";
			o.AddComponent<ErrorHandler>().sonidoGenerico = sonido( "sonidoBoton" );
			return o;
		} );

		// Runs Awake on every active script here, then OnEnable; prefab contents are woken only
		// when instantiated.
		Mundo.despertar();
		// Set after waking, so Awake and OnEnable run without it; Start runs at the first frame
		// the caller advances, and sees it.
		GameManager.urlWebServer = urlServidor;
	}

	/// <summary>
	/// A popup's root with its opening clip.
	/// </summary>
	static GameObject popup( string clip )
	{
		GameObject o = objeto( "popup" , 0 , 0 );
		o.AddComponent<Animation>().agregarClip( clip , 0.3f );
		return o;
	}

	/// <summary>
	/// A store block of its tipo, price and amount, holding its button "canjear" + nombre.
	/// </summary>
	static void bloque( GameObject store , string nombre , string tipo , float x , int precio , int cantidad )
	{
		// The block and its canjear button share the point (x, 1) inside the store popup.
		GameObject o = objeto( "Bloque" + nombre , x , 1 , store );
		o.tag = "BloqueStore";
		BloqueStore bloqueStore = o.AddComponent<BloqueStore>();
		bloqueStore.tipo = tipo;
		bloqueStore.precio = precio;
		bloqueStore.cantidad = cantidad;
		boton( "canjear" + nombre , x , 1 , o ).tag = "BotonCanjear";
	}

	static GameObject objeto( string nombre , float x , float y , GameObject padre = null )
	{
		// Creating the object also appends it to Mundo's object list, whose order decides Find and
		// Raycast results.
		GameObject o = new GameObject( nombre );
		o.transform.position = new Vector3( x , y );
		o.transform.parent = padre == null ? null : padre.transform;
		return o;
	}

	/// <summary>
	/// A tappable object with its press clip "boton".
	/// </summary>
	static GameObject boton( string nombre , float x , float y , GameObject padre = null )
	{
		GameObject o = objeto( nombre , x , y , padre );
		// Default box of 1 by 1 around the position: a touch within half a unit on each axis hits
		// it.
		o.AddComponent<Collider2D>();
		o.AddComponent<Animation>().agregarClip( "boton" , 0.2f );
		return o;
	}

	static AudioClip sonido( string nombre )
	{
		// A clip carries only its name, which is what AudioSource prints when it plays.
		return new AudioClip { name = nombre };
	}
}
