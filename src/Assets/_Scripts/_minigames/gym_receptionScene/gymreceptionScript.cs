/*
 * Runs the gym reception: a one-time first-visit dialog or the speech bubbles on load, moves to
 * the gym floor or the city, and the flirt attempt. mainSceneScript.isReceptionFirstStart works as
 * a saved state, written to PlayerPrefs whenever it changes. It is 1 before the first visit, 0
 * after it, and 2 once the flirt reward has been paid.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class gymreceptionScript : MonoBehaviour
{
	public 	Image 	imgBubbles;
	public Image img_flirt_S_F;

	int flirtLevel = 20;
	
	void Start ()
	{
		loadCharacter.LoadFullCharacter();
		hideBubbles ();
		// Resetting the flag to 0 and saving it right away makes the first dialog play only once,
		// even across sessions.
		if (mainSceneScript.isReceptionFirstStart == 1) {
			dialogScript.playFirst("gym");
			mainSceneScript.isReceptionFirstStart = 0;
			PlayerPrefs.SetInt ("isReceptionFirstStart", mainSceneScript.isReceptionFirstStart);
		} else {
			showBubbles ();
		}
		AirScript.startAirBannerAdBottom();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void loadGYM() {
		start_end.Ending ("gymmainScene");
	}
	public void Exit ()
	{
		// Leaving is blocked until all three HUD checks pass.
		if (HUDScript.isEnergyOk && HUDScript.isMoneyOk && HUDScript.isXPOk)
			start_end.Ending ("cityScene");
	}
	
	void showBubbles ()
	{
		imgBubbles.transform.localPosition = new Vector2 (-850, -500);
		Debug.Log ("Showbb");
	}
	
	void hideBubbles ()
	{
		imgBubbles.transform.localPosition = new Vector2 (850, 800);
	}

	private void zoomIn ()
	{
		GetComponent<Animation> () ["gym_zoom"].speed = 1;
		GetComponent<Animation> () ["gym_zoom"].normalizedTime = 0;
		GetComponent<Animation> ().Play ("gym_zoom");
	}
	
	private void zoomOut ()
	{
		// Plays the same clip backwards at double speed, starting from its end.
		GetComponent<Animation> () ["gym_zoom"].speed = -2f;
		GetComponent<Animation> () ["gym_zoom"].normalizedTime = 1;
		GetComponent<Animation> ().Play ("gym_zoom");
	}

	public void setSracSkin() {
		dialogScript.setSkin("srac");
	}
	public void setCsajSkin() {
		dialogScript.setSkin("csaj");
	}
	public void setFirstSkin() {
		dialogScript.setSkin("first");
	}

	public void flirt() {
		// flirtLevel is 20, so a character at level 20 or above gets the success dialog.
		if(mainSceneScript.characterLevel >= flirtLevel) {
			dialogScript.playFlirtSucsess();
		}
		else {
			dialogScript.playFlirtFailed();
		}
	}

	public void flirtFailed() {
		loadCharacter.imageChange ("img_flirt_S_F", "gfx/flirt_failed", new Color(1f, 1f, 1f));
		img_flirt_S_F.GetComponent<Animation>().Play ("anim_success");
	}
	public void flirtSuccess() {
		// State 2 means the bonus was already paid, so only the animation plays. Otherwise the 100
		// money bonus is paid once and saved, and the HUD is reloaded to show it.
		if(mainSceneScript.isReceptionFirstStart == 2) {
			loadCharacter.imageChange ("img_flirt_S_F", "gfx/flirt_success", new Color(1f, 1f, 1f));
			img_flirt_S_F.GetComponent<Animation>().Play ("anim_success");
			}
		else {
			mainSceneScript.isReceptionFirstStart = 2;
			PlayerPrefs.SetInt ("isReceptionFirstStart", mainSceneScript.isReceptionFirstStart);
			mainSceneScript.money += 100;
			PlayerPrefs.SetInt("money", mainSceneScript.money);
			loadCharacter.imageChange ("img_flirt_S_F", "gfx/flirt_success", new Color(1f, 1f, 1f));
			img_flirt_S_F.GetComponent<Animation>().Play ("anim_success");
			HUDScript.loadHUDDatas();
			}
	}
}
