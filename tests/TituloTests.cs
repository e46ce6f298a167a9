/*
 * Checks title startup, the ads fetch, Play Games sign-in and the camera buttons by running orders
 * and reading console output, GameManager fields, PlayerPrefs and scene objects. Setting
 * PlayGamesPlatform.rechazar before escena() makes sign-in fail. The Prueba constructor clears
 * that flag for every other test.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TituloTests : Prueba
{
	static string spriteLogin() => GameObject.Find( "BotonLogin" ).transform.FindChild( "boton" ).GetComponent<SpriteRenderer>().sprite.name;

	static string textoEstado() => GameObject.Find( "textoEstado" ).guiText.text;

	[Fact]
	public void pantalla_de_titulo()
	{
		escena();
		string s = salida( () => ejecutar( "esperar 1" ) );
		Assert.Contains( "red iniciada" , s );
		Assert.Contains( "banner mostrado" , s );
		Assert.Equal( File.ReadAllText( SERVIDOR.Substring( 7 ) + "getAds.php" ) , RecuperarDatos.instancia.ads );
		Assert.True( GameManager.logueado );
	}

	[Fact]
	public void servidor_inalcanzable_no_guarda_nada()
	{
		// Port 1 on loopback refuses the fetch, so ads stays null, yet sign-in still succeeds.
		escena( "http://127.0.0.1:1/" );
		ejecutar( "esperar 1" );
		Assert.Null( RecuperarDatos.instancia.ads );
		Assert.True( GameManager.logueado );
	}

	[Theory]
	[InlineData( 10 , "tocar BotonJugar" )]
	[InlineData( 10 , "tecla Space" , "tecla Space" )]
	[InlineData( -10 , "tocar BotonMasJuegos" )]
	public void botones_mueven_la_camara( int x , params string[] ordenes )
	{
		escena();
		// Exactly one output line may be the button sound, so even two Space presses play it once.
		Assert.Single( salida( () => ejecutar( ordenes ) ).Split( '\n' ) , l => l == "sonido: sonidoBoton" );
		// Right after the orders the camera is still at 0, and it reaches x only after the wait.
		Assert.Equal( 0 , Camera.main.transform.position.x );
		ejecutar( "esperar 0.5" );
		Assert.Equal( x , Camera.main.transform.position.x );
		Assert.Equal( x , ControladorCamara.POSICION_ACTUAL );
	}

	[Fact]
	public void iniciar_y_cerrar_sesion()
	{
		escena();
		ejecutar( "esperar 0.6" );
		Assert.Equal( "Perfecto!" , textoEstado() );
		Assert.Equal( 1 , PlayerPrefs.GetInt( "aceptaLogueo" ) );
		Assert.Equal( "spriteLogout" , spriteLogin() );
		// Two more seconds clear the status text.
		ejecutar( "esperar 2" );
		Assert.Equal( string.Empty , textoEstado() );

		ejecutar( "tocar BotonLogin/boton" , "tocar BotonLogin/boton" , "esperar 1" );
		Assert.False( GameManager.logueado );
		Assert.Equal( 0 , PlayerPrefs.GetInt( "aceptaLogueo" ) );
		Assert.Equal( "spriteLogin" , spriteLogin() );
	}

	[Fact]
	public void inicio_rechazado()
	{
		GooglePlayGames.PlayGamesPlatform.rechazar = true;
		escena();
		ejecutar( "esperar 1" );
		Assert.False( GameManager.logueado );
		Assert.Equal( string.Empty , textoEstado() );
		Assert.Equal( 0 , PlayerPrefs.GetInt( "aceptaLogueo" ) );
		Assert.Equal( "spriteLogin" , spriteLogin() );
	}

	[Fact]
	public void vuelta_al_titulo()
	{
		escena();
		ejecutar( "esperar 1" );
		GameObject header = GameObject.Find( "Header" );
		GameObject presentacion = GameObject.Find( "Presentacion" );
		header.SetActive( false );
		presentacion.SetActive( false );
		GameManager.start = true;
		GameManager.videoHabilitado = false;
		// Reactivating Presentacion with start set plays its music, reactivates Header and sets
		// videoHabilitado again.
		Assert.Contains( "sonido: musicaPresentacion" , salida( () => presentacion.SetActive( true ) ) );
		Assert.True( header.activeSelf );
		Assert.True( GameManager.videoHabilitado );
	}
}
