/*
 * Chooses which weight images stay visible from the character's level when the scene starts. The
 * rest are hidden by giving them zero alpha, and nothing changes afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class sulyzoScript : MonoBehaviour {
	
	//kezek cuccai a latványt biztosítjak
	public Image img_suly1_bal;
	public Image img_suly2_bal;
	public Image img_suly3_bal;
	public Image img_suly1_jobb;
	public Image img_suly2_jobb;
	public Image img_suly3_jobb;

	// Use this for initialization
	void Start ()
	{
		//szintetol függo dolog adja az elerheto sulykat
		int weightLevel = mainSceneScript.characterLevel;
		// Levels map to tiers: 0-4 to 1, 5-11 to 2, 12-27 to 3, 28-39 to 4, 40 and up to 5. A
		// negative level matches no branch and no case, so every image keeps its scene colour.
		if (weightLevel >= 0 && weightLevel < 5) {
			weightLevel = 1;
		} else if (weightLevel >= 5 && weightLevel < 12) {
			weightLevel = 2;
		} else if (weightLevel >= 12 && weightLevel < 28) {
			weightLevel = 3;
		} else if (weightLevel >= 28 && weightLevel < 40) {
			weightLevel = 4;
		} else if (weightLevel >= 40) {
			weightLevel = 5;
		}
		 switch (weightLevel)
		{
		// Each tier hides a different set. Level 20 gives tier 3, which leaves only the two suly1
		// images visible. Tier 4 leaves suly1 and suly2, and tier 5 hides none.
		case 1:
			//szintnek megfelelo latvány
			img_suly1_bal.color = new Color(1f, 1f, 1f, 0f);
			img_suly2_bal.color = new Color(1f, 1f, 1f, 0f);
			img_suly1_jobb.color = new Color(1f, 1f, 1f, 0f);
			img_suly2_jobb.color = new Color(1f, 1f, 1f, 0f);
			break;
		case 2:
			img_suly1_bal.color = new Color(1f, 1f, 1f, 0f);
			img_suly3_bal.color = new Color(1f, 1f, 1f, 0f);
			img_suly1_jobb.color = new Color(1f, 1f, 1f, 0f);
			img_suly3_jobb.color = new Color(1f, 1f, 1f, 0f);
			break;
		case 3:
			img_suly2_bal.color = new Color(1f, 1f, 1f, 0f);
			img_suly3_bal.color = new Color(1f, 1f, 1f, 0f);
			img_suly2_jobb.color = new Color(1f, 1f, 1f, 0f);
			img_suly3_jobb.color = new Color(1f, 1f, 1f, 0f);
			break;
		case 4:
			img_suly3_bal.color = new Color(1f, 1f, 1f, 0f);
			img_suly3_jobb.color = new Color(1f, 1f, 1f, 0f);
			break;
		case 5:
			break;
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
