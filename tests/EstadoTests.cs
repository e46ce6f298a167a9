/*
 * Checks the ad calls and the saved game state against the output salida captures and the values
 * PlayerPrefs stores, waking scripts with Mundo.despertar.
 */
using UnityEngine;
using Xunit;

public class EstadoTests : Prueba
{
	[Fact]
	public void anuncios()
	{
		new GameObject( "GameManager" ).AddComponent<GameAds>();
		Mundo.despertar();
		string inicio = salida( () => Mundo.avanzarCuadro( 0.1f ) );
		Assert.Contains( "red iniciada" , inicio );
		Assert.Contains( "banner mostrado (bottom)" , inicio );
		Assert.Contains( "banner oculto" , salida( GameAds.ocultarBanner ) );
		Assert.Contains( "intersticial" , salida( GameAds.mostrarIntersticial ) );
		// No video is available before cargarVideo, so showing one prints nothing; after one is
		// shown, the test still expects a video to be available.
		Assert.False( GameAds.videoDisponible() );
		Assert.Empty( salida( GameAds.mostrarVideo ) );
		GameAds.cargarVideo();
		Assert.True( GameAds.videoDisponible() );
		Assert.Contains( "video" , salida( GameAds.mostrarVideo ) );
		Assert.True( GameAds.videoDisponible() );
	}

	[Fact]
	public void estado_del_juego()
	{
		PlayerPrefs.SetInt( "puntaje" , 2000000 );
		PlayerPrefs.SetInt( "monedas" , 75 );
		new GameObject( "GameManager" ).AddComponent<GameManager>();
		GUIText texto = new GameObject( "texto" ).AddComponent<GUIText>();
		texto.fontSize = 20;
		Mundo.despertar();
		// The saved 2000000 is expected back capped at 1000000, while 75 coins load unchanged.
		Assert.Equal( 1000000 , GameManager.puntaje );
		Assert.Equal( 75 , GameManager.monedas );

		GameManager.puntaje = -5;
		GameManager.monedas = 30;
		GameManager.guardarPuntaje();
		// A negative score is expected to be saved as 0.
		Assert.Equal( 0 , PlayerPrefs.GetInt( "puntaje" ) );
		Assert.Equal( 30 , PlayerPrefs.GetInt( "monedas" ) );

		GameManager.checkFontSize();
		// checkFontSize is expected to turn font size 20 into 32.
		Assert.Equal( 32 , texto.fontSize );
	}
}
