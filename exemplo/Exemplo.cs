// The example host: it plays the engine's part for the game on the engine stand-in. It builds the objects
// that each level's scripts use (art is blank), starts at the level named by its argument (menu when
// none), and runs the commands typed on standard input, one a line, until Quit or the end of input.
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using UnityEngine;

public static class Exemplo {

	/// <summary>
	/// Prepara must come before Load, which looks the name up in Engine.levels and throws for a
	/// name with no builder. The loop ends once a script calls Application.Quit, which sets
	/// Engine.quit, or when standard input runs out.
	/// </summary>
	public static void Main(string[] args) {
		Prepara();
		Engine.Load(args.Length > 0 ? args[0] : "menu");
		string linha;
		while (!Engine.quit && (linha = Console.ReadLine()) != null)
			Executa(linha.Trim());
	}

	// Creates the save database from the schema when missing, and registers the levels.
	public static void Prepara() {
		// Opens or creates maracatux.db in the current directory and runs all of schema.sql, read
		// from the program's own directory, as one command at every start.
		using (SqliteConnection conn = new SqliteConnection("Data Source=./maracatux.db")) {
			conn.Open();
			SqliteCommand command = conn.CreateCommand();
			command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
			command.ExecuteNonQuery();
		}
		// Each builder only creates objects. Engine.Load clears the old ones first, and the new
		// scripts get Awake and Start in the first frame run after it.
		Engine.levels["menu"] = Menu;
		Engine.levels["praia"] = Praia;
		Engine.levels["quebra_cabeca"] = QuebraCabeca;
	}

	public static void Executa(string linha) {
		// The first word is the command and resto is the rest of the line kept whole, so names
		// with spaces, such as Main Camera, work for click, point and show.
		string[] partes = linha.Split(new[] { ' ' }, 2);
		string resto = partes.Length > 1 ? partes[1] : "";
		switch (partes[0]) {
			case "hold":
				// The count is the last word and the keys come before it, joined by +. For
				// example, "hold right+up 10" gives k = 8, 10 frames, and the keys right and up.
				int k = resto.LastIndexOf(' ');
				Frames(int.Parse(resto.Substring(k + 1)), resto.Substring(0, k).Split('+'));
				break;
			case "press":
				// Runs one frame with these keys held. A key already held in the previous frame
				// does not count as pressed again, so a second "press right" gives no GetKeyDown.
				Engine.Frame(resto.Split('+'));
				break;
			case "wait":
				Frames(int.Parse(resto));
				break;
			case "click":
				// An active object of that name gets OnMouseDown at once, outside any frame. Any
				// other text is taken as a GUI button caption: GUI.Button reports it as clicked
				// during the OnGUI of the frame run next, and the engine clears it after that
				// frame.
				GameObject alvo = GameObject.Find(resto);
				if (alvo != null)
					alvo.SendMessage("OnMouseDown");
				else
					Engine.clickedButton = resto;
				Engine.Frame();
				break;
			case "point":
				// The hovered object gets OnMouseOver in every later frame while it is active. A
				// name with no active object clears it without sending OnMouseExit.
				Engine.hovered = GameObject.Find(resto);
				break;
			case "away":
				if (Engine.hovered != null)
					Engine.hovered.SendMessage("OnMouseExit");
				Engine.hovered = null;
				break;
			case "show":
				// Lists Engine.objects, inactive ones included and marked so. An empty name lists
				// every object.
				foreach (GameObject g in Engine.objects.Where(g => resto == "" || g.name == resto))
					Console.WriteLine(Descreve(g));
				break;
			case "gizmos":
				foreach (GameObject g in Engine.Ativos())
					g.SendMessage("OnDrawGizmos");
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + linha);
				break;
		}
	}

	public static void Frames(int n, params string[] keys) {
		// The keys stay held for all n frames, so only the first frame counts them as pressed. The
		// loop stops early once a script quits.
		for (int i = 0; i < n && !Engine.quit; i++)
			Engine.Frame(keys);
	}

	public static string Descreve(GameObject g) {
		string s = g.name + " " + g.transform.position + " rotation " + g.transform.rotation.eulerAngles;
		if (g.animation != null && g.animation.playing != null)
			s += " playing " + g.animation.playing.name;
		if (g.GetComponent<TextMesh>() != null)
			s += " text \"" + g.GetComponent<TextMesh>().text + "\"";
		if (g.guiText != null)
			s += " text \"" + g.guiText.text + "\"";
		if (g.GetComponent<Camera>() != null)
			s += " fieldOfView " + g.GetComponent<Camera>().fieldOfView;
		if (g.renderer != null)
			s += (g.renderer.enabled ? " shown " : " hidden ") + g.renderer.material.color;
		return s + (g.activeSelf ? " active" : " inactive");
	}

	static GameObject Objeto(string nome, float x, float y, float z, string tag = "Untagged") {
		// The GameObject constructor adds the object to Engine.objects, so everything made here
		// belongs to the level being built.
		GameObject g = new GameObject(nome) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static Collider Caixa(GameObject g, float x, float y, float z, bool gatilho) {
		// The box is centred on the object and size is its full extent, so 1, 2, 1 reaches half a
		// unit each way in x and z and one unit up and down. A trigger only reports overlaps; a
		// solid box also stops CharacterController moves.
		Collider c = g.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = gatilho;
		return c;
	}

	static void Som(GameObject g, string clip) {
		g.AddComponent<AudioSource>().clip = new AudioClip(clip);
	}

	static TextMesh Texto(string nome, float x) {
		return Objeto(nome, x, 5, 0).AddComponent<TextMesh>();
	}

	static void Menu() {
		GameObject camera = Objeto("Main Camera", 0, 1, -10, "MainCamera");
		camera.AddComponent<Camera>();
		camera.transform.rotation = Quaternion.Euler(0, 3, 0);
		string[] botoes = { "button_new_game", "button_load_game", "button_options", "button_about", "button_quit",
			"button_back_from_help", "button_back_from_options", "button_back_from_load", "text_site" };
		for (int i = 0; i < botoes.Length; i++) {
			// Buttons stand one unit apart downwards, from y = 0 down to text_site at y = -8.
			GameObject botao = Objeto(botoes[i], 0, -i, 0);
			botao.AddComponent<Renderer>();
			botao.AddComponent<MenuMouseHandler>();
		}
	}

	// The hero starts at the origin facing +x: fish, the cannon area, the checkpoint, a Krypo, the boss,
	// Wilber and the portal lie to its right; the barrel to its left, a crate ahead (+z), a hazard behind.
	static void Praia() {
		GameObject heroi = Objeto("maracatux", 0, 0, 0, "Player");
		heroi.transform.rotation = Quaternion.Euler(0, 90, 0);
		heroi.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
		// Every clip here is one second long at speed 1, so an event at time 1 fires as die ends.
		// IrParaCheckpoint is then sent to all of the hero's components.
		heroi.AddComponent<Animation>()["die"].AddEvent("IrParaCheckpoint", 1);
		Som(heroi, "maracatux_dor");
		ComportamentoMaracatux maracatux = heroi.AddComponent<ComportamentoMaracatux>();
		maracatux.velocidadeMovimento = 5;
		maracatux.velocidadePulo = 8;
		maracatux.gravidade = 20;
		maracatux.atrasoPadraoPulo = 0.1f;
		Objeto("ponto_inicial", 0, 0, 0).AddComponent<ComportamentoPonto>();

		GameObject hud = Objeto("HUD", 0, 5, 0);
		comportamentoHUD h = hud.AddComponent<comportamentoHUD>();
		maracatux.HUD = hud;
		h.maracatux = heroi;
		h.TMscore = Texto("score", 1);
		h.TMscore.gameObject.AddComponent<ComportamentoScore>();
		h.TMscoreShadow = Texto("score_sombra", 1);
		h.TMcontinue = Texto("continue", 3);
		h.TMcontinueShadow = Texto("continue_sombra", 3);
		h.cafe = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			h.cafe[i] = Objeto("cafe_" + (i + 1), 5 + i, 5, 0);
			h.cafe[i].AddComponent<Renderer>();
		}
		h.peixe = Objeto("peixeScore", 0, 5, 0);
		h.pena = Objeto("pena", -5, 5, 0);
		h.penaPoint = Objeto("penaPoint", -3, 5, 0);

		GameObject camera = Objeto("Main Camera", 0, 3, -10, "MainCamera");
		camera.AddComponent<Camera>();
		ComportamentoCameraPrincipal seguidora = camera.AddComponent<ComportamentoCameraPrincipal>();
		seguidora.objeto = heroi.transform;
		seguidora.zoomInMax = 50;
		seguidora.zoomOutMax = 70;
		seguidora.velocidadeZoom = 2;

		for (int i = 1; i <= 2; i++) {
			GameObject peixe = Objeto("peixe_" + i, 1 + 2 * i, 0, 0);
			Caixa(peixe, 1, 1, 1, true);
			peixe.AddComponent<ComportamentoPeixe>().clip = new AudioClip("peixe");
		}
		GameObject barril = Objeto("barril", -4, 0, 0, "barril");
		Caixa(barril, 1, 2, 1, false);
		barril.AddComponent<ComportamentoBarril>().clip = new AudioClip("barril_quebrando");
		GameObject caixote = Objeto("caixote", 0, 0, 4);
		Caixa(caixote, 1, 1, 1, false);
		caixote.AddComponent<Rigidbody>();
		// The hazard is a solid box tagged morte. The hero walking into it gets
		// OnControllerColliderHit rather than a trigger message.
		Caixa(Objeto("espinhos", 0, 0, -4, "morte"), 1, 1, 1, false);

		GameObject area = Objeto("area_1", 15, 0, 0, "area");
		Caixa(area, 10, 4, 20, true);
		area.AddComponent<ComportamentoAtivarArea>().minhaArea = 1;
		GameObject bala = Objeto("bala", 0, 0, 0);
		Caixa(bala, 0.5f, 0.5f, 0.5f, true);
		// ComportamentoBala, with its velocidadeBala, is copied field by field into each clone
		// that Instantiate makes from this object.
		bala.AddComponent<ComportamentoBala>().velocidadeBala = 10;
		Engine.objects.Remove(bala); // a prefab: kept out of the level, copied by Instantiate
		GameObject canhao = Objeto("canhao_1", 15, 0, 8, "area_1");
		// Turned 180 degrees about y, the cannon's forward points to -z, from z = 8 towards the
		// hero's line at z = 0. origem, one unit nearer, is a child: it moves with the cannon but
		// does not turn with it.
		canhao.transform.rotation = Quaternion.Euler(0, 180, 0);
		canhao.AddComponent<Animation>();
		Som(canhao, "tiro");
		GameObject origem = Objeto("origem", 15, 0, 7);
		origem.transform.parent = canhao.transform;
		ComportamentoCanhao tiro = canhao.AddComponent<ComportamentoCanhao>();
		tiro.bala = bala.transform;
		tiro.origem = origem.transform;
		tiro.atraso_fixo = 0.5f;

		// The barrier starts with its collider disabled, so it neither blocks nor triggers until a
		// script enables it.
		Caixa(Objeto("barreira_1", 21, 0, 0), 1, 4, 20, false).enabled = false;
		GameObject checkpoint = Objeto("checkpoint_1", 24, 0, 0);
		Caixa(checkpoint, 1, 4, 4, true);
		checkpoint.AddComponent<ComportamentoCheckPoint>().minhaArea = 1;
		Objeto("Posicao_1", 26, 0, 0).transform.parent = checkpoint.transform;
		Objeto("cp_1", 24, 0, 0).AddComponent<ComportamentoCP>();

		GameObject krypo = Objeto("krypo", 30, 0, 0, "inimigo");
		Caixa(krypo, 1, 1, 1, true);
		Animation animacao = krypo.AddComponent<Animation>();
		animacao["die"].AddEvent("somDor", 0.5f);
		animacao["die"].AddEvent("morrer", 1);
		Som(krypo, "krypo_dor");
		ComportamentoKrypo comportamento = krypo.AddComponent<ComportamentoKrypo>();
		comportamento.pInicial = Objeto("pInicial", 30, 0, 0);
		comportamento.pFinal = Objeto("pFinal", 34, 0, 0);
		// Sensors parented to the Krypo move with it: presenca sits a unit and a half ahead at
		// hero height, and ataque two units above it.
		GameObject presenca = Objeto("presenca", 31.5f, 0, 0);
		Caixa(presenca, 1, 2, 1, true);
		presenca.AddComponent<DetectaPresenca>().go = krypo;
		presenca.transform.parent = krypo.transform;
		GameObject ataque = Objeto("ataque", 30, 2, 0);
		Caixa(ataque, 1, 1, 1, true);
		ataque.AddComponent<DetectaAtaquePlayerComportamento>().go = krypo;
		ataque.transform.parent = krypo.transform;

		GameObject chefao = Objeto("krypo_chefao", 40, 0, 6);
		chefao.AddComponent<Animation>();
		chefao.AddComponent<ComportamentoKrypoChefao>();
		GameObject wilber = Objeto("wilber", 44, 0, 0);
		Caixa(wilber, 1, 2, 1, true);
		wilber.AddComponent<Animation>();
		wilber.AddComponent<ComportamentoWilber>();
		Caixa(Objeto("portal", 50, 0, 0), 1, 4, 4, true).gameObject.AddComponent<ComportamentoPortal>();

		Objeto("Pausa", 0, 0, 0).AddComponent<PausarJogo>();
		Objeto("GerenciadorMestre", 0, 0, 0).AddComponent<ComportamentoGerenciadorMestre>();
	}

	// All pieces start on one point; the manager's posicionaPecas lays them on the 3x3 board.
	static void QuebraCabeca() {
		Objeto("GerenciadorMovimentos", 0, 0, 0).AddComponent<GerenciaMovimentos>();
		// Eight pieces, p1 to p9 without p7, each a solid 2 by 2 box with a sound.
		foreach (int i in new[] { 1, 2, 3, 4, 5, 6, 8, 9 }) {
			GameObject peca = Objeto("p" + i, 0, 0, 0);
			Caixa(peca, 2, 1, 2, false);
			Som(peca, "peca");
			peca.AddComponent<MovePeca>();
		}
		GameObject movimentos = Objeto("movimentos", 0, 0, 0);
		movimentos.AddComponent<GUIText>();
		movimentos.AddComponent<ContadorMovimentos>();
		GameObject tempo = Objeto("tempo", 0, 0, 0);
		tempo.AddComponent<GUIText>();
		tempo.AddComponent<ContadorTempo>();
	}
}
