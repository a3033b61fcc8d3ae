using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Speed stays negative and percent is -speed/4: the start speed of -2 gives 0.5, each press takes
/// 0.05 off (percent up 0.0125), and each frame adds reps * difficulty * deltaTime back.
/// </summary>
public class runningScript : MonoBehaviour {

	private float difficulty;//nehezsegi faktor
	private float percentVisible;
	private int reps;//ismetlesek szama
	private bool isStarted;
	private bool isFent;
	private float startTime;
	private string animName = "anim_running";
	private float percent = 0.5f;//animacio aktualis pozicioja

	public Image img_meter;
	public Image img_meter_csik;
	public Text txt_repeats;
	public Button btn_up1;
	public Button btn_up2;

	// Use this for initialization
	void Start () {
		difficulty = mainSceneScript.setDifficulty () * 0.1f;
		loadCharacter.LoadFullCharacter (); //ha valami akadaly miatt nem tolt volna be
		isStarted = false; //gomb megnyomasa indítja
		GetComponent<Animation>() [animName].speed = -2;
		GetComponent<Animation>() [animName].normalizedTime = 0;//animacio alapallapotba
		GetComponent<Animation>().Play (animName); //animacio elinditasa
		txt_repeats.text = reps + " REP"; //kiiratas
		img_meter_csik.rectTransform.sizeDelta = new Vector2(86, 703 * percent);//animacio alapozicio kiirasa
		img_meter_csik.transform.localPosition = new Vector2 (0, 351 * percent - 351);
	}
	
	// Update is called once per frame
	void Update () {
		if (isStarted) {
			GetComponent<Animation>() [animName].speed = GetComponent<Animation>() [animName].speed + (reps * difficulty * Time.deltaTime);
			percent = -GetComponent<Animation>() [animName].speed / 4;//sebesseg kiszamitasa
			// reps holds whole seconds since the first press, so the pull back grows the longer
			// the run lasts.
			reps = (int)(Time.time - startTime);
			txt_repeats.text = reps + " SEC"; //kiiratas
			Debug.Log (reps);
			if (percent <= 0) {//ha random rossz beütés visszateti alapból
				hideButtons();
				percent = 0;
				// Integer division: after 30 seconds this passes -7, 7 and 1.
				trainingEndScript.TrainingEnd (-reps / 4, reps / 4,  reps / 20); //eltelt ido, ismetlesek szama, eredemeny mennyisege
				isStarted = false;
				GetComponent<Animation>().Stop (animName);//visszateti
				img_meter.transform.localPosition = new Vector2 (-2000, -86);
			}
			if (percent >= 1) {
				// -3.96 puts percent at 0.99, the top of the meter.
				GetComponent<Animation>() [animName].speed = -3.96f;//sebesseglimit
			}
			img_meter_csik.rectTransform.sizeDelta = new Vector2(86, 703 * percent);//animacio aktualis pozicio
			img_meter_csik.transform.localPosition = new Vector2 (0, 351 * percent - 351);
		}
	}
	
	private void hideButtons() {
		btn_up1.transform.localPosition = new Vector2 (1500, 0);
		btn_up2.transform.localPosition = new Vector2 (1500, 0);
	}

	public void button1Press(){
		// Each button disables itself and enables the other, so presses must alternate.
		btn_up1.interactable = false;
		btn_up2.interactable = true; // kiiktatás
		if (!isStarted) {
			startTime = Time.time;
			isStarted = true; //ha meg nem indult elinditjuk
			reps = 0;//ismetelsek szama nulla
		} else {
			GetComponent<Animation>() [animName].speed = GetComponent<Animation>() [animName].speed - 0.05f;
		}
	}

	public void button2Press(){
		btn_up2.interactable = false;
		btn_up1.interactable = true;//gomb kiiktatasa
		isStarted = true; //ha meg nem indult elinditjuk
		GetComponent<Animation>() [animName].speed = GetComponent<Animation>() [animName].speed - 0.05f;
		//novelt sebességgel elore megyunk
	}
}
