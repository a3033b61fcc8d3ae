using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Bench press minigame. The animation's normalizedTime is the bar height from 0 to 1. It drains at
/// a negative speed, and each press pushes it up by percentUp.
/// </summary>
public class scottScript : MonoBehaviour
{


	private float difficulty; //nehezsegi faktor
	private int reps; //ismetlesek szama
	private bool isStarted; //elindult mar !
	private bool isFent; //hogy magasan van e
	private string animName = "anim_scott"; //animacio neve
	private float percentUp = mainSceneScript.percentUp; //animacio "lepesnagysaga"
	private float percent = 0.5f; //animacio aktualis idopontja, ide modositunk aprobal mindig
	
	public Image img_meter;
	public Image img_meter_csik; //csik aminek a meretet valtoztatjuk
	public Text txt_repeats;
	public Button btn_up;

	// Use this for initialization
	void Start ()
	{
		difficulty = mainSceneScript.setDifficulty (); //kivesszuk a nehezsegi faktort
		loadCharacter.LoadFullCharacter (); //ha valami akadaly miatt nem tolt volna be
		isStarted = false; //gomb megnyomasa indítja
		// Speed 0 holds the pose at 0.5 until the first press.
		GetComponent<Animation> () [animName].speed = 0; //allo animacio
		GetComponent<Animation>() [animName].normalizedTime = percent;//animacio alapallapotba
		GetComponent<Animation> ().Play (animName); //animacio elinditasa
		txt_repeats.text = reps + " REP"; //kiiratas
		// The meter height is 703*percent at y 351*percent-351. For example, 0.5 gives height
		// 351.5 at y -175.5.
		img_meter_csik.rectTransform.sizeDelta = new Vector2(86, 703 * percent);//animacio alapozicio kiirasa
		img_meter_csik.transform.localPosition = new Vector2 (0, 351 * percent - 351);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (isStarted) {
			//inditjuk
			percent = GetComponent<Animation> () [animName].normalizedTime;
			// Dropping to 0 ends the session. reps/5 is integer division, so 4 reps gives 0 and 7
			// gives 1.
			if (percent <= 0) {
				hideButtons();
				//ha random rossz beütés visszateti alapból
				percent = 0;
				GetComponent<Animation>() [animName].normalizedTime = percent;
				trainingEndScript.TrainingEnd (-reps, reps, reps / 5); //eltelt ido, ismetlesek szama, eredemeny mennyisege
				isStarted = false;
				GetComponent<Animation>().Stop (animName);//visszateti
			}
			// Counts a rep and sets the time back to 0.891 (0.99*0.9) so the same top is not
			// counted twice. Each rep lowers the speed by reps*difficulty. For example, -0.2 with
			// difficulty 0.01 becomes -0.21, then -0.23.
			if (percent >= 1) {
				isFent = true;
				percent = 0.99f; //visszateti egy pici alap pozicioba hogy ne csalhasson
				GetComponent<Animation>() [animName].normalizedTime = percent * 0.9f;
				reps++;
				txt_repeats.text = reps + " REP"; //kiiratas
				GetComponent<Animation> () [animName].speed = GetComponent<Animation>() [animName].speed - reps * difficulty;
				//animacio sebesseget csokkentjuk, hogy fel ben tudjuk tartani "sulyt"
				img_meter_csik.color=new Color(1f, 0f, 0f);
			}
			// While isFent is set, presses do nothing until the bar falls to 0.5, and the meter
			// stays red.
			if (isFent && percent <= 0.5f) {
				isFent = false;
				img_meter_csik.color=new Color(0f, 1f, 0f);
			}
			img_meter_csik.rectTransform.sizeDelta = new Vector2 (86, 703 * percent);// UI valtoztatas
			img_meter_csik.transform.localPosition = new Vector2 (0, 351 * percent - 351);
		}
	}

	private void hideButtons() {
		btn_up.transform.localPosition = new Vector2 (1500, 0);
	}

	/// <summary>
	/// The first press starts the drain at -0.2 and also counts as a push.
	/// </summary>
	public void buttonPress ()
	{
		//ha meg nem indult el akkor btn alapból startgomb is egyben
		if (!isStarted) {
			isStarted = true;
			GetComponent<Animation> () [animName].speed = -0.2f;
		}
		if (!isFent) {
			percent = percent + percentUp;
			GetComponent<Animation> () [animName].normalizedTime = percent;
		}
	}
}
