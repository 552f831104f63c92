using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the game, through the example host's levels and the real scripts, driven by keys
// and clicks as a player drives them.
public class JogoTestes : Teste {

	/// <summary>
	/// Yaw in degrees from 0 up to 360, so facing right reads 90 and the menu camera at rest reads
	/// 3.
	/// </summary>
	static float Giro(string nome) {
		return Objeto(nome).transform.rotation.eulerAngles.y;
	}

	[Fact]
	public void MenuTurnsTheCameraOpensTheSiteHighlightsQuitsAndStartsANewGame() {
		Engine.Load("menu");
		Frames(1);
		// Each entry is a menu button, its back button and the camera yaw of that screen; 50
		// frames let the turn end before the angle is read, and each back button returns it to 3.
		foreach (var tela in new[] { new { ida = "button_about", volta = "button_back_from_help", giro = 80f },
				new { ida = "button_options", volta = "button_back_from_options", giro = 280f },
				new { ida = "button_load_game", volta = "button_back_from_load", giro = 180f } }) {
			Exemplo.Executa("click " + tela.ida);
			Frames(50);
			Assert.Equal(tela.giro, Giro("Main Camera"), 2);
			Exemplo.Executa("click " + tela.volta);
			Frames(50);
			Assert.Equal(3f, Giro("Main Camera"), 2);
		}

		Exemplo.Executa("point button_quit");
		Frames(20);
		Color verde = Objeto("button_quit").renderer.material.color;
		Assert.True(verde.g > verde.r && verde.r > verde.b && verde.g <= 1);
		Exemplo.Executa("away");
		Frames(10);
		Assert.Equal(Color.white, Objeto("button_quit").renderer.material.color);

		Exemplo.Executa("click text_site");
		Assert.Contains("url http://project-site.example/maracatux", saida.ToString());
		Exemplo.Executa("click button_quit");
		Assert.True(Engine.quit);

		Exemplo.Executa("click button_new_game");
		Assert.Contains("3\nlevel praia", saida.ToString());
		Assert.Equal("praia", Engine.level);
	}

	[Fact]
	public void HeroTurnsRunsSprintsWalksJumpsLandsAndLooksAround() {
		Engine.Load("praia");
		Frames(20, "up");
		Assert.InRange(Giro("maracatux"), 0, 1);
		Assert.Equal("run", Tocando("maracatux"));
		Frames(20, "right");
		Assert.Equal(90, Giro("maracatux"), 0);

		// Over 10 frames of right the hero covers 1 unit; with 1 down it sprints 1.5, with 2 it
		// walks 0.2, each pace with its own clip.
		foreach (var passo in new[] { new { tecla = "", distancia = 1f, clipe = "run" },
				new { tecla = "1", distancia = 1.5f, clipe = "sprint" }, new { tecla = "2", distancia = 0.2f, clipe = "walk" } }) {
			float x = Heroi.position.x;
			Frames(10, "right", passo.tecla);
			Assert.Equal(passo.distancia, Heroi.position.x - x, 2);
			Assert.Equal(passo.clipe, Tocando("maracatux"));
		}

		// The jump key held one frame leaves the hero grounded for 4 more frames, above 1 unit
		// after 10 and landed with the idle clip 40 later.
		Frames(1, "left alt");
		Frames(4);
		Assert.Equal(0, Heroi.position.y);
		Frames(10);
		Assert.True(Heroi.position.y > 1);
		Frames(40);
		Assert.Equal(0, Heroi.position.y);
		Assert.Equal("idle_stand", Tocando("maracatux"));

		Frames(150);
		Assert.Equal("idle_look_around", Tocando("maracatux"));
	}

	[Fact]
	public void SpinningBreaksTheBarrelAndRunningPushesTheCrate() {
		Engine.Load("praia");
		Frames(10, "left");
		// Holding 3 while walking left spins the hero into the barrel at x -4, whose breaking
		// sound is followed by quebrou.
		Frames(40, "left", "3");
		Assert.Null(Objeto("barril"));
		Assert.Contains("sound barril_quebrando at (-4.0, 0.0, 0.0)\nquebrou", saida.ToString());

		Heroi.position = Vector3.zero;
		Frames(80, "up");
		Assert.True(Objeto("caixote").transform.position.z > 5);
	}

	[Fact]
	public void TakenFishRaiseTheScoreAndDisappear() {
		Engine.Load("praia");
		Frames(30, "right");
		Assert.Null(Objeto("peixe_1"));
		Assert.Equal("01", Objeto("score").GetComponent<TextMesh>().text);
		Frames(30, "right");
		Assert.Null(Objeto("peixe_2"));
		Assert.Equal("02", Objeto("score_sombra").GetComponent<TextMesh>().text);
		Assert.Equal(2, Linhas("sound peixe"));
	}

	[Fact]
	public void HazardTakesALifeAtATimeAndTheLastSendsTheHeroBackToTheCheckpoint() {
		Engine.Load("praia");
		Frames(40, "down");
		Assert.False(Objeto("cafe_3").renderer.enabled);
		Assert.Equal("Untagged", Heroi.tag);
		// Another 40 frames in the hazard still leave cafe_2 shown, so lives do not drain every
		// frame.
		Frames(40, "down");
		Assert.True(Objeto("cafe_2").renderer.enabled);

		Frames(300, "down");
		Assert.Equal("die", Tocando("maracatux"));
		Assert.Contains("morreu", saida.ToString());
		Assert.Equal("02", Objeto("continue").GetComponent<TextMesh>().text);
		Assert.True(Objeto("cafe_1").renderer.enabled && Objeto("cafe_2").renderer.enabled && Objeto("cafe_3").renderer.enabled);
		Frames(100);
		Assert.Equal(Vector3.zero, Heroi.position);

		// The beach loaded again shows the continues and lives that are left.
		Frames(40, "down");
		// Loading the level leaves the static HUD counters as they were.
		Engine.Load("praia");
		Frames(1);
		Assert.Equal("02", Objeto("continue").GetComponent<TextMesh>().text);
		Assert.False(Objeto("cafe_3").renderer.enabled);
		Assert.True(Objeto("cafe_2").renderer.enabled);
	}

	[Fact]
	public void CannonsFireWhileTheHeroIsInTheirAreaAndTheBulletsHurt() {
		Engine.Load("praia");
		Frames(100, "right");
		Assert.DoesNotContain("sound tiro", saida.ToString());
		Frames(30);
		Assert.Contains("sound tiro", saida.ToString());
		Assert.NotNull(Objeto("bala(Clone)"));

		// Leaving the area stops the cannons.
		Frames(40, "left");
		// Once the hero has left, no shot is added over 150 frames, bullets in flight are gone and
		// no life was lost.
		int tiros = Linhas("sound tiro");
		Frames(150);
		Assert.Equal(tiros, Linhas("sound tiro"));
		Assert.Null(Objeto("bala(Clone)"));
		Assert.Equal(3, comportamentoHUD.numVidas);

		// Back in, standing in the line of fire: a bullet takes a life.
		Frames(90, "right");
		Frames(60);
		Assert.Equal(2, comportamentoHUD.numVidas);
	}

	[Fact]
	public void CheckpointSetsTheRespawnPointClosesTheAreaAndRaisesTheBarrier() {
		Engine.Load("praia");
		// Ten frames of running bring the hero only to about x 23, yet the checkpoint stores its
		// own point at x 26.
		Heroi.position = new Vector3(22, 0, 0);
		Frames(10, "right");
		Assert.Equal(new Vector3(26, 0, 0), ComportamentoCheckPoint.checkpoint);
		Assert.False(Objeto("area_1").activeSelf);
		Assert.True(Objeto("barreira_1").collider.enabled);
	}

	[Fact]
	public void KrypoPatrolsAttacksAndDiesTheBossHammersAndWilberGoes() {
		Engine.Load("praia");
		Transform krypo = Objeto("krypo").transform;
		// Krypo patrols alone: x 34 at frame 153, back at 32 75 frames later, with walk_side
		// played at speed -1 on the return.
		Frames(153);
		Assert.Equal(34, krypo.position.x, 1);
		Assert.Equal("walk_side", Tocando("krypo"));
		Frames(75);
		Assert.Equal(32, krypo.position.x, 1);
		Assert.Equal(-1, Objeto("krypo").animation["walk_side"].speed);
		Assert.Equal("attack_hummer_double", Tocando("krypo_chefao"));
		Assert.Equal("walking", Tocando("wilber"));

		Heroi.position = new Vector3(34, 0, 0);
		Frames(2);
		Assert.Equal("attack", Tocando("krypo"));
		Frames(30, "left");
		Assert.Equal(2, comportamentoHUD.numVidas);

		Heroi.position = new Vector3(26, 0, 0);
		Frames(110);
		// Dropped 4 units above Krypo, the hero lands on it: its die clip, then its pain sound,
		// then Krypo and its ataque object are removed.
		Heroi.position = new Vector3(krypo.position.x, 4, 0);
		Frames(15);
		Assert.Equal("die", Tocando("krypo"));
		Frames(60);
		Assert.Contains("sound krypo_dor", saida.ToString());
		Assert.Null(Objeto("krypo"));
		Assert.Null(Objeto("ataque"));

		Heroi.position = new Vector3(42, 0, 0);
		Frames(120);
		Frames(20, "right");
		Assert.Null(Objeto("wilber"));
	}

	[Fact]
	public void CameraFollowsTheHeroAndZoomsOutAndBackOnZ() {
		Engine.Load("praia");
		Frames(20, "right");
		Assert.Equal(Heroi.position + new Vector3(0, 3, -10), Objeto("Main Camera").transform.position);

		Camera camera = Camera.main;
		Assert.Equal(50, camera.fieldOfView);
		// Z toggles the zoom, easing the field of view from 50 to 70 through 55 to 65 after 12
		// frames; a second Z eases it back.
		Frames(1, "z");
		Frames(12);
		Assert.InRange(camera.fieldOfView, 55, 65);
		Frames(20);
		Assert.Equal(70, camera.fieldOfView);
		Frames(1, "z");
		Frames(30);
		Assert.Equal(50, camera.fieldOfView);
	}

	[Fact]
	public void EscapePausesAndTheBoxContinuesGoesToTheMenuOrQuits() {
		Engine.Load("praia");
		Frames(1);
		Frames(1, "escape");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "Pausa", "Continuar", "Menu", "Sair" }, GUI.drawn);
		Frames(10, "right");
		Assert.Equal(0, Heroi.position.x);
		Exemplo.Executa("click Continuar");
		Assert.Equal(1, Time.timeScale);
		Frames(1);
		Assert.Empty(GUI.drawn);

		Frames(1, "escape");
		// Sair does not close the box, so Menu can still be clicked, and it puts the time scale
		// back to 1.
		Exemplo.Executa("click Sair");
		Assert.True(Engine.quit);
		Exemplo.Executa("click Menu");
		Assert.Equal("menu", Engine.level);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PortalSavesThePlayerAndLoadsThePuzzle() {
		Engine.Load("praia");
		Heroi.position = new Vector3(48, 0, 0);
		Frames(20, "right");
		Assert.Equal("quebra_cabeca", Engine.level);
		ContentValues jogador = new Maracatux().findById(1);
		// Skip(1) drops the first space-separated token, so only the three saved columns are
		// compared.
		Assert.Equal("num_vidas=3 num_peixes=50 check_point_id=1", string.Join(" ", jogador.ToString().Split(' ').Skip(1)).Trim());
	}

	// The board as a player sees it: the piece number on each cell, 0 for the gap.
	static int[] Tabuleiro() {
		// Pieces sit 2 units apart: x -2 to 2 gives column 0 to 2 and z 0 to -4 gives row 0 to 2,
		// so (2, 0, -4) is cell 8. Piece 7 is not in the list, so the cell left at 0 is the gap.
		int[] celulas = new int[9];
		foreach (int p in new[] { 1, 2, 3, 4, 5, 6, 8, 9 }) {
			Vector3 v = Objeto("p" + p).transform.position;
			celulas[Mathf.RoundToInt(-v.z / 2) * 3 + Mathf.RoundToInt(v.x / 2) + 1] = p;
		}
		return celulas;
	}

	// Shortest arrow sequence to the solved board, or null when there is none.
	static List<string> Resolve(int[] inicio) {
		// Breadth-first search over nine-digit boards whose solved form has the gap in piece 7's
		// place; anterior keeps each board's predecessor and arrow, so the path found is a
		// shortest one. A start equal to the target gives an empty list; null means the search ran
		// out, as it does for half of all orders.
		string alvo = "1234560" + "89", partida = string.Concat(inicio);
		var anterior = new Dictionary<string, KeyValuePair<string, string>> { { partida, default(KeyValuePair<string, string>) } };
		var fila = new Queue<string>(new[] { partida });
		var setas = new[] { new { tecla = "up", passo = 3 }, new { tecla = "down", passo = -3 }, new { tecla = "left", passo = 1 }, new { tecla = "right", passo = -1 } };
		while (fila.Count > 0 && !anterior.ContainsKey(alvo)) {
			string s = fila.Dequeue();
			int vazio = s.IndexOf('0');
			foreach (var seta in setas) {
				int outra = vazio + seta.passo;
				// Rows must not wrap: with the gap at 2, left would pick cell 3 on the next row,
				// which outra % 3 == 0 rejects; with the gap at 3, right would pick cell 2.
				if (outra < 0 || outra > 8 || (seta.passo == 1 && outra % 3 == 0) || (seta.passo == -1 && vazio % 3 == 0)) continue;
				char[] c = s.ToCharArray();
				c[vazio] = c[outra];
				c[outra] = '0';
				string t = new string(c);
				if (anterior.ContainsKey(t)) continue;
				anterior[t] = new KeyValuePair<string, string>(s, seta.tecla);
				fila.Enqueue(t);
			}
		}
		if (!anterior.ContainsKey(alvo)) return null;
		var caminho = new List<string>();
		for (string s = alvo; s != partida; s = anterior[s].Key) caminho.Insert(0, anterior[s].Value);
		return caminho;
	}

	[Fact]
	public void PuzzleIsSolvableSlidesCountsMovesRunsTheClockAndIsWon() {
		Engine.Load("quebra_cabeca");
		Frames(1);
		int[] tabuleiro = Tabuleiro();
		Assert.Equal(0, tabuleiro[8]);
		List<string> solucao = Resolve(tabuleiro);
		Assert.NotNull(solucao);

		// Nothing is to the right of the gap in the last column: no piece moves and input stays open.
		Frames(1, "left");
		Assert.Equal(tabuleiro, Tabuleiro());
		GameObject p = Objeto("p" + tabuleiro[5]);
		// Down moves the piece above the gap into cell 8 at (2, 0, -4), and 30 frames let the
		// slide, the move count and the clock catch up.
		Frames(1, "down");
		Frames(30);
		Assert.Equal(new Vector3(2, 0, -4), p.transform.position);
		Assert.Equal("Movimentos: 1", Objeto("movimentos").guiText.text);
		Assert.Equal("Tempo: 00:01", Objeto("tempo").guiText.text);
		Assert.Contains("sound peca", saida.ToString());

		GUIText tempo = Objeto("tempo").guiText;
		// Twenty frames after each arrow let the slide end before the next key; the last move
		// writes VENCEU after the time and returns to the beach.
		foreach (string seta in Resolve(Tabuleiro())) {
			Frames(1, seta);
			Frames(20);
		}
		Assert.EndsWith(" VENCEU!!!", tempo.text);
		Assert.Equal("praia", Engine.level);
	}

	[Fact]
	public void GizmosDrawTheFlagAndStartPointIcons() {
		Engine.Load("praia");
		Exemplo.Executa("gizmos");
		Assert.Contains("icon pontoInicial.png at (0.0, 0.0, 0.0)", saida.ToString());
		Assert.Contains("icon flag.png at (24.0, 0.0, 0.0)", saida.ToString());
	}
}
