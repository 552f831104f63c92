// Small replacement for the iTween tweening script, written from the game's calls: only the members the
// game uses. A tween is a component on the tweened object that runs over its time on the engine
// stand-in's frames, in a straight line, ends exactly on its target and then sends its oncomplete.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	string tipo, oncomplete;
	float duracao, decorrido;
	Vector3 de, para;
	Quaternion rotacaoInicial;
	Color corInicial, corFinal;
	bool parado;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int k = 0; k + 1 < args.Length; k += 2)
			hash[args[k]] = args[k + 1];
		return hash;
	}

	// A new tween of the same kind on the object replaces the running one.
	static iTween Inicia(GameObject target, string tipo, float time) {
		foreach (iTween t in target.GetComponents<iTween>())
			if (t.tipo == tipo) t.Para();
		iTween novo = target.AddComponent<iTween>();
		novo.tipo = tipo;
		novo.duracao = time;
		return novo;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		MoveTo(target, (Vector3)args["position"], (float)args["time"]);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		// The same move asked for again, as from an Update, lets the running one go on.
		foreach (iTween atual in target.GetComponents<iTween>())
			if (atual.tipo == "move" && !atual.parado && atual.para == position)
				return;
		iTween t = Inicia(target, "move", time);
		t.de = target.transform.position;
		t.para = position;
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time) {
		iTween t = Inicia(target, "rotate", time);
		t.rotacaoInicial = target.transform.rotation;
		t.para = rotation;
	}

	// Starts at the given scale and ends at the object's own.
	public static void ScaleFrom(GameObject target, Hashtable args) {
		iTween t = Inicia(target, "scale", (float)args["time"]);
		t.para = target.transform.localScale;
		t.de = target.transform.localScale = (Vector3)args["scale"];
		t.oncomplete = (string)args["oncomplete"];
	}

	public static void ColorTo(GameObject target, Color color, float time) {
		iTween t = Inicia(target, "color", time);
		t.corInicial = target.renderer.material.color;
		t.corFinal = color;
	}

	// Meant to be called every frame: moves the colour one frame's share of the way to its target.
	public static void ColorUpdate(GameObject target, Color color, float time) {
		Material m = target.renderer.material;
		m.color = Color.Lerp(m.color, color, Time.deltaTime / time);
	}

	public static void Stop(GameObject target) {
		foreach (iTween t in target.GetComponents<iTween>())
			t.Para();
	}

	void Para() {
		parado = true;
		Destroy(this);
	}

	void Update() {
		if (parado)
			return;
		decorrido += Time.deltaTime;
		float t = decorrido / duracao;
		bool fim = t >= 1;
		if (tipo == "move")
			transform.position = fim ? para : Vector3.Lerp(de, para, t);
		else if (tipo == "scale")
			transform.localScale = fim ? para : Vector3.Lerp(de, para, t);
		else if (tipo == "rotate")
			transform.rotation = fim ? Quaternion.Euler(para) : Quaternion.Slerp(rotacaoInicial, Quaternion.Euler(para), t);
		else
			renderer.material.color = fim ? corFinal : Color.Lerp(corInicial, corFinal, t);
		if (fim) {
			Para();
			if (oncomplete != null)
				SendMessage(oncomplete);
		}
	}
}
