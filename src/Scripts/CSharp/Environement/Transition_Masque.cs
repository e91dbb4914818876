using UnityEngine;
using System.Collections;

[System.Serializable]
public class Transition_Masque : MonoBehaviour
{
	private int pr_etat_transition;
	
	public int Get_Etat_Transition()
	{
		return pr_etat_transition;
	}
	
	public void Set_Etat_Transition(int p_param)
	{
		pr_etat_transition = p_param;
	}

	// Use this for initialization
	public void Start()
	{
		pr_etat_transition = 0; //etat par defaut, 0-normal 1-transition 2-consolid
		StartCoroutine(Gestion_Strate());
	}
	
	/// <summary>
	/// The 0.5 s delay comes before the first game-state check. After that, the loop reacts only to
	/// state 1, and the animation ends by setting state 2, which releases the inner loop.
	/// </summary>
	public System.Collections.IEnumerator Gestion_Strate()
	{
		yield return new WaitForSeconds(0.5f);
		
		while(Main_Script.s_partie.Get_Etat_Partie() == true)
		{	
			//Tant que la transition est en cours
			while(pr_etat_transition == 1)
			{
				//Animation en cours
				yield return StartCoroutine(Animation_Transition_Strate());
			}
			
			yield return null;
		}
	}
	
	/*
	 * Methode en coroutine, qui gere les differentes etapes de l'animation lors d'une consolidation
	 */
	public System.Collections.IEnumerator Animation_Transition_Strate()
	{
		bool v_is_anim_en_cours = true;
		float v_timer_anim;
		int v_stade_anim;
		
		// The body runs once, because the flag is cleared at its end.
		while(v_is_anim_en_cours == true)
		{	
			v_timer_anim = 2f;
			v_stade_anim = 0;
			
			while(v_timer_anim > 0)
			{
				//declenche toute les 0,33s
				v_timer_anim -= Time.deltaTime;
				
				// Stage k fires once more than 0.33·k s have elapsed, and stage 0 fires on the
				// first frame. Over 2 s this gives up to 7 swaps, odd blink frame first: race 1
				// shows 3, 2, 3, ...
				if(v_timer_anim < (2f-(v_stade_anim*0.33f))) //on declenche l'evenement toute les 0,33
				{
					//REMPLACEMENT DE TEXTURE AVATAR Next_STRATE
					if(v_stade_anim%2 == 0)
						renderer.material.SetTexture("_MainTex",Main_Script.s_partie.Get_Tab_Texture_Strate_Blink()[(Main_Script.s_partie.Get_Next_Race()*2)+1]);
					else
						renderer.material.SetTexture("_MainTex",Main_Script.s_partie.Get_Tab_Texture_Strate_Blink()[(Main_Script.s_partie.Get_Next_Race()*2)]);
					
					v_stade_anim++;
				}
				
				yield return null;
			}
			
			v_timer_anim = 1f;
			v_stade_anim = 0;
			
			while(v_timer_anim > 0)
			{
				//declenche toute les 0,33s
				v_timer_anim -= Time.deltaTime;
				
				// Without the stage cap, a fourth swap could fire at 0.99 s and read the next
				// race's first explosion frame.
				if(v_timer_anim < (1f-(v_stade_anim*0.33f)) && v_stade_anim < 3) //on declenche l'evenement toute les 0,33
				{
					//REMPLACEMENT DE TEXTURE AVATAR Next_STRATE
					renderer.material.SetTexture("_MainTex",Main_Script.s_partie.Get_Tab_Texture_Strate_Explosion()[(Main_Script.s_partie.Get_Next_Race()*3)+v_stade_anim]);
					v_stade_anim++;
				}
				
				yield return null;
			}
			
			//arret animation premiere etape
			v_is_anim_en_cours = false;
		}
		
		pr_etat_transition = 2; //etat consolidation
	}
}
