using UnityEngine;

/// <summary>
/// Plays one-shot sound effects.
/// </summary>
public class ReproducirSonido : MonoBehaviour {

	public static void sonido( AudioClip clip , Vector3 posicion )
	{
		AudioSource.PlayClipAtPoint( clip , posicion );
	}
}
