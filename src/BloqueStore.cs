using UnityEngine;

/// <summary>
/// One store offer: buys cantidad helps of tipo ("Pistas", "50/50" or "Comodin") for precio coins.
/// </summary>
public class BloqueStore : MonoBehaviour {

	public int		precio;
	public int		cantidad;
	public string	tipo;
	
	// Set by ControladorStore from the current balance.
	public bool		habilitado;
}
