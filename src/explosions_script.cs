/*
 * Plays the attached AudioSource once, when the explosion appears.
 */
using UnityEngine;

public class explosions_script : MonoBehaviour {

    private AudioSource audioS;

	void Start () {
        audioS = GetComponent<AudioSource>();
        audioS.Play();
	}
}
