/*
 * Runs the game as a console loop: each command becomes input for exactly one frame, then the
 * status of the screen is printed. ejecutar turns a command into a touch, a key, a wait or an
 * opened prefab, and buscar locates tap targets. mostrar reads GameManager's static fields and
 * every active text, and lists opened prefabs by their (Clone) suffix. Input set by a command is
 * seen by Update in the frame that follows and cleared at its end.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game: builds the title scene, then runs each command read from standard input and
/// prints what the screen shows.
/// </summary>
public static class Program
{
	const float CUADRO = 0.1f;

	public static void Main( string[] args )
	{
		EscenaTitulo.construir( args.Length > 0 ? args[ 0 ] : "file://" + Path.GetFullPath( "stubs/servidor" ) + "/" );
		// The first frame runs every Start, after the URL is already set.
		Mundo.avanzarCuadro( CUADRO );
		mostrar();
		string linea;
		while( ( linea = Console.ReadLine() ) != null )
		{
			// Blank lines are skipped; a failed command prints only its error, with no frame and
			// no status.
			if( linea.Trim().Length > 0 && ejecutar( linea ) )
			{
				mostrar();
			}
		}
	}

	/// <summary>
	/// Runs one command; false, with one line said, when it can't.
	/// </summary>
	public static bool ejecutar( string linea )
	{
		// Splits off the command word only, so a path like BotonLogin/boton stays whole.
		string[] partes = linea.Trim().Split( ' ' , 2 );
		string argumento = partes.Length > 1 ? partes[ 1 ].Trim() : string.Empty;
		switch( partes[ 0 ] )
		{
			case "tocar" :
				GameObject o = buscar( argumento );
				if( o == null )
				{
					return no( "no hay ningun objeto activo llamado \"" + argumento + "\"" );
				}
				Camera camara = Camera.main;
				// With height 720 and orthographicSize 5 this is 72 pixels per unit: an object at
				// (4, -3) with the camera at 0 is tapped at (928, 144).
				float pixeles = Screen.height / ( camara.orthographicSize * 2 );
				Input.tocar( new Vector2( Screen.width / 2f + ( o.transform.position.x - camara.transform.position.x ) * pixeles ,
					Screen.height / 2f + ( o.transform.position.y - camara.transform.position.y ) * pixeles ) );
				break;
			case "tecla" :
				// Takes KeyCode names, case-sensitive.
				if( !Enum.TryParse( argumento , out KeyCode tecla ) )
				{
					return no( "tecla desconocida \"" + argumento + "\" (Space, Escape)" );
				}
				Input.presionar( tecla );
				break;
			case "esperar" :
				if( !float.TryParse( argumento , NumberStyles.Float , CultureInfo.InvariantCulture , out float segundos ) || segundos < 0 )
				{
					return no( "esperar lleva los segundos, por ejemplo: esperar 2.5" );
				}
				// The last frame comes from the shared step after the switch: esperar 2.5 gives 25
				// frames, 24 here plus that one; esperar 0 still runs one.
				for( int i = 1 ; i < Math.Round( segundos / CUADRO ) ; i++ )
				{
					Mundo.avanzarCuadro( CUADRO );
				}
				break;
			case "abrir" :
				UnityEngine.Object prefab = Resources.Load( argumento );
				if( prefab == null )
				{
					return no( "no hay ningun prefab llamado \"" + argumento + "\" (Store, PopupSalir, PopupError)" );
				}
				// Builds the prefab as X(Clone) and wakes its scripts at once.
				UnityEngine.Object.Instantiate( prefab );
				break;
			default :
				return no( "orden desconocida \"" + partes[ 0 ] + "\" (tocar NOMBRE, tecla Space|Escape, esperar SEGUNDOS, abrir NOMBRE)" );
		}
		Mundo.avanzarCuadro( CUADRO );
		return true;
	}

	static bool no( string mensaje )
	{
		Console.WriteLine( mensaje );
		return false;
	}

	/// <summary>
	/// An active object by name, or by path from a parent: BotonLogin/boton.
	/// </summary>
	static GameObject buscar( string ruta )
	{
		string[] nombres = ruta.Split( '/' );
		// Only the first name must be active; children are found among all objects, and only the
		// last one's own active flag is checked.
		Transform t = GameObject.Find( nombres[ 0 ] )?.transform;
		foreach( string nombre in nombres.Skip( 1 ) )
		{
			t = t?.FindChild( nombre );
		}
		return t == null || !t.gameObject.activeSelf ? null : t.gameObject;
	}

	static void mostrar()
	{
		Func<bool , string> sino = b => b ? "si" : "no";
		Console.WriteLine( "camara x=" + Camera.main.transform.position.x + " | puntaje " + GameManager.puntaje + " | monedas " + GameManager.monedas +
			" | pistas " + GameManager.ayudaPista + " | 50/50 " + GameManager.ayuda50 + " | comodin " + GameManager.ayudaComodin +
			" | logueado " + sino( GameManager.logueado ) + " | popup " + sino( GameManager.popup ) + " | clicks " + sino( GameManager.clickHabilitado ) );
		// Only objects active in the hierarchy are searched, and empty texts are skipped below.
		var textos = UnityEngine.Object.FindObjectsOfType<GUIText>().Select( t => ( t.gameObject.name , t.text ) )
			.Concat( UnityEngine.Object.FindObjectsOfType<TextMesh>().Select( t => ( t.gameObject.name , t.text ) ) );
		foreach( var ( nombre , texto ) in textos.Where( t => !string.IsNullOrEmpty( t.text ) ) )
		{
			Console.WriteLine( "  " + nombre + ": " + texto );
		}
		// Opened prefabs are the root objects whose name ends in (Clone), which Instantiate adds.
		string abiertos = string.Join( ", " , UnityEngine.Object.FindObjectsOfType<Transform>().Where( t => t.parent == null && t.gameObject.name.EndsWith( "(Clone)" ) ).Select( t => t.gameObject.name ) );
		if( abiertos.Length > 0 )
		{
			Console.WriteLine( "  abiertos: " + abiertos );
		}
	}
}
