/*
 * Drives one egg: it grows in from zero scale, then a coroutine steps its Oeuf record, found by
 * parsing the object name as an index, through states while counting down the gestation timer and
 * swapping textures: 2 shows growth frames, 3 blinks then hatches via Eclosion, 4 shrinks away,
 * and 0 destroys the egg object.
 */
using System;
using UnityEngine;

[Serializable]
public class Oeuf_MAJ : MonoBehaviour
{
	private int pr_indice_oeuf;

	private Oeuf pr_oeuf;

	public virtual void Awake()
	{
		transform.localScale = new Vector3(0, 0, 0);
		StartCoroutine(Activation_Collider());
	}

	public virtual System.Collections.IEnumerator Activation_Collider()
	{
		float v_timer = 0;
		while (v_timer <= 0.5f)
		{
			// Scale gains half the frame time, reaching 0.5 after about one second, by which time
			// Start has set pr_oeuf, which the state change below needs.
			v_timer += Time.deltaTime / 2;
			transform.localScale = new Vector3(v_timer, v_timer, v_timer);
			yield return null;
		}
		transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		pr_oeuf.Set_Etat(2);
	}

	public virtual void Start()
	{
		pr_indice_oeuf = UnityScript.Lang.UnityBuiltins.parseInt(transform.name);
		pr_oeuf = Main_Script.s_partie.Get_Tab_Oeuf()[pr_indice_oeuf];
		StartCoroutine(Gestion_Oeuf());
	}

	public virtual System.Collections.IEnumerator Gestion_Oeuf()
	{
		int v_stade_anim = 0;
		while (pr_oeuf.Get_Etat() != 0)
		{
			while (pr_oeuf.Get_Etat() == 2 && pr_oeuf.Get_Timer_Gestation() > 8f)
			{
				pr_oeuf.Set_Timer_Gestation(pr_oeuf.Get_Timer_Gestation() - Time.deltaTime);
				// Growth frames switch as the timer passes 15, 14, down to 8; each race owns 8
				// textures, so race 1 starts at index 8.
				if (pr_oeuf.Get_Timer_Gestation() < 15 - v_stade_anim)
				{
					pr_oeuf.Get_GO().renderer.material.SetTexture("_MainTex", Main_Script.s_partie.Get_Tab_Texture_Oeuf()[v_stade_anim + pr_oeuf.Get_Race() * 8]);
					v_stade_anim++;
				}
				yield return null;
			}
			if (pr_oeuf.Get_Etat() == 2)
			{
				pr_oeuf.Set_Etat(3);
			}
			while (pr_oeuf.Get_Etat() == 3)
			{
				v_stade_anim = 10;
				while (pr_oeuf.Get_Etat() == 3 && pr_oeuf.Get_Timer_Gestation() > 3f)
				{
					pr_oeuf.Set_Timer_Gestation(pr_oeuf.Get_Timer_Gestation() - Time.deltaTime);
					// Between timer 8 and 3 the texture alternates every half second between the
					// race's two blink frames.
					if (pr_oeuf.Get_Timer_Gestation() < v_stade_anim * 0.5f + 3f)
					{
						if (v_stade_anim % 2 == 0)
						{
							pr_oeuf.Get_GO().renderer.material.SetTexture("_MainTex", Main_Script.s_partie.Get_Tab_Texture_Oeuf_Blink()[pr_oeuf.Get_Race() * 2 + 1]);
						}
						else
						{
							pr_oeuf.Get_GO().renderer.material.SetTexture("_MainTex", Main_Script.s_partie.Get_Tab_Texture_Oeuf_Blink()[pr_oeuf.Get_Race() * 2]);
						}
						v_stade_anim--;
					}
					yield return null;
				}
				v_stade_anim = 2;
				while (pr_oeuf.Get_Etat() == 3 && pr_oeuf.Get_Timer_Gestation() > 0)
				{
					pr_oeuf.Set_Timer_Gestation(pr_oeuf.Get_Timer_Gestation() - Time.deltaTime);
					// Three hatching frames show as the timer passes 2, 1 and 0, indexed from race
					// times 3.
					if (pr_oeuf.Get_Timer_Gestation() < v_stade_anim)
					{
						pr_oeuf.Get_GO().renderer.material.SetTexture("_MainTex", Main_Script.s_partie.Get_Tab_Texture_Oeuf_Eclosion()[2 - v_stade_anim + pr_oeuf.Get_Race() * 3]);
						v_stade_anim--;
					}
					yield return null;
				}
				if (pr_oeuf.Get_Etat() == 3 && pr_oeuf.Get_Timer_Gestation() < 0)
				{
					Main_Script.s_partie.Eclosion(pr_oeuf);
					pr_oeuf.Set_Etat(0);
				}
			}
			if (pr_oeuf.Get_Etat() == 4)
			{
				float v_timer = 0.5f;
				while (v_timer >= 0)
				{
					v_timer -= Time.deltaTime / 2;
					transform.localScale = new Vector3(v_timer, v_timer, v_timer);
					yield return null;
				}
				pr_oeuf.Set_Etat(0);
			}
			// Each pass keeps 1 - 1/deceleration of the velocity, e.g. 90% for a deceleration of
			// 10; it runs only on frames no inner loop is holding.
			pr_oeuf.Get_GO().rigidbody.velocity = pr_oeuf.Get_GO().rigidbody.velocity - pr_oeuf.Get_GO().rigidbody.velocity / pr_oeuf.Get_Deceleration();
			yield return null;
		}
		Destroy(pr_oeuf.Get_GO());
	}

	public virtual void Main()
	{
	}
}
