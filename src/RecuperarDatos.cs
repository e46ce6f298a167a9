using UnityEngine;
using System.Collections;

/// <summary>
/// Fetches data from the game's web server.
/// </summary>
public class RecuperarDatos : MonoBehaviour {

	public static RecuperarDatos	instancia;
	
	// Answer of getAds.php; stays empty when the server can't be reached.
	public string	ads;
	
	void Awake()
	{
		instancia = this;
	}
	
	public IEnumerator getAds( string parametros )
	{
		WWW www = new WWW( GameManager.urlWebServer + "getAds.php" + parametros );
		yield return www;
		if( www.error == null )
		{
			ads = www.text;
		}
	}
}
