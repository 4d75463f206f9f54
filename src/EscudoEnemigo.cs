/*
 * Absorbs player shots, destroying each one, while Protec stays above 1 after the hit;
 * DisparoJugador costs 1 point and DisparoP costs 2.
 */
using UnityEngine;

public class EscudoEnemigo : MonoBehaviour {

	public int Protec = 8;
	private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "DisparoJugador")
        {
			Protec = Protec -1;
			if (Protec > 1) {
			
				Destroy(other.gameObject);
			}

        }

		if (other.tag == "DisparoP")
		{
			Protec = Protec - 2;
			if (Protec > 1) {

				Destroy(other.gameObject);
			}

		}
     
    }

}
