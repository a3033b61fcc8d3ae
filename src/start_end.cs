/*
 * Runs a full-screen black image that fades in and out through static flags that Update advances
 * each frame. Start must run first, because it copies the inspector image into the static field
 * that Ending, Starting and Settings use. Ending fades to black and then loads the named scene,
 * Starting fades in from black, and Settings dims to or from half darkness.
 */
using UnityEngine;
using UnityEngine.UI;

public class start_end : MonoBehaviour {
	public UnityEngine.UI.Image img_black_public;
	public static UnityEngine.UI.Image img_black;
	public static string level = string.Empty;
    public static float alpha = 1;
	public static bool start=false;
	public static bool end=false;
	public static bool settingsBe=false;
	public static bool settingsKi=false;

	void Start () {
		img_black = img_black_public;
		Starting ();
	}

	void Update () {
		// Steps happen per frame, not per second: start takes about ten frames, and end takes
		// about fifteen because it climbs to 1.5 before loading.
		if (start) {
			if (alpha > 0) {alpha -= 0.1f;
			} else {alpha = 0;start = false;img_black.transform.localPosition=new Vector2(0,2000);}

		} else if (end) {
			if (alpha < 1.5f) {alpha += 0.1f;
			} else {alpha = 1;end = false;	Application.LoadLevel(level);}
		}

		if (settingsBe) {
			Debug.Log("XX");
			if (alpha < 0.5f) {alpha  += 0.07f;
			} else {alpha = 0.5f;settingsBe = false;}
		} else if (settingsKi) {
			if (alpha > 0) {alpha -= 0.07f;
			} else {alpha = 0;settingsKi = false;img_black.transform.localPosition=new Vector2(0,2000);}
		}
		img_black.color = new Color(0, 0, 0, alpha);
    }
	public static void Ending(string lvl) {
		img_black.transform.localPosition=new Vector2(0,-484);
        end = true;start = false;level = lvl;alpha =0;
    }
	public static void Starting() {
		img_black.transform.localPosition=new Vector2(0,-484);Debug.Log("PSI");
		end = false;start = true;alpha = 1;
	}
	public static void Settings(bool ki) {
		img_black.transform.localPosition=new Vector2(0,-484);
		if (ki) {settingsKi = true;alpha = 0.5f;} else {settingsBe = true;alpha = 0;}
    }
}
