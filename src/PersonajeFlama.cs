/// <summary>
/// Data of one flame in GameManager.Flamas.
/// </summary>
[System.Serializable]
public class PersonajeFlama {
	public bool Boqueada; // Lock flag, packed into ImportantValues[0..9].
	public int potencia; // Fire pattern of Jugador, 1 to 3.
	public int Magia; // 0 none; 1 to 4 the pickup effect of Jugador and the drop of Enemigo5.
}
