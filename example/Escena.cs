/*
 * Sets up a scene in EngineHost for the example and the tests. Prefab makes a GameObject named
 * after the component type, gives it a tag, adds that one component and runs a callback that sets
 * its fields. Poner clones such a prefab with Object.Instantiate, so the copy is what runs. The
 * named builders fill each battle script's fields with bare tagged objects and spawn points.
 * Batalla clears the host and places every battle object in a fixed order. Golpe stands in for a
 * physics trigger, and Contar counts objects by tag.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the battle scene as a scene load does: each object a prefab whose fields are set, then
/// instantiated. Prefabs and art are plain tagged GameObjects.
/// </summary>
public static class Escena {

	public static T Prefab<T>(string tag = "Untagged", Action<T> campos = null) where T : Component, new() {
		T c = new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();
		campos?.Invoke(c);
		return c;
	}

	public static T Poner<T>(string tag = "Untagged", Action<T> campos = null) where T : Component, new() {
		Transform t = Prefab(tag, campos).transform;
		// Poner hands back the clone's component, not the prefab's. The clone takes the prefab's
		// position and rotation, so a position set inside campos, as Enemigo and Jefe do, is where
		// the copy appears.
		return Object.Instantiate(t.gameObject, t.position, t.rotation).GetComponent<T>();
	}

	public static GameObject Objeto(string tag) => new GameObject(tag) { tag = tag };

	public static Transform Punto(float x, float y) => new GameObject("Spawn") { transform = { position = new Vector3(x, y, 0) } }.transform;

	/// <summary>
	/// Counts only objects in EngineHost.Objects whose tag matches exactly.
	/// </summary>
	public static int Contar(string tag) => EngineHost.Objects.Count(o => o.tag == tag);

	// Delivers a trigger, as the engine's physics would, from a new object with this tag.
	public static Collider2D Golpe(Component blanco, string tag) {
		// The new collider's tag is what the receiving script checks. It is returned so a caller
		// can test it with == null, which is true once the receiver has destroyed it.
		Collider2D otro = Objeto(tag).AddComponent<BoxCollider2D>();
		blanco.gameObject.SendMessage("OnTriggerEnter2D", otro);
		return otro;
	}

	/// <summary>
	/// The AudioSource is added for the explosion script to play. LaExplosionSuena expects it to be
	/// playing after one step.
	/// </summary>
	public static GameObject Explosion() => Prefab<explosions_script>("Explosion", e => e.gameObject.AddComponent<AudioSource>()).gameObject;

	public static GameManager GameManager(int llama) => Poner<GameManager>("Untagged", g => {
		g.LlamaIndex = llama;
		// Thirteen slots: the lock flags of the ten flames, then coins, battles won and enemies
		// killed, as GameManagerEmpaquetaYDesempaquetaLosValores packs them.
		g.ImportantValues = new int[13];
		// Flame i gets potencia i % 3 + 1 and Magia i % 5. Flame 0 has potencia 1 and Magia 0.
		// Flame 7 has potencia 2 and Magia 2.
		g.Flamas = Enumerable.Range(0, 10).Select(i => new PersonajeFlama { potencia = i % 3 + 1, Magia = i % 5 }).ToArray();
	});

	public static GameObject Llama(int i) => Prefab<Jugador>("Player", j => {
		j.gameObject.name = "Llama" + i;
		j.gameObject.AddComponent<Rigidbody2D>();
		j.boundary = new Boundary { yMin = -4f, yMax = 4f };
		j.shot = Objeto("DisparoJugador");
		j.shotP = Objeto("DisparoP");
		j.shotSpawn_1 = Punto(-5f, 0f);
		j.shotSpawn_2 = Punto(-5f, 0.5f);
		j.shotSpawn_3 = Punto(-5f, -0.5f);
		j.EscudoS = Objeto("Escudo");
		j.Explosion = Explosion();
	}).gameObject;

	public static ControlInter Interfaz() => Poner<ControlInter>("Untagged", c => {
		c.TextoMonedas = new GameObject().AddComponent<Text>();
		c.PanelDerrota = new GameObject("PanelPerder");
		c.PanelDerrota.SetActive(false);
	});

	public static Enemigo5 Enemigo() => Poner<Enemigo5>("Enemy", e => {
		e.transform.position = new Vector3(4f, 1f, 0f);
		e.gameObject.AddComponent<Rigidbody2D>();
		e.shot = Objeto("DisparoEnemigo");
		e.shotSpawn_1 = Punto(3.5f, 1f);
		e.MagiaJ = Enumerable.Range(1, 4).Select(i => new GameObject("Magia" + i) { tag = "Magia" }).ToArray();
		e.speed = 2f;
		e.health = 3;
		e.ScoreValue = 10;
		e.boundary = new Boundary { yMin = -4f, yMax = 4f };
		e.Explosion = Explosion();
	});

	public static EnemigoJefe Jefe() => Poner<EnemigoJefe>("Enemy", j => {
		j.transform.position = new Vector3(6f, 0f, 0f);
		j.gameObject.AddComponent<Rigidbody2D>();
		j.shot = Objeto("DisparoEnemigo");
		j.shotSpawn_1 = Punto(5.5f, 0.5f);
		j.shotSpawn_2 = Punto(5.5f, -0.5f);
		j.fireRate = 0.5f;
		j.speed = 1f;
		j.health = 5;
		j.ScoreValue = 50;
		j.boundary = new Boundar { yMin = -3f, yMax = 3f };
		j.Explosion = Explosion();
	});

	/// <summary>
	/// The battle with the flame chosen by llama: every object of the battle scene but the ads.
	/// </summary>
	public static void Batalla(int llama) {
		// Clearing first lets the tests call Batalla many times, each from an empty scene.
		EngineHost.Clear();
		Poner<Camera>();
		GameManager(llama);
		Interfaz();
		Poner<Batallas>("Untagged", b => b.SpeedEnemigos = 1f);
		// The LLamarada and MagiaTiempo colliders start disabled, and Activate opens them only
		// briefly.
		Poner<LLamarada>("LLamarada", l => l.gameObject.AddComponent<BoxCollider2D>().enabled = false);
		Poner<MTiempo>("MagiaTiempo", m => m.gameObject.AddComponent<BoxCollider2D>().enabled = false);
		Poner<LimitesEscena>();
		Poner<GeneradorFlama>("Untagged", g => {
			// The chosen flame enters at x -6, where LaLlamaElegidaEntraEnLaBatalla expects the
			// player.
			g.transform.position = new Vector3(-6f, 0f, 0f);
			g.Llamas = Enumerable.Range(0, 10).Select(Llama).ToArray();
		});
		Enemigo();
		Jefe();
	}
}
