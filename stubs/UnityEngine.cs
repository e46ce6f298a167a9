// Stand-in for the Unity engine (UnityEngine, Unity 4 API): only the members the game's scripts
// call. Mundo, Resources.registrar, Animation.agregarClip and Input.tocar/presionar are the host's
// side, where Unity would load scenes and prefabs, read the screen and run frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x , y;
		public static readonly Vector2 zero = new Vector2( 0 , 0 );
		public Vector2( float x , float y ) { this.x = x; this.y = y; }
		public static implicit operator Vector3( Vector2 v ) => new Vector3( v.x , v.y );
		public static implicit operator Vector2( Vector3 v ) => new Vector2( v.x , v.y );
	}

	public struct Vector3
	{
		public float x , y , z;
		public Vector3( float x , float y , float z = 0 ) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r , g , b , a;
		public Color( float r , float g , float b , float a ) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public enum KeyCode { Space , Escape }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	/// <summary>
	/// Base of every engine object; counts as false once destroyed.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destruido;

		public static implicit operator bool( Object o ) => !ReferenceEquals( o , null ) && !o.destruido;

		/// <summary>
		/// Builds a fresh copy of a prefab from Resources.Load and wakes it at once.
		/// </summary>
		public static Object Instantiate( Object original )
		{
			GameObject copia = ( (Prefab)original ).fabrica();
			copia.name = original.name + "(Clone)";
			Mundo.despertar();
			return copia;
		}

		public static void Destroy( Object o ) => Mundo.porDestruir.Add( (GameObject)o );

		public static T[] FindObjectsOfType<T>() where T : Component => Mundo.activos().SelectMany( g => g.componentes.OfType<T>() ).ToArray();
	}

	class Prefab : Object
	{
		public Func<GameObject> fabrica;
	}

	public class Resources
	{
		static Dictionary<string , Func<GameObject>> prefabs = new Dictionary<string , Func<GameObject>>();

		public static Object Load( string nombre ) => prefabs.TryGetValue( nombre , out var f ) ? new Prefab { name = nombre , fabrica = f } : null;

		/// <summary>
		/// Host: the function that builds the prefab of that name.
		/// </summary>
		public static void registrar( string nombre , Func<GameObject> fabrica ) => prefabs[ nombre ] = fabrica;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> componentes = new List<Component>();
		bool activo = true;

		public GameObject( string name )
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Mundo.objetos.Add( this );
		}

		public bool activeSelf => activo;
		internal bool activoEnJerarquia => activo && ( transform.parent == null || transform.parent.gameObject.activoEnJerarquia );
		public Animation animation => GetComponent<Animation>();
		public GUIText guiText => GetComponent<GUIText>();

		public T AddComponent<T>() where T : Component , new()
		{
			T c = new T { gameObject = this };
			componentes.Add( c );
			return c;
		}

		public T GetComponent<T>() where T : Component => componentes.OfType<T>().FirstOrDefault();

		public void SetActive( bool valor )
		{
			bool encendido = valor && !activo;
			activo = valor;
			if( encendido )
			{
				Mundo.encender( new[] { this } , true );
			}
		}

		/// <summary>
		/// Calls the method on every component that has it; a value reaches only a parameter of its own type.
		/// </summary>
		public void SendMessage( string metodo , object valor = null )
		{
			bool recibido = false;
			foreach( Component c in componentes.ToList() )
			{
				MethodInfo m = c.GetType().GetMethod( metodo , Mundo.METODOS );
				ParameterInfo[] p = m?.GetParameters();
				if( m != null && ( p.Length == 0 || p.Length == 1 && p[ 0 ].ParameterType.IsInstanceOfType( valor ) ) )
				{
					m.Invoke( c , BindingFlags.DoNotWrapExceptions , null , p.Length == 0 ? null : new[] { valor } , null );
					recibido = true;
				}
			}
			if( !recibido )
			{
				throw new MissingMethodException( name , metodo );
			}
		}

		public static GameObject Find( string nombre ) => Mundo.activos().FirstOrDefault( g => g.name == nombre );

		public static GameObject FindGameObjectWithTag( string tag ) => FindGameObjectsWithTag( tag ).FirstOrDefault();

		public static GameObject[] FindGameObjectsWithTag( string tag ) => Mundo.activos().Where( g => g.tag == tag ).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Animation animation => GetComponent<Animation>();
		public Renderer renderer => GetComponent<Renderer>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void SendMessage( string metodo , object valor = null ) => gameObject.SendMessage( metodo , valor );
	}

	public class MonoBehaviour : Component
	{
		internal bool despierto , iniciado;

		public void StartCoroutine( IEnumerator rutina ) => Mundo.iniciarRutina( this , rutina );

		public void StartCoroutine( string metodo )
		{
			if( Mundo.llamar( this , metodo ) is IEnumerator rutina )
			{
				StartCoroutine( rutina );
			}
		}

		public void Invoke( string metodo , float segundos ) => StartCoroutine( invocar( metodo , segundos ) );

		IEnumerator invocar( string metodo , float segundos )
		{
			yield return new WaitForSeconds( segundos );
			Mundo.llamar( this , metodo );
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3( 1 , 1 , 1 );
		public Transform parent;

		public Transform FindChild( string nombre ) => Mundo.objetos.FirstOrDefault( g => g.transform.parent == this && g.name == nombre )?.transform;
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1 , normalizedTime , length;
		internal string evento;
		internal bool reproduciendo;
	}

	/// <summary>
	/// Plays clips without rewinding them; a clip that reaches either end stops and sends its event.
	/// </summary>
	public class Animation : Component
	{
		List<AnimationState> clips = new List<AnimationState>();

		public AnimationState this[ string nombre ] => clips.Find( c => c.name == nombre );

		public void Play() => clips[ 0 ].reproduciendo = true;

		public void Play( string nombre ) => this[ nombre ].reproduciendo = true;

		/// <summary>
		/// Host: a clip of that length, and the function its animation event calls, if any.
		/// </summary>
		public void agregarClip( string nombre , float largo , string evento = null ) => clips.Add( new AnimationState { name = nombre , length = largo , evento = evento } );

		internal void avanzar( float segundos )
		{
			foreach( AnimationState c in clips.Where( c => c.reproduciendo ).ToList() )
			{
				c.normalizedTime += segundos * c.speed / c.length;
				if( c.normalizedTime > 0.9999f || c.normalizedTime < 0.0001f )
				{
					c.reproduciendo = false;
					c.normalizedTime = 0;
					if( c.evento != null )
					{
						SendMessage( c.evento );
					}
				}
			}
		}
	}

	public class Renderer : Component
	{
		public Bounds bounds
		{
			get
			{
				Vector2 tamano = GetComponent<SpriteRenderer>().sprite.tamano;
				return new Bounds { size = new Vector3( tamano.x * transform.localScale.x , tamano.y * transform.localScale.y ) };
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color( 1 , 1 , 1 , 1 );
	}

	public class Sprite : Object
	{
		/// <summary>
		/// Host: its size in world units at scale 1.
		/// </summary>
		public Vector2 tamano = new Vector2( 1 , 1 );
	}

	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main => GameObject.FindGameObjectWithTag( "MainCamera" )?.GetComponent<Camera>();

		public Vector3 ScreenToWorldPoint( Vector3 p )
		{
			float unidad = orthographicSize * 2 / Screen.height;
			Vector3 centro = transform.position;
			return new Vector3( centro.x + ( p.x - Screen.width / 2f ) * unidad , centro.y + ( p.y - Screen.height / 2f ) * unidad , centro.z );
		}
	}

	public class Screen
	{
		public static int width = 1280 , height = 720;
	}

	/// <summary>
	/// A touch or a key that the host holds for the next frame only.
	/// </summary>
	public class Input
	{
		static Touch? toque;
		static KeyCode? tecla;

		public static int touchCount => toque.HasValue ? 1 : 0;

		public static Touch GetTouch( int indice ) => toque.Value;

		public static bool GetKey( KeyCode k ) => tecla == k;

		public static void tocar( Vector2 posicion ) => toque = new Touch { position = posicion , phase = TouchPhase.Began };

		public static void presionar( KeyCode k ) => tecla = k;

		internal static void soltar()
		{
			toque = null;
			tecla = null;
		}
	}

	/// <summary>
	/// A box of its size around its object's position.
	/// </summary>
	public class Collider2D : Component
	{
		public Vector2 size = new Vector2( 1 , 1 );
	}

	public class Physics2D
	{
		/// <summary>
		/// The collider under the point; the newest object wins where several overlap.
		/// </summary>
		public static RaycastHit2D Raycast( Vector2 punto , Vector2 direccion )
		{
			Collider2D golpe = Object.FindObjectsOfType<Collider2D>().Reverse().FirstOrDefault( c =>
				Math.Abs( punto.x - c.transform.position.x ) <= c.size.x / 2 && Math.Abs( punto.y - c.transform.position.y ) <= c.size.y / 2 );
			return new RaycastHit2D { collider = golpe };
		}
	}

	public class Mathf
	{
		public static int Clamp( int valor , int min , int max ) => Math.Clamp( valor , min , max );
	}

	public class Time
	{
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float segundos;
		public WaitForSeconds( float segundos ) { this.segundos = segundos; }
	}

	public class Application
	{
		public static void Quit() => Environment.Exit( 0 );
	}

	/// <summary>
	/// Saved values, one key=value a line in PlayerPrefs.txt in the working directory.
	/// </summary>
	public class PlayerPrefs
	{
		const string ARCHIVO = "PlayerPrefs.txt";
		static Dictionary<string , int> valores;

		static Dictionary<string , int> leer() => valores ??= !File.Exists( ARCHIVO ) ? new Dictionary<string , int>() :
			File.ReadAllLines( ARCHIVO ).Where( l => l.Contains( '=' ) ).Select( l => l.Split( '=' ) ).ToDictionary( p => p[ 0 ].Trim() , p => int.Parse( p[ 1 ] ) );

		public static bool HasKey( string clave ) => leer().ContainsKey( clave );

		public static int GetInt( string clave ) => leer().TryGetValue( clave , out int v ) ? v : 0;

		public static void SetInt( string clave , int valor )
		{
			leer()[ clave ] = valor;
			File.WriteAllLines( ARCHIVO , valores.Select( p => p.Key + "=" + p.Value ) );
		}

		public static void DeleteAll()
		{
			leer().Clear();
			File.Delete( ARCHIVO );
		}
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// The speaker: each clip played writes one line.
	/// </summary>
	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play() => PlayClipAtPoint( clip , transform.position );

		public static void PlayClipAtPoint( AudioClip clip , Vector3 posicion ) => Console.WriteLine( "sonido: " + clip.name );
	}

	public class GUIText : Component
	{
		public string text;
		public int fontSize;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>
	/// Fetches at once, from file:// or over HTTP; error is null when it worked.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient cliente = new HttpClient();
		public string text , error;

		public WWW( string url )
		{
			try
			{
				text = url.StartsWith( "file://" ) ? File.ReadAllText( url.Substring( 7 ) ) : cliente.GetStringAsync( url ).Result;
			}
			catch( Exception e )
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public class Social
	{
		public static SocialPlatforms.ISocialPlatform Active;
		public static SocialPlatforms.ILocalUser localUser => Active.localUser;
	}

	/// <summary>
	/// The host's side: a new scene, waking it as a scene load does, and running frames.
	/// </summary>
	public static class Mundo
	{
		internal const BindingFlags METODOS = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> objetos = new List<GameObject>();
		internal static List<GameObject> porDestruir = new List<GameObject>();
		static List<Rutina> rutinas = new List<Rutina>();
		static double tiempo;
		static int cuadro;

		class Rutina
		{
			public MonoBehaviour dueno;
			public IEnumerator pasos;
			public int cuadro;
			public double hasta;
		}

		internal static List<GameObject> activos() => objetos.Where( g => g.activoEnJerarquia ).ToList();

		internal static object llamar( object o , string metodo ) => o.GetType().GetMethod( metodo , METODOS )?.Invoke( o , BindingFlags.DoNotWrapExceptions , null , null , null );

		/// <summary>
		/// Empties the world.
		/// </summary>
		public static void nuevaEscena()
		{
			objetos.Clear();
			porDestruir.Clear();
			rutinas.Clear();
			Input.soltar();
		}

		/// <summary>
		/// Awake, then OnEnable, of every active script not yet awake, once every object exists.
		/// </summary>
		public static void despertar() => encender( activos() , false );

		internal static void encender( IEnumerable<GameObject> grupo , bool todos )
		{
			List<MonoBehaviour> scripts = grupo.SelectMany( g => g.componentes.OfType<MonoBehaviour>() ).Where( c => todos || !c.despierto ).ToList();
			foreach( MonoBehaviour c in scripts.Where( c => !c.despierto ) )
			{
				c.despierto = true;
				llamar( c , "Awake" );
			}
			foreach( MonoBehaviour c in scripts )
			{
				llamar( c , "OnEnable" );
			}
		}

		/// <summary>
		/// One frame: Start where due, Update, then coroutines and Invokes, animations, and the
		/// objects destroyed during it.
		/// </summary>
		public static void avanzarCuadro( float segundos )
		{
			float paso = segundos * Time.timeScale;
			cuadro++;
			tiempo += paso;
			List<MonoBehaviour> scripts = Object.FindObjectsOfType<MonoBehaviour>().Where( c => c.despierto ).ToList();
			foreach( MonoBehaviour c in scripts.Where( c => !c.iniciado ).ToList() )
			{
				c.iniciado = true;
				llamar( c , "Start" );
			}
			foreach( MonoBehaviour c in scripts.Where( c => c.gameObject.activoEnJerarquia ) )
			{
				llamar( c , "Update" );
			}
			foreach( Rutina r in rutinas.ToList() )
			{
				if( !r.dueno )
				{
					rutinas.Remove( r );
				}else if( cuadro > r.cuadro && tiempo >= r.hasta - 0.0001 )
				{
					avanzar( r );
				}
			}
			foreach( Animation a in Object.FindObjectsOfType<Animation>() )
			{
				a.avanzar( paso );
			}
			foreach( GameObject g in porDestruir.ToList() )
			{
				destruir( g );
			}
			porDestruir.Clear();
			Input.soltar();
		}

		internal static void iniciarRutina( MonoBehaviour dueno , IEnumerator pasos )
		{
			Rutina r = new Rutina { dueno = dueno , pasos = pasos };
			rutinas.Add( r );
			avanzar( r );
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null and WWW wait a frame, WaitForSeconds its time.
		/// </summary>
		static void avanzar( Rutina r )
		{
			if( !r.pasos.MoveNext() )
			{
				rutinas.Remove( r );
				return;
			}
			r.cuadro = cuadro;
			r.hasta = tiempo + ( r.pasos.Current is WaitForSeconds w ? w.segundos : 0 );
		}

		static void destruir( GameObject g )
		{
			g.destruido = true;
			g.componentes.ForEach( c => c.destruido = true );
			objetos.Remove( g );
			foreach( GameObject hijo in objetos.Where( h => h.transform.parent == g.transform ).ToList() )
			{
				destruir( hijo );
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}

	public interface ILocalUser
	{
		void Authenticate( Action<bool> callback );
	}
}
