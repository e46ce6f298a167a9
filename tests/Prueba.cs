using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Each test starts from a new scene, empty PlayerPrefs and the static state of a fresh start.
/// </summary>
public abstract class Prueba
{
	protected static readonly string SERVIDOR = "file://" + Path.GetFullPath( Path.Combine( AppContext.BaseDirectory , "../../../../stubs/servidor/" ) );

	protected Prueba()
	{
		Mundo.nuevaEscena();
		PlayerPrefs.DeleteAll();
		GameManager.popup = false;
		GameManager.ayudaPista = GameManager.ayuda50 = GameManager.ayudaComodin = 0;
		ControladorCamara.POSICION_ACTUAL = 0;
		GooglePlayGames.PlayGamesPlatform.rechazar = false;
	}

	/// <summary>
	/// The title scene, built and woken as the example starts it.
	/// </summary>
	protected static void escena( string servidor = null )
	{
		EscenaTitulo.construir( servidor ?? SERVIDOR );
	}

	protected static void ejecutar( params string[] ordenes )
	{
		foreach( string orden in ordenes )
		{
			Assert.True( Program.ejecutar( orden ) , orden );
		}
	}

	/// <summary>
	/// What the action writes: sounds and ads.
	/// </summary>
	protected static string salida( Action accion )
	{
		TextWriter antes = Console.Out;
		StringWriter texto = new StringWriter();
		Console.SetOut( texto );
		try
		{
			accion();
		}
		finally
		{
			Console.SetOut( antes );
		}
		return texto.ToString();
	}
}
