using UnityEngine;

/// <summary>
/// Bonus state of the current round.
/// </summary>
public class ControladorBonus : MonoBehaviour {

	public static int	contador;
}
