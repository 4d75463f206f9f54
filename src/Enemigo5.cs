/*
 * Drives an enemy that flies horizontally in a random direction, fires on a fixed timer, and
 * zigzags. Start picks the side and the vertical sign, then the Temp coroutine loops forever: 0.5
 * s of horizontal flight, then 0.6 s of diagonal flight. FixedUpdate keeps y within boundary.
 * OnTriggerEnter2D handles damage, kills, coin awards and drop rolls, and a MagiaTiempo hit
 * freezes the enemy until Tempo restores its speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemigo5 : MonoBehaviour {

    public GameObject shot;
    public Transform shotSpawn_1;	
    private float nextFire;
	private Vector3 PosDisp;
	public GameObject[] MagiaJ;
	public int index;
    public float fireRate = 0.5f;

    public float speed;
    public int health;

	public GameObject LaserGreenHit;
	public GameObject Explosion;

	public int ScoreValue;

    private Rigidbody2D rb;

	public Boundary boundary;

	/// <summary>
	/// Holds speed as it was before Start adds the Batallas bonus; Tempo restores this value, so an
	/// enemy that was frozen resumes without the bonus.
	/// </summary>
	private float auxSpeed;
	private bool Derecha;

	private int tempY;
	private int tempX;

	// Use this for initialization
	void Start () {
		auxSpeed = speed;
		rb = GetComponent<Rigidbody2D>();


		// The Magia value of the selected flame. A value of 0 means no drops; any other value
		// drops MagiaJ[index - 1], so index 1 maps to the first element.
		index = FindObjectOfType<GameManager> ().Flamas [FindObjectOfType<GameManager> ().LlamaIndex].Magia;
        tempY = NumAletorio();
		tempX = NumAletorio();
		PosDisp = shotSpawn_1.position;
		// Right-moving enemies are turned 180° about y and fire from 0.1 higher. This first
		// velocity uses speed before the bonus below is added, while Temp uses the raised value.
		if (tempX == 1) {
			rb.velocity = tempX * transform.right * speed;
			PosDisp.y += .1f;
			Derecha = true;
			transform.Rotate(0f,180f,0f);
		} else {
			tempX = -1;
			rb.velocity = tempX * transform.right * speed;
		}
		speed = speed + FindObjectOfType<Batallas> ().SpeedEnemigos;
        StartCoroutine(Temp());


    }
	
	// Update is called once per frame
	void Update () {
		// PosDisp is reloaded every frame, so the 0.1 y offset is applied once per shot instead of
		// piling up.
		PosDisp = shotSpawn_1.position;
        if (Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
			if (tempX == 1) {
				PosDisp.y += .1f;
				Instantiate (shot, PosDisp, shotSpawn_1.rotation);
			} else {
				Instantiate (shot, PosDisp, shotSpawn_1.rotation);
			}
        }

    }





	void FixedUpdate () {
		rb.position = new Vector2(rb.position.x, Mathf.Clamp(rb.position.y, boundary.yMin, boundary.yMax));
	}

	private IEnumerator Temp(){
		yield return new WaitForSeconds (.5f);
		// With tempX = 1 and tempY = -1, the normalized direction is about (0.707, -0.707), so the
		// diagonal leg keeps the same overall speed as the straight one.
		Vector2 direction = new Vector2 (0f, 0f);
		direction.x = tempX;
		direction.y = tempY;
		direction.Normalize ();
		rb.velocity = direction * speed;
		yield return new WaitForSeconds (.6f);
		direction.x = tempX;
		direction.y = 0f;
		direction.Normalize ();
		rb.velocity = direction * speed;
		// A new vertical sign is rolled each cycle. Restarting itself at the end keeps a single
		// chain of 1.1 s cycles running until the object is destroyed.
		tempY = NumAletorio ();
		StartCoroutine (Temp ());
	}


    void OnTriggerEnter2D(Collider2D other)
    {
		if (other.tag == "DisparoJugador")
        {
            Destroy(other.gameObject);

			// health never goes below 0, and the enemy dies once it reaches 0.
			if (health > 0) {
				health -= 1;
			}

			if (health <= 0) {
				Instantiate (Explosion, transform.position, transform.rotation);
				if (index != 0) {
					// Range(0, 6) returns 0 to 5, so the drop comes with a 1 in 6 chance.
					int Rand = UnityEngine.Random.Range (0, 6);
					if (Rand == 3) {
						Instantiate (MagiaJ[index- 1], transform.position, transform.rotation);
					}
				}
				FindObjectOfType<ControlInter> ().ActualizarMonedas (ScoreValue);
				Destroy (gameObject);
			}
        }

		if (other.tag == "Player") {
			Instantiate (Explosion, transform.position, transform.rotation);
			FindObjectOfType<ControlInter> ().ActualizarMonedas (ScoreValue);
			Destroy (gameObject);
		}

		if (other.tag == "Muro") {
			Instantiate (Explosion, transform.position, transform.rotation);
			Destroy (gameObject);
		}

		// A DisparoP hit kills outright, whatever health remains.
		if (other.tag == "DisparoP") {
			Instantiate (Explosion, transform.position, transform.rotation);
			if (index != 0) {
				int Rand = UnityEngine.Random.Range (0, 6);
				if (Rand == 3) {
					Instantiate (MagiaJ [index - 1], transform.position, transform.rotation);
				}
			}
			FindObjectOfType<ControlInter> ().ActualizarMonedas (ScoreValue);
			Destroy (gameObject);
		}

		if (other.tag == "LLamarada" ) {
			Instantiate (Explosion, transform.position, transform.rotation);

			FindObjectOfType<ControlInter> ().ActualizarMonedas (ScoreValue);
			Destroy (gameObject);
		
		}

		if (other.tag == "MagiaTiempo") {
			// Temp keeps running but multiplies by the zeroed speed, so the enemy stays still
			// until Tempo restores speed.
			rb.velocity = Vector3.zero;
			speed = 0f;
			StartCoroutine (Tempo ());
		
		}
	}

	private IEnumerator Tempo() {
		yield return new WaitForSeconds(1.5f);
		speed = auxSpeed;
		// The 180° turn made in Start flips transform.right for right-moving enemies, so the same
		// expression in both branches sends each enemy the way its Start velocity did.
		if (Derecha) {
			rb.velocity = -1f * transform.right * speed;
		} else {
			rb.velocity = -1f * transform.right * speed;
		}
	}
	/// <summary>
	/// Returns -1 or 1 with equal odds.
	/// </summary>
	private int NumAletorio(){
		if (UnityEngine.Random.value < 0.5) {
			return -1;
		}
		return 1;
	}

}
