/*
 * Tests the chosen flame's Jugador: which flame enters, how it fires by potencia, how touch moves
 * it, and how hits kill it or spend its shield. It also covers the four pickup effects and how
 * long the LLamarada and MTiempo colliders stay open. Prueba.Batalla sets flame 0's potencia,
 * magia and shield before one step. The tests then run EngineHost through fixed spans and read
 * positions, tags and flags.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Prueba;

public class JugadorTests {

	/// <summary>
	/// Gives the heights of all objects with the tag, in the host's order.
	/// </summary>
	static float[] Alturas(string tag) => EngineHost.Objects.Where(o => o.tag == tag).Select(o => o.transform.position.y).ToArray();

	[Fact]
	public void LaLlamaElegidaEntraEnLaBatalla() {
		Escena.Batalla(7);
		Jugador jugador = Buscar<Jugador>();
		Assert.Equal("Llama7", jugador.gameObject.name);
		Assert.Equal(-6f, jugador.transform.position.x);
	}

	[Fact]
	public void DisparaSegunSuPotencia() {
		// Spawn 1 is at y 0, spawn 2 at 0.5, spawn 3 at -0.5; fireRate 0.5 fires at 0.02, 0.54 and 1.06.
		Batalla(potencia: 1);
		// With potencia 1 only spawn 1 fires, three times by 1.06 s.
		EngineHost.Run(1.06f);
		Assert.Equal(new[] { 0f, 0f, 0f }, Alturas("DisparoJugador"));
		Batalla(potencia: 2);
		EngineHost.Run(0.52f);
		// With potencia 2, spawns 1 and 2 fire together: two rounds by 0.52 s.
		Assert.Equal(new[] { 0f, 0.5f, 0f, 0.5f }, Alturas("DisparoJugador"));
		Batalla(potencia: 3);
		EngineHost.Run(0.52f);
		Assert.Equal(new[] { 0f, 0.5f }, Alturas("DisparoJugador"));
		// With potencia 3, spawn 3 fires the power shot instead. By 1.04 s the normal shots have
		// fired twice but the power shot only once.
		Assert.Equal(new[] { -0.5f }, Alturas("DisparoP"));
		EngineHost.Run(0.52f);
		Assert.Equal(new[] { 0f, 0.5f, 0f, 0.5f }, Alturas("DisparoJugador"));
		Assert.Single(Alturas("DisparoP"));
	}

	[Fact]
	public void OtraPotenciaNoDispara() {
		// Values outside 1 to 3 fire nothing at all.
		foreach (int potencia in new[] { 0, 4 }) {
			Batalla(potencia);
			EngineHost.Run(1f);
			Assert.Equal(0, Escena.Contar("DisparoJugador") + Escena.Contar("DisparoP"));
		}
	}

	[Fact]
	public void ElDedoLoMueveArribaYAbajo() {
		Batalla();
		Jugador jugador = Buscar<Jugador>();
		// The screen is 800 by 480 pixels: x below 400 is the left side of x = 0.
		Touch Dedo(float x, float dy, TouchPhase fase = TouchPhase.Moved) =>
			new Touch { position = new Vector2(x, 240f), deltaPosition = new Vector2(30f, dy), phase = fase };
		void Mover(float y, params Touch[] dedos) {
			EngineHost.SetTouches(dedos);
			EngineHost.Step();
			EngineHost.SetTouches();
			Assert.Equal(y, jugador.transform.position.y, 3);
		}
		// A finger on the player's side moves it by deltaPosition.y / 50, so 50 pixels is 1 unit.
		// A finger on the other side, or one not moving, does nothing. In the next line, -25 gives
		// 1 - 0.5 = 0.5.
		Mover(1f, Dedo(100f, 50f));
		Mover(1f, Dedo(700f, 50f));
		Mover(1f, Dedo(100f, 50f, TouchPhase.Stationary));
		Mover(0.5f, Dedo(700f, 50f), Dedo(100f, -25f));
		// 1000 pixels asks for +20, which the boundary clamps to yMax 4. The x never changes.
		Mover(4f, Dedo(100f, 1000f));
		Assert.Equal(-6f, jugador.transform.position.x);
		// Moving the player to x 6 makes the right half of the screen the active side.
		jugador.transform.position = new Vector3(6f, 0f, 0f);
		Mover(0f, Dedo(100f, 50f));
		Mover(1f, Dedo(700f, 50f));
		Mover(0.5f, Dedo(700f, -25f), Dedo(100f, 50f));
		Mover(-4f, Dedo(700f, -1000f));
		Assert.Equal(6f, jugador.transform.position.x);
	}

	[Fact]
	public void SinEscudoElGolpeLoMata() {
		// Without a shield, every listed tag kills the player, even the player's own shots.
		foreach (string tag in new[] { "Enemy", "DisparoJugador", "DisparoEnemigo", "DisparoP" }) {
			Batalla();
			Jugador jugador = Buscar<Jugador>();
			Escena.Golpe(jugador, tag);
			Assert.True(jugador == null);
			Assert.Equal(1, Escena.Contar("Explosion"));
			Assert.True(Buscar<ControlInter>().PanelDerrota.activeSelf);
		}
	}

	[Fact]
	public void ConEscudoElGolpeSoloQuitaElEscudo() {
		Batalla(escudo: true);
		Jugador jugador = Buscar<Jugador>();
		Assert.True(jugador.EscudoS.activeSelf);
		Escena.Golpe(jugador, "DisparoEnemigo");
		Assert.False(jugador == null);
		// The hit only spends the shield.
		Assert.False(jugador.Escudo || jugador.EscudoS.activeSelf);
		Assert.Equal(0, Escena.Contar("Explosion"));
		Assert.False(Buscar<ControlInter>().PanelDerrota.activeSelf);
	}

	[Fact]
	public void LaMagiaRecogidaActuaSegunLaLlama() {
		for (int magia = 1; magia <= 4; magia++) {
			Batalla(magia: magia);
			Jugador jugador = Buscar<Jugador>();
			Assert.True(Escena.Golpe(jugador, "Magia") == null);
			// Magia 1 gives the shield, 2 opens LLamarada, 3 opens MTiempo, and 4 cuts fireRate
			// from 0.5 to 0.1. The pickup itself is destroyed.
			Assert.Equal(magia == 1, jugador.Escudo && jugador.EscudoS.activeSelf);
			Assert.Equal(magia == 2, Buscar<LLamarada>().GetComponent<BoxCollider2D>().enabled);
			Assert.Equal(magia == 3, Buscar<MTiempo>().GetComponent<BoxCollider2D>().enabled);
			Assert.Equal(magia == 4 ? 0.1f : 0.5f, jugador.fireRate, 3);
		}
		Jugador rapido = Buscar<Jugador>();
		// Magia 4's fast fire lasts about 2 s: it is still 0.1 after 1.98 s plus the start step
		// and back to 0.5 one step later.
		EngineHost.Run(1.98f);
		Assert.Equal(0.1f, rapido.fireRate, 3);
		EngineHost.Step();
		Assert.Equal(0.5f, rapido.fireRate, 3);
	}

	[Fact]
	public void LLamaradaYMTiempoAbrenSuColliderUnMomento() {
		Batalla();
		BoxCollider2D llamarada = Buscar<LLamarada>().GetComponent<BoxCollider2D>();
		BoxCollider2D tiempo = Buscar<MTiempo>().GetComponent<BoxCollider2D>();
		Buscar<LLamarada>().Activate();
		Buscar<MTiempo>().Activate();
		// The colliders are open at 0.18 s and closed one step later, matching their 0.2 s wait.
		EngineHost.Run(0.18f);
		Assert.True(llamarada.enabled && tiempo.enabled);
		EngineHost.Step();
		Assert.False(llamarada.enabled || tiempo.enabled);
	}
}
