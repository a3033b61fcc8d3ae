/*
 * Loads dialog prefabs from Resources by path and spawns one copy on each call, with the static
 * dialog field holding the last prefab loaded; setSkin instead swaps the GUISkin on
 * DialogOnGUI.com.
 */
using UnityEngine;

public class dialogScript : MonoBehaviour {
	static GameObject dialog;

    private static int flirtsNumber = 19;

    void Start () {}
	// Update is called once per frame
	void Update () {}

	public static void playCityDialog(string dialogName){
		dialog = Resources.Load ("dialogs/city_dialog_"+dialogName, typeof(GameObject)) as GameObject;
		Instantiate(dialog);
	}
	public static void playGymDialog(string dialogName){
		dialog = Resources.Load ("dialogs/gym/gym_dialog_"+dialogName, typeof(GameObject)) as GameObject;
		Instantiate(dialog);
	}
	public static void playFlirtSucsess(){
        // Unity's integer Random.Range leaves out its upper bound, so rnd runs from 1 to 18 here.
        int rnd = Random.Range(1, flirtsNumber);
        dialog = Resources.Load ("dialogs/flirt/"+rnd, typeof(GameObject)) as GameObject;
		Instantiate(dialog);
	}
	public static void playFlirtFailed(){
		// This number is drawn on its own, so the "N_failed" prefab chosen has no tie to any
		// earlier success pick.
		int rnd = Random.Range(1, flirtsNumber);
		dialog = Resources.Load ("dialogs/flirt/"+rnd+"_failed", typeof(GameObject)) as GameObject;
		Instantiate(dialog);
	}
    public static void playFirst(string dialogName) {
        dialog = Resources.Load ("dialogs/first/" + dialogName, typeof(GameObject)) as GameObject;
        Instantiate(dialog);
    }
    public static void setSkin(string skinName) {
        DialogOnGUI.com.skin = Resources.Load ("skins/"+skinName, typeof(GUISkin)) as GUISkin;
    }
}
