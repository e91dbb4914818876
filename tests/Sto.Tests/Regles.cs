/*
 * Checks the game rules by calling Partie's methods directly on a freshly built level, with at
 * most a frame played between calls, instead of waiting for timers to fire them. The tests edit
 * the arrays and states that Partie's getters hand out, then call the method that reads them, such
 * as MAJ_Nbr_Race_Alive after changing species counts, and read the counts, saturation, score and
 * texts it leaves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Regles : Test_Sto
{
	// A game of that mode after its first frame.
	void Partie_Arretee(int p_mode = 0)
	{
		Demarrer(3, p_mode);
		// One 0.02 s frame builds the beings before the direct calls; further frames run only when
		// a test plays them.
		Jouer("wait 0.02");
	}

	[Fact]
	public void Especes_en_vie_fixent_le_multiplicateur_et_la_fin_sous_deux()
	{
		Partie_Arretee();
		int[] v_races = Partie.Get_Tab_Race();
		// Species 6 with 3 beings makes three alive and a multiplier of 2; MAJ_Nbr_Race_Alive must
		// run after the edit to see it.
		v_races[6] = 3;
		Partie.MAJ_Nbr_Race_Alive();
		Assert.Equal(3, Partie.Get_Nbr_Race_Alive());
		Assert.Equal("2", Objet("GUIText_Multiplicateur").guiText.text);
		Assert.True(Partie.Get_Etat_Partie());
		for (int i = 0; i < 8; i++)
			v_races[i] = i == 6 ? 1 : 0;
		Partie.MAJ_Nbr_Race_Alive();
		Assert.Equal("GAME OVER\nOnly One\nSpecies Left", Objet("GUIText_Game_Over").guiText.text);
		Assert.False(Partie.Get_Etat_Partie());
	}

	[Fact]
	public void Ponte_et_eclosion_reprennent_une_place_libre_sinon_ajoutent()
	{
		Partie_Arretee();
		Etre v_etre = Partie.Get_Tab_Etre()[0];
		Partie.Ponte(v_etre);
		Partie.Ponte(v_etre);
		Assert.Equal(2, Partie.Get_Tab_Oeuf().Count);
		// Each laying adds an egg and 1/6: two beings and two eggs give 2 + 2/6, and the species
		// holds 1 + 2 = 3.
		Assert.Equal(2 + 2 / 6f, Partie.Get_Saturation(), 4);
		Assert.Equal(3, Partie.Get_Tab_Race()[v_etre.Get_Race()]);
		// An egg set to state 0 frees its slot, so the next laying reuses index 0, named "0", in
		// state 1, and the list stays at 2.
		Partie.Get_Tab_Oeuf()[0].Set_Etat(0);
		Partie.Ponte(v_etre);
		Assert.Equal(2, Partie.Get_Tab_Oeuf().Count);
		Assert.Equal("0", Partie.Get_Tab_Oeuf()[0].Get_GO().name);
		Assert.Equal(1, Partie.Get_Tab_Oeuf()[0].Get_Etat());

		// Hatching adds a being at 1 and takes the egg's 1/6: 2 + 3/6 + 1 − 1/6 = 2 + 8/6, scoring
		// 100 at multiplier 1.
		Partie.Eclosion(Partie.Get_Tab_Oeuf()[1]);
		Assert.Equal(3, Partie.Get_Tab_Etre().Count);
		Assert.Equal(v_etre.Get_Race(), Partie.Get_Tab_Etre()[2].Get_Race());
		Assert.Equal(2 + 8 / 6f, Partie.Get_Saturation(), 4);
		Assert.Equal("100", Objet("GUIText_Score").guiText.text);
		// With species 5 made alive the multiplier becomes 2, and a being set to state 0 frees
		// slot 1, which the hatch reuses: the list stays at 3 and the score reaches 100 + 200 =
		// 300.
		Partie.Get_Tab_Race()[5] = 1;
		Partie.MAJ_Nbr_Race_Alive();
		Partie.Get_Tab_Etre()[1].Set_Etat(0);
		Partie.Eclosion(Partie.Get_Tab_Oeuf()[0]);
		Assert.Equal(3, Partie.Get_Tab_Etre().Count);
		Assert.Equal("1", Partie.Get_Tab_Etre()[1].Get_GO().name);
		Assert.Equal(300, Partie.Get_Score());
	}

	[Fact]
	public void Collision_ne_mange_qu_un_oeuf_mur_d_une_autre_espece()
	{
		Partie_Arretee();
		Etre v_etre = Partie.Get_Tab_Etre()[0], v_autre = Partie.Get_Tab_Etre()[1];
		Partie.Ponte(v_etre);
		Partie.Ponte(v_autre);
		Oeuf v_meme = Partie.Get_Tab_Oeuf()[0], v_proie = Partie.Get_Tab_Oeuf()[1];
		v_meme.Set_Etat(2);
		v_etre.Set_PV_Actuels(3);
		// The being at index 0 is checked against egg 0, then egg 1: its own species' egg is left,
		// and so is a just-laid egg of another species in state 1.
		Partie.Verif_Collision_Etre(0, 0);
		Assert.Equal(2, v_meme.Get_Etat());
		Partie.Verif_Collision_Etre(0, 1);
		Assert.Equal(1, v_proie.Get_Etat());
		Assert.Equal(3, v_etre.Get_PV_Actuels());
		v_proie.Set_Etat(3);
		float v_saturation = Partie.Get_Saturation();
		// In state 3 the other species' egg is eaten: state 4, points 3 to 7, that species down to
		// 1 and saturation down 1/6.
		Partie.Verif_Collision_Etre(0, 1);
		Assert.Equal(4, v_proie.Get_Etat());
		Assert.Equal(7, v_etre.Get_PV_Actuels());
		Assert.Equal(1, Partie.Get_Tab_Race()[v_autre.Get_Race()]);
		Assert.Equal(v_saturation - 1 / 6f, Partie.Get_Saturation(), 4);
	}

	[Fact]
	public void Influence_du_pulse_sur_les_oeufs_et_les_etres()
	{
		Partie_Arretee();
		Partie.Ponte(Partie.Get_Tab_Etre()[0]);
		GameObject v_oeuf = Partie.Get_Tab_Oeuf()[0].Get_GO(), v_etre = Partie.Get_Tab_Etre()[1].Get_GO();
		// The avatar sits 2 units left of the egg, and without a pulse the egg gets no speed.
		Partie.Get_Avatar().transform.position = v_oeuf.transform.position - new Vector3(2, 0, 0);
		Partie.Calcul_Influence_Oeuf(0);
		Assert.Equal(0, v_oeuf.rigidbody.velocity.x);
		Partie.Set_Etat_Pulse(true);
		Partie.Set_Timer_Pulse(0.5f);
		Partie.Set_Etat_Avatar(1);
		// With the pulse on, avatar state 1 pushes the egg along +x at 0.1; two calls in state 2
		// end at −0.1, each adding 0.1 toward the avatar, and y stays 0 since the avatar is level
		// with the egg.
		Partie.Calcul_Influence_Oeuf(0);
		Assert.Equal(0.1f, v_oeuf.rigidbody.velocity.x, 4);
		Partie.Set_Etat_Avatar(2);
		Partie.Calcul_Influence_Oeuf(0);
		Partie.Calcul_Influence_Oeuf(0);
		Assert.Equal(-0.1f, v_oeuf.rigidbody.velocity.x, 4);
		Assert.Equal(0, v_oeuf.rigidbody.velocity.y);

		// With the avatar 2 units above the being, state 2 gives +0.1 along y, then state 1 takes
		// it back to 0.
		Partie.Get_Avatar().transform.position = v_etre.transform.position + new Vector3(0, 2, 0);
		Partie.Calcul_Influence_Etre(1);
		Assert.Equal(0.1f, v_etre.rigidbody.velocity.y, 4);
		Partie.Set_Etat_Avatar(1);
		Partie.Calcul_Influence_Etre(1);
		Assert.Equal(0, v_etre.rigidbody.velocity.y, 4);
		// With the avatar on the being the call adds no speed, and with the pulse off nothing
		// changes either.
		Partie.Get_Avatar().transform.position = v_etre.transform.position;
		Partie.Calcul_Influence_Etre(1);
		Assert.Equal(0, v_etre.rigidbody.velocity.y, 4);
		Partie.Set_Etat_Pulse(false);
		Partie.Get_Avatar().transform.position = new Vector3(0, 0, 0);
		Partie.Calcul_Influence_Etre(1);
		Assert.Equal(0, v_etre.rigidbody.velocity.x, 4);
	}

	[Fact]
	public void Passage_de_strate_sous_et_au_dessus_du_seuil_puis_consolidation()
	{
		Partie_Arretee();
		Transition_Masque v_masque = Objet("Masque_Strate").GetComponent<Transition_Masque>();
		// 9.9 is below the threshold of 10; 10 crosses it, and the next threshold becomes 22.5,
		// that is 10 × 2.25.
		Partie.Set_Saturation(9.9f);
		Partie.Verif_Passage_Strate();
		Assert.Equal(0, Partie.Get_Strate());
		Assert.Equal(0, v_masque.Get_Etat_Transition());
		Partie.Set_Saturation(10);
		Partie.Verif_Passage_Strate();
		Assert.Equal(1, Partie.Get_Strate());
		Assert.Equal(22.5f, Partie.Get_Saturation_Next_Strate(), 4);
		Assert.Equal(1, v_masque.Get_Etat_Transition());
		int v_race = Partie.Get_Next_Race();
		float v_temps = Partie.Get_Timer_Partie();
		// Transition state 2 makes the next check consolidate: the mask closes, 15 s are added,
		// the new species counts 1, four beings join to make 6 and saturation goes from 10 to 14.
		v_masque.Set_Etat_Transition(2);
		Partie.Verif_Passage_Strate();
		Assert.Equal(0, v_masque.Get_Etat_Transition());
		Assert.Equal(v_temps + 15, Partie.Get_Timer_Partie(), 3);
		Assert.Equal(1, Partie.Get_Tab_Race()[v_race]);
		Assert.Equal(6, Partie.Get_Tab_Etre().Count);
		Assert.Equal(14, Partie.Get_Saturation(), 4);
	}

	[Fact]
	public void Prochaine_espece_choisie_parmi_les_absentes()
	{
		Partie_Arretee();
		int[] v_races = Partie.Get_Tab_Race();
		// With species 5 the only one absent, five draws all give 5, and the mask shows
		// strate_bbg_20, image 5 × 4 + 0 at this saturation.
		for (int i = 0; i < 8; i++)
			v_races[i] = i == 5 ? 0 : 1;
		for (int i = 0; i < 5; i++)
		{
			Partie.Determine_Next_Race();
			Assert.Equal(5, Partie.Get_Next_Race());
		}
		Assert.Equal("strate_bbg_20", Ecran("Masque_Strate: texture").Last().Split(' ').Last());
		// Once species 5 is present too, the call still leaves 5.
		v_races[5] = 1;
		Partie.Determine_Next_Race();
		Assert.Equal(5, Partie.Get_Next_Race());
	}

	[Fact]
	public void Reset_garde_un_etre_par_espece_et_la_suivante()
	{
		Partie_Arretee(2);
		Partie.Ponte(Partie.Get_Tab_Etre()[0]);
		Jouer("wait 0.02");
		int[] v_races = Partie.Get_Tab_Race();
		// The kept species are those alive plus the next one, taken before the reset; the array is
		// the one the game keeps, so it shows the counts after the reset.
		int[] v_gardees = Enumerable.Range(0, 8).Where(i => v_races[i] > 0 || i == Partie.Get_Next_Race()).ToArray();
		GameObject v_ancien = Partie.Get_Tab_Etre()[0].Get_GO();
		// Transition state 2 resets on the next frame: one being per kept species in species
		// order, no eggs, saturation 3, each kept species at 1, and the old objects destroyed.
		Objet("Masque_Strate").GetComponent<Transition_Masque>().Set_Etat_Transition(2);
		Jouer("wait 0.02");
		Assert.Equal(3, v_gardees.Length);
		Assert.Equal(v_gardees, Partie.Get_Tab_Etre().Select(e => e.Get_Race()));
		Assert.Empty(Partie.Get_Tab_Oeuf());
		Assert.Equal(3, Partie.Get_Saturation());
		Assert.Equal(v_gardees, Enumerable.Range(0, 8).Where(i => v_races[i] == 1));
		Assert.True(v_ancien == null);
		Assert.Equal(3, Partie.Get_Nbr_Race_Alive());
	}

	[Fact]
	public void Boucles_de_musique_aux_bornes()
	{
		Partie_Arretee();
		Audio_Race v_race = Objet("Audio_Race").GetComponent<Audio_Race>();
		// For species counts, 0 to 3 give loop 0, 4 and 5 give 1, 6 and 7 give 2, and 8 gives 3.
		Assert.Equal(new[] { 0, 0, 0, 0, 1, 1, 2, 2, 3 }, Enumerable.Range(0, 9).Select(v_race.Find_Next_Loop));
		Audio_Saturation v_saturation = Objet("Audio_Saturation").GetComponent<Audio_Saturation>();
		// The saturation loop is the quarter of the threshold reached: against 10, 2.49 gives 0,
		// 2.5 gives 1, 7.5 gives 3, and 12, past the threshold, stays at 3.
		Assert.Equal(new[] { 0, 0, 1, 1, 2, 2, 3, 3 }, new[] { 0, 2.49f, 2.5f, 4.99f, 5, 7.49f, 7.5f, 12 }.Select(s => v_saturation.Find_Next_Loop(s, 10)));
	}

	[Fact]
	public void Timer_s_ecrit_en_minutes_et_secondes_sur_deux_chiffres()
	{
		Partie_Arretee();
		// 245.5 s is 4 min 5.5 s, shown as "4 : 05" with the seconds on two digits; 70.5 s shows
		// "1 : 10".
		Partie.Set_Timer_Partie(245.5f);
		Jouer("wait 0.02");
		Assert.Equal("4 : 05", Objet("GUIText_Temps_Restant").guiText.text);
		Partie.Set_Timer_Partie(70.5f);
		Jouer("wait 0.02");
		Assert.Equal("1 : 10", Objet("GUIText_Temps_Restant").guiText.text);
	}
}
