using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Squat minigame. The arrow moves percent by percentUp every frame, bouncing between 0 and 1.
/// </summary>
public class squatScript : MonoBehaviour
{
	

	private float difficulty; //nehezsegi faktor
	private int reps; //ismetlesek szama
	private bool isStarted; //elindult mar !
	private bool isFent; //hogy magasan van e
	private string animName = "anim_squat"; //animacio neve
	/// <summary>
	/// This is a per-frame step, a tenth of the shared step, so the arrow speed depends on frame
	/// rate.
	/// </summary>
	private float percentUp = mainSceneScript.percentUp * 0.1f; //animacio "sebessege"
	private float percent = 0.5f; //animacio aktualis idopontja, ide modositunk aprobal mindig

	public Image img_meter;
	public Image img_meter_nyil;
	public Text txt_repeats;
	public Button btn_up;
	
	
	// Use this for initialization
	void Start ()
	{
		difficulty = mainSceneScript.setDifficulty (); //kivesszuk a nehezsegi faktort
		loadCharacter.LoadFullCharacter (); //ha valami akadaly miatt nem tolt volna be
		isStarted = false; //gomb megnyomasa indítja
		GetComponent<Animation>() [animName].speed = 1; //alap animacio sebesseg
		GetComponent<Animation>() [animName].normalizedTime = percent;//animacio alapallapotba
		// Stopped, so the animation plays only after a scored press.
		GetComponent<Animation> ().Stop (animName); //Allitsuk meg hogy az animacio fedje kezdetbe mint a mockup
		txt_repeats.text = reps + " REP"; //kiiratas
		img_meter_nyil.transform.localPosition = new Vector2 (-84, 6 * percent); //nyilacska animacio kiirasa amire kattintunk
	}

	// Update is called once per frame
	void Update ()
	{
		if (isStarted) {//inditjuk
			if (percent <= 0) {//ha random rossz beütés visszateti alapból	
				isFent = false;
				percent = 0;
			}
			// Clamped to 1, after which the arrow turns back down.
			if (percent >= 1) {
				isFent = true;
				percent = 1;
			}
			if (isFent) {//visszafele
				percent = percent - percentUp;
			} else if (!isFent) { //lefele
				percent = percent + percentUp;
				}
			// Arrow y runs from -347 at 0 to 348 at 1.
			img_meter_nyil.transform.localPosition = new Vector2(-84, 695 * percent-347);
		}
	}
	
	private void hideButtons() {
		btn_up.transform.localPosition = new Vector2 (1500, 0);
	}

	/// <summary>
	/// The first press only starts the arrow. Later presses score only above 0.8, which resets the
	/// arrow to 0 and adds difficulty to the step. Any press at 0.8 or lower ends the session.
	/// </summary>
	public void buttonPress ()
	{//1 kell kattintsonk hogy elinduljon
		if (!isStarted) {
			isStarted = true;
		} else if (percent > 0.8) {
			//ha ugy akadtunk el idd vissza lefele
			isFent = false;
			percent = 0;
			percentUp = percentUp + difficulty; //noveljuk a sebesseget
			reps++;//ismetlesek szama
			txt_repeats.text = reps + " REP"; //kiiratas
			GetComponent<Animation>().Play (animName);
		} else {
			//ha random rossz sider nyomtunk ki
			isStarted = false;
			hideButtons();
			trainingEndScript.TrainingEnd (-reps, reps, reps / 5);
		}
	}
}
