// What the tests share: a level built by the host's builders, played by typed commands, its screen lines
// caught, and no script error counted by the end of the test.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class Test_Sto : IDisposable
{
	readonly TextWriter p_sortie = Console.Out;
	StringWriter p_ecran;

	protected void Demarrer(int p_niveau, int p_mode = 0, int p_couleur = 0)
	{
		// The level reads these choices when it starts, so they are set before it is built.
		Main_Manager.s_mm_choix_mode = p_mode;
		Main_Manager.s_mm_choix_couleur = p_couleur;
		Main_Manager.s_mm_choix_couleur_tmp = p_couleur;
		// A fixed seed makes random picks repeat from one run to the next.
		UnityEngine.Random.seed = 1;
		// A new capture for each start, so Ecran sees only what came after it.
		p_ecran = new StringWriter();
		Console.SetOut(p_ecran);
		// The error stream is discarded. Script errors are instead counted in PlayerLoop.errors
		// and checked in Dispose.
		Console.SetError(TextWriter.Null);
		Hote.Demarrer(p_niveau);
	}

	protected static void Jouer(params string[] p_commandes)
	{
		foreach (string v_commande in p_commandes)
			Hote.Commande(v_commande);
	}

	// The screen lines that hold this text, time left out.
	protected string[] Ecran(string p_texte)
	{
		// Each line's first word, the time, is cut off. A line with no space is kept whole, since
		// IndexOf gives -1.
		return p_ecran.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Contains(p_texte)).Select(l => l.Substring(l.IndexOf(' ') + 1)).ToArray();
	}

	// The object of that name, the shown one where several bear it.
	protected static GameObject Objet(string p_nom)
	{
		// First throws when no object bears the name.
		return PlayerLoop.Objects.Where(o => o.name == p_nom).OrderBy(o => o.guiTexture != null && o.guiTexture.enabled ? 0 : 1).First();
	}

	protected static string Texture_De(string p_nom)
	{
		return Objet(p_nom).guiTexture.texture.name;
	}

	protected static Partie Partie { get { return Main_Script.s_partie; } }

	// The pointer over this point of the field, for the game's camera.
	protected static void Pointer(Vector3 p_monde)
	{
		float v_taille = Camera.main.orthographicSize;
		// The field maps onto a 1024×768, 4:3 screen, so the world origin gives "mouse 512 384".
		// Invariant format keeps '.' as the decimal mark.
		Jouer(FormattableString.Invariant($"mouse {1024 * (0.5f + p_monde.x / (2 * v_taille * 4 / 3f))} {768 * (0.5f + p_monde.y / (2 * v_taille))}"));
	}

	public void Dispose()
	{
		// Output is restored before the assert, so a failure does not leave the console
		// redirected.
		Console.SetOut(p_sortie);
		Assert.Equal(0, PlayerLoop.errors);
	}
}
