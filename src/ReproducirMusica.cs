using UnityEngine;

/// <summary>
/// Music player; plays the title music on its AudioSource.
/// </summary>
public class ReproducirMusica : MonoBehaviour {

	public AudioClip	musicaPresentacion;
	
	public void reproducirMusicaPresentacion()
	{
		audio.clip = musicaPresentacion;
		audio.Play();
	}
}
