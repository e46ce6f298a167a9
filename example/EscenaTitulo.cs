using UnityEngine;

/// <summary>
/// The host's part: builds the title scene as Unity would load it, wakes it and points the game at
/// its server. No game logic here.
/// </summary>
public static class EscenaTitulo
{
	public static void construir( string urlServidor )
	{
		Mundo.nuevaEscena();
		GameObject camara = objeto( "Main Camera" , 0 , 0 );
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

		GameObject textoEstado = objeto( "textoEstado" , 0 , 3 );
		textoEstado.AddComponent<GUIText>().fontSize = 20;
		textoEstado.SetActive( false );

		GameObject botonJugar = boton( "BotonJugar" , 0 , -1 );
		botonJugar.AddComponent<SpriteRenderer>().color.a = 0;
		botonJugar.animation.agregarClip( "botonJugar" , 0.3f );
		boton( "BotonMasJuegos" , -4 , -3 );

		GameObject botonLogin = objeto( "BotonLogin" , 4 , -3 );
		GameObject login = boton( "boton" , 4 , -3 , botonLogin );
		login.AddComponent<SpriteRenderer>();
		ControladorLogin controladorLogin = login.AddComponent<ControladorLogin>();
		controladorLogin.spriteLogin = new Sprite { name = "spriteLogin" };
		controladorLogin.spriteLogout = new Sprite { name = "spriteLogout" };
		controladorLogin.textoEstado = textoEstado;

		GameObject presentacion = objeto( "Presentacion" , 0 , 0 );
		presentacion.AddComponent<Animation>().agregarClip( "presentacion" , 0.5f , "pedirLogueo" );
		ControladorPresentacion controladorPresentacion = presentacion.AddComponent<ControladorPresentacion>();
		controladorPresentacion.sonidoGenerico = sonido( "sonidoBoton" );
		controladorPresentacion.musica = musica;
		controladorPresentacion.botonLogin = botonLogin;

		GameObject header = objeto( "Header" , 0 , 4 );
		header.AddComponent<HeaderPrincipal>();
		header.AddComponent<ControladorSettings>();
		boton( "BotonSettings" , 7 , 4 , header );

		GameObject juego = objeto( "Juego" , 10 , 0 );
		GameObject cartelAccion = objeto( "cartelAccion" , 10 , -4 , juego );
		cartelAccion.SetActive( false );
		juego.AddComponent<ControladorJuego>().cartelAccion = cartelAccion;

		objeto( "BannerStore" , 10 , 4 ).AddComponent<Animation>().agregarClip( "moverBannerStore" , 0.3f );

		Mundo.despertar();
		GameManager.urlWebServer = urlServidor;
	}

	static GameObject objeto( string nombre , float x , float y , GameObject padre = null )
	{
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
		o.AddComponent<Collider2D>();
		o.AddComponent<Animation>().agregarClip( "boton" , 0.2f );
		return o;
	}

	static AudioClip sonido( string nombre )
	{
		return new AudioClip { name = nombre };
	}
}
