/*
 * Tests Enemigo5, the boss, the enemy shield, the scene limits and the explosion in the scene
 * Escena builds. Each test steps EngineHost through fixed spans of simulated time and delivers
 * triggers with Escena.Golpe. Movement is read from Rigidbody2D velocity and transform positions.
 * Enemy shots are found by the x of the spawn point that made them. Random outcomes are checked by
 * repeating the battle and bounding the counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static Prueba;

public class EnemigosTests {

	/// <summary>
	/// The shots are bare tagged objects with no script, so each stays where it spawned. Its exact
	/// x therefore tells which spawn point fired it.
	/// </summary>
	static GameObject[] Disparos(float x) => EngineHost.Objects.Where(o => o.tag == "DisparoEnemigo" && o.transform.position.x == x).ToArray();

	/// <summary>
	/// Gives 0 before any increment. The stub platform is a single static instance whose steps
	/// outlive each test, so the tests compare the value before and after.
	/// </summary>
	static int Logro() => PlayGamesPlatform.Instance.Steps.GetValueOrDefault("YOUR_ACHIEVEMENT_ID");

	[Fact]
	public void Enemigo5VuelaEnZigzagYDispara() {
		bool[] lados = new bool[2];
		// Each side comes with odds of one half: 40 tries miss one with odds of 2 in 10^12.
		for (int i = 0; i < 40 && !(lados[0] && lados[1]); i++) {
			Batalla();
			Enemigo5 enemigo = Buscar<Enemigo5>();
			Rigidbody2D rb = enemigo.GetComponent<Rigidbody2D>();
			float lado = Math.Sign(rb.velocity.x);
			// The sign of the first x velocity shows which way this battle's enemy set off.
			lados[lado > 0 ? 1 : 0] = true;
			// The enemy faces y 180 when it moves right and 0 when it moves left.
			Assert.Equal(lado > 0 ? 180f : 0f, enemigo.transform.rotation.eulerAngles.y, 3);
			Assert.Equal((2f, 0f), (Math.Abs(rb.velocity.x), rb.velocity.y));
			// Speed 2 plus the battle's 1 after the first leg: diagonal for 0.6 s, then straight.
			EngineHost.Run(0.5f);
			// 0.7071 is about 1/√2: the speed of 3 is split evenly between x and y, so each part
			// is about 2.121.
			Assert.Equal(3f * 0.7071f, lado * rb.velocity.x, 3);
			Assert.Equal(3f * 0.7071f, Math.Abs(rb.velocity.y), 3);
			EngineHost.Run(0.6f);
			Assert.Equal((3f, 0f), (lado * rb.velocity.x, rb.velocity.y));
			Assert.Equal(3, Disparos(3.5f).Length);
		}
		Assert.True(lados[0] && lados[1]);
		Enemigo5 acotado = Buscar<Enemigo5>();
		acotado.boundary = new Boundary { yMin = 0.5f, yMax = 1.5f };
		// FixedUpdate clamps, then the body moves one step: 0.06 at the most.
		for (int i = 0; i < 200; i++) {
			EngineHost.Step();
			// Speed 3 for a 0.02 s step moves the enemy 0.06. The band is therefore 0.5 - 0.06 =
			// 0.44 to 1.5 + 0.06 = 1.56.
			Assert.InRange(acotado.transform.position.y, 0.44f, 1.56f);
		}
	}

	[Fact]
	public void Enemigo5RecibeGolpes() {
		Batalla();
		Enemigo5 enemigo = Buscar<Enemigo5>();
		// A null here means the enemy destroyed the shot that hit it; its health drops from 3 to
		// 2.
		Assert.True(Escena.Golpe(enemigo, "DisparoJugador") == null);
		Assert.Equal(2, enemigo.health);
		Escena.Golpe(enemigo, "DisparoJugador");
		Escena.Golpe(enemigo, "DisparoJugador");
		Assert.True(enemigo == null);
		Assert.Equal(1, Escena.Contar("Explosion"));
		Assert.Equal("10", Buscar<ControlInter>().TextoMonedas.text);
		// Each pair gives the tag that hits and the coins shown afterwards. A Muro hit destroys
		// the enemy without setting the coin text, which stays null.
		foreach ((string tag, string monedas) in new[] { ("Player", "10"), ("Muro", null), ("DisparoP", "10"), ("LLamarada", "10") }) {
			Batalla();
			enemigo = Buscar<Enemigo5>();
			Escena.Golpe(enemigo, tag);
			Assert.True(enemigo == null);
			Assert.Equal(1, Escena.Contar("Explosion"));
			Assert.Equal(monedas, Buscar<ControlInter>().TextoMonedas.text);
		}
		Batalla();
		enemigo = Buscar<Enemigo5>();
		Escena.Golpe(enemigo, "MagiaTiempo");
		Vector3 quieto = enemigo.transform.position;
		// The time magic holds the enemy still for 1.5 s: it is unmoved at 1.48 s and has moved by
		// 1.52 s.
		EngineHost.Run(1.48f);
		Assert.Equal(quieto, enemigo.transform.position);
		EngineHost.Run(0.04f);
		Assert.NotEqual(quieto.x, enemigo.transform.position.x);
	}

	// Kills 300 enemies by each deadly shot and counts the pickups they leave.
	static int[] Caidas(int magia) {
		int[] caidas = new int[2];
		// Even tries shoot DisparoJugador and odd tries DisparoP, giving 300 kills by each kind of
		// shot.
		for (int i = 0; i < 600; i++) {
			Batalla(magia: magia);
			Enemigo5 enemigo = Buscar<Enemigo5>();
			enemigo.health = 1;
			Escena.Golpe(enemigo, i % 2 == 0 ? "DisparoJugador" : "DisparoP");
			// Any pickup left behind must be the chosen flame's own Magia.
			Assert.All(EngineHost.Objects.Where(o => o.tag == "Magia"), o => Assert.Equal("Magia" + magia, o.name));
			caidas[i % 2] += Escena.Contar("Magia");
		}
		return caidas;
	}

	[Fact]
	public void Enemigo5DejaLaMagiaDeLaLlamaUnaDeSeisVeces() {
		// 50 expected of 300; outside 20 to 90 has odds of about 10^-5.
		Assert.All(Caidas(3), n => Assert.InRange(n, 20, 90));
	}

	[Fact]
	public void SinMagiaNoDejaNada() {
		Assert.Equal(new[] { 0, 0 }, Caidas(0));
	}

	[Fact]
	public void ElJefeOscilaDisparaYMuere() {
		Batalla();
		EnemigoJefe jefe = Buscar<EnemigoJefe>();
		Rigidbody2D rb = jefe.GetComponent<Rigidbody2D>();
		jefe.boundary = new Boundar { yMin = -0.5f, yMax = 0.5f };
		// Each pair gives the seconds to run, then the vertical speed expected. The boss may pass
		// the boundary by one step's move, 1 × 0.02.
		foreach ((float segundos, float velocidad) in new[] { (0.98f, -1f), (0.02f, 1f), (1.18f, 1f), (0.02f, -1f), (1.44f, 1f) }) {
			EngineHost.Run(segundos);
			Assert.Equal(velocidad, rb.velocity.y, 3);
			Assert.InRange(jefe.transform.position.y, -0.52f, 0.52f);
		}
		// Eight turns by t = 3.66: -60 to 60 by 20, then -60 again; the second spawn mirrors the first.
		double[] Angulos(float x) => Disparos(x).Select(o => Math.Round(o.transform.rotation.eulerAngles.z) % 360).ToArray();
		// The rotations read 0 to 360, so -60 appears as 300 and -20 as 340. Both spawns sit at x
		// 5.5, so their shots interleave.
		Assert.Equal(new double[] { 300, 320, 340, 0, 20, 40, 60, 300 }, Angulos(5.5f).Where((a, i) => i % 2 == 0));
		Assert.Equal(new double[] { 60, 40, 20, 0, 340, 320, 300, 60 }, Angulos(5.5f).Where((a, i) => i % 2 == 1));

		// Each case gives the tag, the hits that kill the boss, and the achievement steps the kill
		// adds. A LLamarada kills in one hit and adds no step.
		foreach ((string tag, int golpes, int pasos) in new[] { ("DisparoJugador", 5, 1), ("DisparoP", 5, 1), ("LLamarada", 1, 0) }) {
			Batalla();
			jefe = Buscar<EnemigoJefe>();
			int antes = Logro();
			for (int i = 0; i < golpes; i++) {
				Assert.False(jefe == null);
				Escena.Golpe(jefe, tag);
			}
			Assert.True(jefe == null);
			// 50 is the boss's ScoreValue.
			Assert.Equal("50", Buscar<ControlInter>().TextoMonedas.text);
			Assert.Equal(antes + pasos, Logro());
		}
	}

	[Fact]
	public void ElTiempoDetieneAlJefeUnSegundoYMedio() {
		Batalla();
		EnemigoJefe jefe = Buscar<EnemigoJefe>();
		Rigidbody2D rb = jefe.GetComponent<Rigidbody2D>();
		EngineHost.Run(0.5f);
		Escena.Golpe(jefe, "MagiaTiempo");
		float y = jefe.transform.position.y;
		EngineHost.Run(1.48f);
		Assert.Equal(y, jefe.transform.position.y);
		foreach ((float segundos, float velocidad) in new[] { (0.02f, -1f), (0.98f, -1f), (0.02f, 1f), (1.18f, 1f), (0.02f, -1f) }) {
			EngineHost.Run(segundos);
			Assert.Equal(velocidad, rb.velocity.y, 3);
		}
	}

	[Fact]
	public void ElEscudoEnemigoDetieneLosDisparos() {
		EngineHost.Clear();
		EscudoEnemigo escudo = Escena.Poner<EscudoEnemigo>();
		Assert.True(Escena.Golpe(escudo, "DisparoJugador") == null);
		Assert.True(Escena.Golpe(escudo, "DisparoP") == null);
		// Two blocked shots still leave Protec at 5.
		Assert.Equal(5, escudo.Protec);
	}

	[Fact]
	public void ElEscudoGastadoDejaPasarLosDisparos() {
		EngineHost.Clear();
		// A shield at 3 lets DisparoP through, and a shield at 2 lets DisparoJugador through.
		EscudoEnemigo escudo = Escena.Poner<EscudoEnemigo>("Untagged", e => e.Protec = 3);
		Assert.False(Escena.Golpe(escudo, "DisparoP") == null);
		escudo.Protec = 2;
		Assert.False(Escena.Golpe(escudo, "DisparoJugador") == null);
	}

	[Fact]
	public void LoQueSaleDeLaEscenaSeDestruye() {
		EngineHost.Clear();
		LimitesEscena limites = Escena.Poner<LimitesEscena>();
		Collider2D fuera = Escena.Objeto("Enemy").AddComponent<BoxCollider2D>();
		// Leaving the scene limits' trigger destroys the object, so its collider compares equal to
		// null.
		limites.gameObject.SendMessage("OnTriggerExit2D", fuera);
		Assert.True(fuera == null);
	}

	[Fact]
	public void LaExplosionSuena() {
		EngineHost.Clear();
		GameObject explosion = UnityEngine.Object.Instantiate(Escena.Explosion(), Vector3.zero, Quaternion.identity);
		EngineHost.Step();
		Assert.True(explosion.GetComponent<AudioSource>().isPlaying);
	}
}
