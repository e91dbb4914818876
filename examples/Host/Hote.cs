// The host's start: level 0, then frames and the player's input, one typed command a line (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Hote
{
	/// <summary>
	/// The object the pointer is over, set by "over" and cleared by "exit" and Demarrer; it gets
	/// OnMouseOver each frame and OnMouseDown on a click only while Montre holds for it.
	/// </summary>
	static GameObject s_survol;

	public static void Main()
	{
		Demarrer(0);
		string v_ligne;
		while (!Application.quitRequested && (v_ligne = Console.ReadLine()) != null)
			Commande(v_ligne);
	}

	public static void Demarrer(int p_niveau)
	{
		// The world is emptied before the builders are registered again, and Load then looks the
		// level up among them.
		PlayerLoop.Reset();
		s_survol = null;
		Niveaux.Enregistrer();
		PlayerLoop.Load(p_niveau);
	}

	public static void Commande(string p_ligne)
	{
		string[] v_mots = p_ligne.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (v_mots.Length == 0)
			return;
		float Nombre(int i) => float.Parse(v_mots[i], CultureInfo.InvariantCulture);
		switch (v_mots[0])
		{
			case "wait":
				// Seconds become whole frames: "wait 1" gives 1 / 0.02 = 50 frames, while "wait
				// 0.01" rounds to 0 and runs none.
				for (int i = 0; i < Math.Round(Nombre(1) / PlayerLoop.FrameTime) && !Application.quitRequested; i++)
					Image();
				break;
			case "mouse":
				Input.mousePosition = new Vector3(Nombre(1), Nombre(2), 0);
				break;
			case "over":
				// Among objects of this name, one that Montre shows comes first, and an unknown
				// name gives null. The previous object gets OnMouseExit only when the pointer
				// moves to another one.
				GameObject v_element = PlayerLoop.Objects.Where(o => o.name == v_mots[1]).OrderBy(o => Montre(o) ? 0 : 1).FirstOrDefault();
				if (s_survol != null && s_survol != v_element)
					s_survol.SendMessage("OnMouseExit");
				s_survol = v_element;
				break;
			case "exit":
				if (s_survol != null)
					s_survol.SendMessage("OnMouseExit");
				s_survol = null;
				break;
			case "click":
				Input.PressMouseButton();
				if (Montre(s_survol))
					s_survol.SendMessage("OnMouseDown");
				Image();
				Image();
				break;
			case "key":
				Input.PressKey(Enum.Parse<KeyCode>(v_mots[1]));
				Image();
				break;
			case "button":
				Input.PressButton(v_mots[1]);
				Image();
				break;
			case "axis":
				// Every word between the command and the last one forms the axis name: "axis Mouse
				// ScrollWheel 0.5" sets "Mouse ScrollWheel" to 0.5.
				Input.SetAxis(string.Join(" ", v_mots.Skip(1).Take(v_mots.Length - 2)), Nombre(v_mots.Length - 1));
				break;
			default:
				Console.Error.WriteLine("unknown command: " + p_ligne);
				break;
		}
	}

	// One frame; the GUI element under the pointer gets OnMouseOver while it is shown.
	static void Image()
	{
		if (Montre(s_survol))
			s_survol.SendMessage("OnMouseOver");
		PlayerLoop.Frame();
	}

	static bool Montre(GameObject p_element)
	{
		// Shown means the object and all its parents are active and it has an enabled GUITexture
		// or GUIText.
		return p_element != null && p_element.active && ((p_element.guiTexture != null && p_element.guiTexture.enabled) || (p_element.guiText != null && p_element.guiText.enabled));
	}
}
