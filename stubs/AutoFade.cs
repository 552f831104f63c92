// Small replacement for the AutoFade script, written from the game's calls: it loads the level through
// the engine stand-in. The fade itself is drawing, which the stand-in does not do.
using UnityEngine;

public class AutoFade {
	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color fadeColor) {
		Application.LoadLevel(level);
	}
}
