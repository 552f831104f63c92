using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a new save database made from the schema, with the game's output captured.
public abstract class Teste {
	protected readonly StringWriter saida = new StringWriter();

	protected Teste() {
		File.Delete("maracatux.db");
		Exemplo.Prepara();
		Console.SetOut(saida);
		Time.timeScale = 1;
		Engine.quit = false;
		comportamentoHUD.numVidas = 3;
		comportamentoHUD.numContinue = 3;
	}

	protected static GameObject Objeto(string nome) {
		return Engine.objects.Find(g => g.name == nome);
	}

	protected static Transform Heroi {
		get { return Objeto("maracatux").transform; }
	}

	protected static void Frames(int n, params string[] teclas) {
		Exemplo.Frames(n, teclas);
	}

	// How many lines of the game's output begin with this text.
	protected int Linhas(string inicio) {
		return saida.ToString().Split('\n').Count(l => l.StartsWith(inicio));
	}

	protected static string Tocando(string nome) {
		AnimationState s = Objeto(nome).animation.playing;
		return s == null ? null : s.name;
	}
}
