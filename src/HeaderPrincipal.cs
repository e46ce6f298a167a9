using UnityEngine;

/// <summary>
/// Title header; other screens hide it and the title enables it again.
/// </summary>
public class HeaderPrincipal : MonoBehaviour {

	private static GameObject	header;
	
	void Awake()
	{
		header = gameObject;
	}
	
	public static void habilitar()
	{
		header.SetActive( true );
	}
}
