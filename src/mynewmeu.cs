using UnityEngine;

/// <summary>
/// Tells the "new menu" scene which page to open: 4 from home, 2 from the store button, 3 from back.
/// </summary>
public class mynewmeu : MonoBehaviour
{
	public static int numbers;
}
