using UnityEngine;

/// <summary>
/// Main camera: moves between screens by x (0 title, 10 levels, -10 apps) and records where it is.
/// </summary>
public class ControladorCamara : MonoBehaviour {

	public static int POSICION_ACTUAL;
	
	void cambiarCamara( int posicion )
	{
		transform.position = new Vector3( posicion , transform.position.y , transform.position.z );
		POSICION_ACTUAL = posicion;
	}
}
