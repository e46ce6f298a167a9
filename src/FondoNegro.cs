/*
 * Acts as a full-screen dimming background. Start scales the sprite to fill the orthographic
 * camera view at the current camera position and plays the fade-in. cerrar plays the fade
 * backwards and flags the object so destruir removes it.
 */
using UnityEngine;

public class FondoNegro : MonoBehaviour {

	// Use this for initialization
	void Start () {
		ResizeSpriteToScreen();
		mostrar();
	}
	
	void ResizeSpriteToScreen() 
	{
		// Resetting the scale first makes bounds give the sprite's unscaled size.
		transform.localScale = new Vector3(1, 1, 1);
		
		float width = renderer.bounds.size.x;
		float height = renderer.bounds.size.y;
	
		float worldScreenHeight = Camera.main.orthographicSize * 2.0f;
		float worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
	
		transform.localScale = new Vector3( worldScreenWidth / width , worldScreenHeight / height , 1 );
		transform.position = new Vector3( ControladorCamara.POSICION_ACTUAL , 0f );
	}
	
	private void mostrar()
	{
		animation.Play();
	}
	
	public void cerrar()
	{
		reversa = true;
		animation["fondoNegro"].normalizedTime = 1;
		animation["fondoNegro"].speed = -1;
		animation.Play("fondoNegro");
	}
	
	private bool reversa;
	
	public void destruir()
	{
		// Calls made before cerrar leave the object in place.
		if( reversa )
		{
			Destroy( gameObject );
		}
	}
}
