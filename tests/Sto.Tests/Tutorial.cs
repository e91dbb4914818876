/*
 * Plays the tutorial through scripted input and checks that each lesson waits for the player's
 * action before it advances. After the last lesson it checks that the next scene is loaded and
 * that the lesson texts were shown in order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Tutorial : Test_Sto
{
	[Fact]
	public void Tutorial_deroule_ses_lecons_et_attend_le_joueur()
	{
		Demarrer(2);
		Jouer("wait 80");
		Assert.Equal("Feed it.", Objet("GUIText_Tutorial_3").guiText.text);
		Assert.Equal("GUIText_Score: text \"100\"", Ecran("GUIText_Score: text").Single());
		// The extra wait checks that the lesson stays put until the player acts.
		Jouer("wait 5");
		Assert.Equal("Feed it.", Objet("GUIText_Tutorial_3").guiText.text);
		// Moving the mouse between these two points feeds the entity, which lets the tutorial move
		// on to zooming.
		Jouer("mouse 512 419", "wait 4", "mouse 512 279", "wait 50");
		Assert.Equal("Zoom out.", Objet("GUIText_Tutorial_2").guiText.text);
		Assert.Contains("GUIText_Multiplicateur: text \"X 2\"", Ecran("GUIText_Multiplicateur"));
		Jouer("axis Mouse ScrollWheel -1", "wait 1", "axis Mouse ScrollWheel 0", "wait 8");
		// An orthographic size of 12 or more counts as zoomed out.
		Assert.True(Camera.main.orthographicSize >= 12);
		Assert.Equal("Change it.", Objet("GUIText_Tutorial_3").guiText.text);
		Jouer("wait 5");
		Assert.Equal("Change it.", Objet("GUIText_Tutorial_3").guiText.text);
		// Clicking the first speed bar should set the time scale to 0.25.
		Jouer("over GUITexture_Barre_Vitesse_1", "click", "exit");
		Assert.Equal(0.25f, Time.timeScale);
		Jouer("over GUITexture_Barre_Vitesse_3", "wait 0.02", "exit");
		Assert.Equal("vitesse_off_bbg_2", Texture_De("GUITexture_Barre_Vitesse_3"));
		Jouer("wait 40");
		// Once the tutorial ends, scene index 1 is loaded and normal speed is restored.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		string[] v_lecons = { "This is you.", "You can move by moving the mouse.", "This is an entity.", "Entities lay eggs.",
			"Entities may be of different species.", "An entity must eat to survive.", "Here is a timer.",
			"Entities and eggs live in a circular space.", "When a space explodes, a new \\nspecies is released.",
			"You can zoom in and out using \\nthe mouse wheel.", "You are now ready to play Sto." };
		// Each logged line keeps only the text between its first quote and its trailing quote.
		string[] v_textes = Ecran("GUIText_Tutorial_1: text \"").Select(l => l.Substring(l.IndexOf('"') + 1).TrimEnd('"')).ToArray();
		// Unknown texts are filtered out, but the order must match and a repeated lesson would
		// fail.
		Assert.Equal(v_lecons, v_textes.Where(t => v_lecons.Contains(t)));
	}
}
