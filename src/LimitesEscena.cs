/*
 * Destroys every object whose collider leaves this trigger area.
 */
using UnityEngine;

public class LimitesEscena : MonoBehaviour {

	void OnTriggerExit2D(Collider2D other)
    {
        Destroy(other.gameObject);
    }

}
