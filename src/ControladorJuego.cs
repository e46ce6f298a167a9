using UnityEngine;

/// <summary>
/// Game screen ("Juego"): answers the store and the exit popup.
/// </summary>
public class ControladorJuego : MonoBehaviour {

	public GameObject	cartelAccion;
	
	void volverCategorias()
	{
		GameManager.jugando = false;
		Camera.main.SendMessage( "cambiarCamara" , 10 );
	}
	
	void switchCartelAccion()
	{
		cartelAccion.SetActive( !cartelAccion.activeSelf );
	}
}
