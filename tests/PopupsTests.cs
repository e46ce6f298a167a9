/*
 * Checks the title scene's popups (settings, store, exit and error) and the black backdrop by
 * running text orders through Program.ejecutar. After the orders, each test reads static
 * GameManager fields, PlayerPrefs, the camera position and objects found by name or tag. Each test
 * calls escena() after the Prueba constructor has reset the scene, PlayerPrefs and static state,
 * so asserted values depend only on what the test sets. The esperar orders let popup and camera
 * movement finish before the asserts.
 */
using UnityEngine;
using Xunit;

public class PopupsTests : Prueba
{
	/// <summary>
	/// GameObject.Find returns null for a missing or inactive object, so this throws instead of
	/// returning an empty text.
	/// </summary>
	static string texto( string nombre ) => GameObject.Find( nombre ).GetComponent<TextMesh>().text;

	[Fact]
	public void ajustes_abre_una_sola_pausa()
	{
		escena();
		ejecutar( "tocar BotonSettings" , "esperar 0.3" );
		Assert.Single( GameObject.FindGameObjectsWithTag( "PopupSettings" ) );
		Assert.True( GameManager.popup );
		// A second settings touch and then BotonJugar while the popup is open must neither add a
		// popup nor move the camera off x = 0.
		ejecutar( "tocar BotonSettings" , "tocar BotonJugar" , "esperar 1" );
		Assert.Single( GameObject.FindGameObjectsWithTag( "PopupSettings" ) );
		Assert.Equal( 0 , Camera.main.transform.position.x );
	}

	[Fact]
	public void canjes_de_la_tienda()
	{
		// Stored before escena() so the scene starts with 120 coins, which the balance text shows.
		PlayerPrefs.SetInt( "monedas" , 120 );
		escena();
		ejecutar( "abrir Store" );
		Assert.Equal( "Disponible : 120" , texto( "saldoDisponible" ) );
		// Opening the store hides BotonSettings, so Find no longer sees it.
		Assert.Null( GameObject.Find( "BotonSettings" ) );

		// The pistas exchange costs 50: 120 becomes 70 and ayudaPista goes from 0 to 3.
		Assert.Contains( "sonido: sonidoMonedas" , salida( () => ejecutar( "tocar canjearPistas" , "esperar 0.3" ) ) );
		Assert.Equal( 70 , GameManager.monedas );
		Assert.Equal( 3 , GameManager.ayudaPista );
		Assert.Equal( "Canje realizado!" , texto( "mensaje" ) );
		Assert.Equal( "Disponible : 70" , texto( "saldoDisponible" ) );
		// The other two exchanges together use the remaining 70, leaving ayuda50 at 2,
		// ayudaComodin at 1 and no coins.
		ejecutar( "tocar canjear50" , "esperar 0.3" , "tocar canjearComodin" , "esperar 0.3" );
		Assert.Equal( new[] { 2 , 1 , 0 } , new[] { GameManager.ayuda50 , GameManager.ayudaComodin , GameManager.monedas } );

		// With 0 coins the exchange fails with the error sound and leaves the counters unchanged.
		Assert.Contains( "sonido: sonidoError" , salida( () => ejecutar( "tocar canjearPistas" , "esperar 0.3" ) ) );
		Assert.Equal( "No tienes suficientes monedas" , texto( "mensaje" ) );
		Assert.Equal( 3 , GameManager.ayudaPista );
		Assert.Equal( 0 , GameManager.monedas );

		// Writes the in-memory counters to PlayerPrefs under the three keys read back below.
		ControladorStore.guardarAyudas();
		Assert.Equal( new[] { 3 , 2 , 1 } , new[] { PlayerPrefs.GetInt( "ayuda_pista" ) , PlayerPrefs.GetInt( "ayuda_50" ) , PlayerPrefs.GetInt( "ayuda_comodin" ) } );
	}

	[Theory]
	[InlineData( "tocar cerrarStore" )]
	[InlineData( "tecla Escape" )]
	[InlineData( "tecla Escape" , "tecla Escape" )]
	public void cerrar_la_tienda( params string[] ordenes )
	{
		escena();
		ejecutar( "abrir Store" );
		// Forced on so the asserts show that each way of closing restores popup and
		// clickHabilitado.
		GameManager.popup = true;
		GameManager.clickHabilitado = false;
		ejecutar( ordenes );
		Mundo.avanzarCuadro( 0.5f );
		ejecutar( "esperar 0.6" );
		Assert.NotNull( GameObject.Find( "BotonSettings" ) );
		Assert.False( GameManager.popup );
		Assert.True( GameManager.clickHabilitado );
		Assert.NotNull( GameObject.Find( "cartelAccion" ) );
		Assert.Null( GameObject.Find( "Store(Clone)" ) );
	}

	[Fact]
	public void continuar_o_salir()
	{
		PlayerPrefs.SetInt( "puntaje" , 500 );
		escena();
		// Memory holds 900 while PlayerPrefs holds 500, so the two buttons can be told apart by
		// which score survives.
		GameManager.puntaje = 900;
		ControladorBonus.contador = 3;
		ejecutar( "abrir PopupSalir" );
		Assert.False( GameManager.clickHabilitado );
		ejecutar( "tocar botonContinuar" , "esperar 1" );
		Assert.True( GameManager.clickHabilitado );
		Assert.Null( GameObject.Find( "PopupSalir(Clone)" ) );
		Assert.Equal( new[] { 900 , 3 , 0 } , new[] { GameManager.puntaje , ControladorBonus.contador , ControladorCamara.POSICION_ACTUAL } );

		GameManager.jugando = true;
		ejecutar( "abrir PopupSalir" , "tocar botonSalir" , "esperar 1" );
		Assert.True( GameManager.clickHabilitado );
		Assert.Null( GameObject.Find( "PopupSalir(Clone)" ) );
		// Leaving while jugando is set reloads the stored 500, clears the counter and puts the
		// camera at 10.
		Assert.Equal( new[] { 500 , 0 , 10 } , new[] { GameManager.puntaje , ControladorBonus.contador , ControladorCamara.POSICION_ACTUAL } );
		Assert.False( GameManager.jugando );
	}

	[Fact]
	public void cerrar_error_vuelve_la_camara_a_cero()
	{
		escena();
		ejecutar( "tocar BotonJugar" , "esperar 0.5" , "abrir PopupError" , "tocar cerrarError" , "esperar 1" );
		Assert.Equal( 0 , Camera.main.transform.position.x );
		Assert.Null( GameObject.Find( "PopupError(Clone)" ) );
	}

	[Fact]
	public void fondo_negro_cubre_la_pantalla_hasta_su_cierre()
	{
		escena();
		ejecutar( "tocar BotonJugar" , "esperar 0.5" , "abrir PopupSalir" , "esperar 1" );
		Transform fondo = GameObject.Find( "fondoNegro(Clone)" ).transform;
		// BotonJugar moved the camera to x = 10, and the backdrop is placed at that x.
		Assert.Equal( 10 , fondo.position.x );
		Assert.Equal( 17.78f , fondo.localScale.x , 2 );
		Assert.Equal( 10 , fondo.localScale.y , 4 );
		ejecutar( "tocar botonContinuar" , "esperar 1" );
		Assert.Null( GameObject.Find( "fondoNegro(Clone)" ) );
	}
}
