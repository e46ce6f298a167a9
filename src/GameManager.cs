/*
 * Holds game-wide state as static fields that the other controllers read and write: settings,
 * score and coins, current question and category, help-item counts, sign-in status and input/popup
 * flags. Awake resets per-session values and loads score and coins from PlayerPrefs, clamping
 * score to 0..1000000. guardarPuntaje writes both back with the same clamp. Because the fields are
 * static, they are shared by every object and outlive this component.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	public static int		vibracion;
	public static int		musica;
	public static int		sonidos;
	
	public static int 		puntaje;
	public static int 		monedas;
	
	public static int		numeroPregunta;
	public static int		tiempoRespuesta;
	
	public static bool		start = false;
	public static bool 		jugando		=	false;
	
	public static int		respuestasCorrectas;
	
	public static int		ayudaPista;
	public static int		ayuda50;
	public static int		ayudaComodin;
	
	public static int		indiceCategoria;
	
	public static string	categoriaActual;
	public static string	nombreCategoriaActual;
	
	public static string	preguntaActual;
	public static string	respuestaCorrecta;
	/// <summary>
	/// Four answer slots, allocated once and reused for each question.
	/// </summary>
	public static string[] 	opciones = new string[4];
	public static string	pista;
	
	public static string	urlWebServer;
	
	public static string	puntajePregunta;
	
	public static string	imagenPregunta;
	
	public static string	urlAndroidStore;
	
	public static string	nombreJuego;
	
	public static string	urlFacebook;
	
	/// <summary>
	/// Kept in step with the Play Games sign-in result; reset to false on each Awake.
	/// </summary>
	public static bool		logueado;
	
	/// <summary>
	/// Popups clear this flag while open to block clicks elsewhere and set it again when they
	/// close.
	/// </summary>
	public static bool		clickHabilitado;
	
	/// <summary>
	/// Set while a popup is open; the title screen and settings button ignore taps while it is
	/// true.
	/// </summary>
	public static bool		popup;
	
	public static bool		videoHabilitado;
	
	/// <summary>
	/// Seconds a status message stays on screen.
	/// </summary>
	public const int		DURACION_CARTEL 					= 2;
	public const int 		PREGUNTAS_POR_RONDA					= 15;
	public const int 		CANTIDAD_MAXIMA_PREGUNTAS_REPETIDAS	= 300;
	public const int		PORCENTAJE_REQUERIDO				= 70;
	public const int		MONEDAS_POR_PREGUNTA				= 10;
	
	public const string		NOMBRE_JUEGO						= "Cuanto sabes de primaria?";
	
	void Awake () 
	{
		videoHabilitado = true;
		urlFacebook = "fb://page/YOUR_FACEBOOK_PAGE_ID";
		nombreJuego = "\"Cuanto sabes de primaria?\"";
		urlWebServer = "http://www.trivia-server.example/apps/triviaprimaria/";
		urlAndroidStore = "market://details?id=com.example.cuanto.sabes.primaria";
		start = false;
		categoriaActual = string.Empty;
		numeroPregunta = 0;
		respuestasCorrectas = 0;
		// A stored value outside the range is clamped on load; -5 becomes 0.
		puntaje = Mathf.Clamp(  PlayerPrefs.GetInt("puntaje"), 0 , 1000000);
		monedas = PlayerPrefs.GetInt("monedas");
		logueado = false;
		clickHabilitado = true;
	}
	
	void Start () 
	{
		jugando = false;
		StartCoroutine( crearIntersticial( ) );
	}
	
	IEnumerator crearIntersticial( )
	{
		yield return null;
	}
	
	
	public static void guardarPuntaje()
	{
		PlayerPrefs.SetInt("puntaje", Mathf.Clamp( puntaje , 0 , 1000000 ) );
		PlayerPrefs.SetInt("monedas", monedas );
	}
	
	public static void crearBanner()
	{
	}
	
	public static void destruirBanner()
	{
	}
	
	public static void checkFontSize()
	{
		GUIText[] labels = FindObjectsOfType<GUIText>();
      	foreach (GUIText label in labels) 
		{
			// Scales each label by screen width against an 800-pixel reference; size 20 at 1600
			// wide becomes 40. Integer division truncates, and each call scales the current size
			// again.
			label.fontSize = Screen.width * label.fontSize / 800;
      	}
	}
}
