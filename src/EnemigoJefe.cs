/*
 * Controls a boss that bobs along its up axis and fires a mirrored pair of shots sweeping through
 * a fan of angles, while its y stays within a range. Movimiento loops the bobbing, and Update
 * steps the firing angle on each fire tick. OnTriggerEnter2D takes hits, and a MagiaTiempo hit
 * halts movement for 1.5 s through Tempo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Vertical limits for this boss's y clamp in FixedUpdate.
/// </summary>
[System.Serializable]
public class Boundar{
	public float yMin, yMax;
}

public class EnemigoJefe : MonoBehaviour {


	public float speed;

	public Boundar boundary;

	public GameObject shot;
	public Transform shotSpawn_1;
	public Transform shotSpawn_2;
	public Vector3 aux;
	public Vector3 aux2;
	public float fireRate;
	public GameObject Explosion;

	private Rigidbody2D rb;

	private float nextFire;
	private float angulo;

	public int health;

	public int ScoreValue;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D>();
		StartCoroutine (Movimiento ());
		angulo = -60.0f;
		aux = shotSpawn_1.rotation.eulerAngles;
		aux2 = shotSpawn_2.rotation.eulerAngles;
	}

	// Update is called once per frame
	void Update () {
		if ( Time.time > nextFire) 
		{
			nextFire = Time.time + fireRate;
			aux.z = angulo;
			aux2.z = angulo;
			shotSpawn_1.rotation = Quaternion.Euler(aux);
			// Negating the whole vector mirrors the second spawn: its z becomes -angulo, and its x
			// and y are negated as well.
			shotSpawn_2.rotation = Quaternion.Euler(-aux2);
			Instantiate(shot, shotSpawn_1.position, shotSpawn_1.rotation);
			Instantiate(shot,shotSpawn_2.position, shotSpawn_2.rotation);
			// Each sweep fires at -60, -40, -20, 0, 20, 40 and 60 before the reset below.
			angulo += 20.0f;
		}
		// The reset needs angulo to land exactly on 80. Starting at -60 with steps of 20 does, and
		// floats hold these values exactly.
		if (angulo == 80.0f) {
			angulo = -60.0f;
		}
	}

	private IEnumerator Movimiento()
	{
		// Each cycle moves for 1 s along -up and then for 1.2 s along +up. That nets 0.2 s × speed
		// toward up per cycle, which the y clamp limits.
		rb.velocity = -1f * transform.up * speed;
		yield return new WaitForSeconds(1f);	
		rb.velocity = 1f * transform.up * speed;
		yield return new WaitForSeconds(1.2f);	
		StartCoroutine (Movimiento());

	}
	void FixedUpdate()
	{
		rb.position = new Vector2
			(
				rb.position.x, 
				Mathf.Clamp (rb.position.y, boundary.yMin, boundary.yMax)
			);
	}


	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.tag == "DisparoJugador"){
			Destroy (other.gameObject);

			if (health > 0) {
				health -= 1;
			}

			if (health <= 0) {
				PlayGamesScript.IncrementAchievement ("YOUR_ACHIEVEMENT_ID", 1);
				Instantiate (Explosion, transform.position, transform.rotation);
				FindObjectOfType<ControlInter> ().ActualizarMonedas (ScoreValue);
				Destroy (gameObject);
			}
		}

		// Unlike Enemigo5, this boss loses only one health point to a DisparoP hit.
		if (other.tag == "DisparoP") {
			Destroy (other.gameObject);

			if (health > 0) {
				health -= 1;
			}

			if (health <= 0) {
				PlayGamesScript.IncrementAchievement ("YOUR_ACHIEVEMENT_ID", 1);
				Instantiate (Explosion, transform.position, transform.rotation);
				FindObjectOfType<ControlInter> ().ActualizarMonedas (ScoreValue);
				Destroy (gameObject);
			}
		
		}

		if (other.tag == "LLamarada") {
			Instantiate (Explosion, transform.position, transform.rotation);

			FindObjectOfType<ControlInter> ().ActualizarMonedas (ScoreValue);
			Destroy (gameObject);

		}
		if (other.tag == "MagiaTiempo") {
			// StopAllCoroutines ends the movement loop and any pending Tempo, so repeated hits
			// leave one restart at most. Firing in Update goes on while the boss is frozen.
			StopAllCoroutines ();
			rb.velocity = Vector3.zero;
			StartCoroutine (Tempo ());

		}


	}

	private IEnumerator Tempo() {
		yield return new WaitForSeconds(1.5f);
		// Movement resumes from the downward leg of the cycle.
		StartCoroutine (Movimiento ());
	}
}
