using UnityEngine;

public class ControlTienda : MonoBehaviour {

	public int MonedasCofre;

	/// <summary>
	/// Gives the free chest's coins once its rewarded video is watched.
	/// </summary>
	public void CofreRecompensa(){
		FindObjectOfType<GameManager> ().Monedas += MonedasCofre;
	}

}
