using UnityEngine;

public class Batallas : MonoBehaviour {

	// Added by Enemigo5 to its speed after its first leg.
	public float SpeedEnemigos;

}
