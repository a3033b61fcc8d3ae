/*
 * Builds a new player's character: Start resets stats and the look to starting values in
 * mainSceneScript and draws the character. Each next/prev method cycles one appearance option with
 * wrap-around. It then repositions the preview, updates the labels and reloads the character. Save
 * writes the whole starting profile to PlayerPrefs, schedules a free gift notification and loads
 * the city scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class characterCreatorScript : MonoBehaviour {
	public Image img_karakter;
	public Text txt_skinColor,txt_eye,txt_eyebrows,txt_nose,txt_hair,txt_hairColor;
	public ELANNotification notification;

	/// <summary>
	/// Facial hair and clothes are not reset here, so Save stores whatever mainSceneScript already
	/// holds for them.
	/// </summary>
	void Start () {
		//##Alapbeállítások
		mainSceneScript.characterLevel = 1;
		mainSceneScript.xp = 0;
		mainSceneScript.money = 100;
		mainSceneScript.energy = 100;
		mainSceneScript.handOpen = true;
		mainSceneScript.skinColor = 1;
		mainSceneScript.eye = 1;
		mainSceneScript.eyeBrow = 1;
		mainSceneScript.nose = 1;
		mainSceneScript.hair = 1;
		mainSceneScript.hairColor = 2;
		mainSceneScript.eyeBrowColor = 2;
		
		loadCharacter.LoadFullCharacter();
		setcharacterPos(1);
		setText();
	}
	
	void Update () {
	
	}
	
	/// <summary>
	/// 1 shows the whole body mirrored horizontally; 2 enlarges it threefold and moves it down to
	/// frame the face. Other values leave the image unchanged.
	/// </summary>
	private void setcharacterPos(int i){
	
		if(i == 1){
			img_karakter.transform.localPosition = new Vector2(-600,10);
			img_karakter.transform.localScale = new Vector2(-1,1);	
		}else if(i == 2){
			img_karakter.transform.localPosition = new Vector2(-600,-1000);
			img_karakter.transform.localScale = new Vector2(-3,3);
		}
	}
	
	private void setText(){
		txt_skinColor.text = "SKIN COLOR " + mainSceneScript.skinColor;
		txt_eye.text = "EYE " + mainSceneScript.eye;
		txt_eyebrows.text = "EYEBROW " + mainSceneScript.eyeBrow;
		txt_nose.text = "NOSE " + mainSceneScript.nose;
		txt_hair.text = "HAIR " + mainSceneScript.hair;
		txt_hairColor.text = "HAIRCOLOR " + mainSceneScript.hairColor;
	}
	
	/// <summary>
	/// Skin colors run 1 to 6: from 6 it wraps to 1, and prevSkinColor wraps 1 to 6. Skin changes
	/// use the full-body view, while the face options use the zoomed view.
	/// </summary>
	public void nextSkinColor(){
		if(mainSceneScript.skinColor < 6){
			mainSceneScript.skinColor++;			
		}else{
			mainSceneScript.skinColor = 1;
		}
		setcharacterPos(1);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void prevSkinColor(){
		if(mainSceneScript.skinColor > 1){
			mainSceneScript.skinColor--;			
		}else{
			mainSceneScript.skinColor = 6;
		}
		setcharacterPos(1);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void nextEye(){
		// Eyes run 1 to 4 and wrap; the eyebrow and nose methods follow the same 1 to 4 cycle.
		if(mainSceneScript.eye < 4){
			mainSceneScript.eye++;			
		}else{
			mainSceneScript.eye = 1;
		}
		setcharacterPos(2);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void prevEye(){
		if(mainSceneScript.eye > 1){
			mainSceneScript.eye--;			
		}else{
			mainSceneScript.eye = 4;
		}
		setcharacterPos(2);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void nextEyebrow(){
		if(mainSceneScript.eyeBrow < 4){
			mainSceneScript.eyeBrow++;			
		}else{
			mainSceneScript.eyeBrow = 1;
		}
		setcharacterPos(2);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void prevEyebrow(){
		if(mainSceneScript.eyeBrow > 1){
			mainSceneScript.eyeBrow--;			
		}else{
			mainSceneScript.eyeBrow = 4;
		}
		setcharacterPos(2);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void nextNose(){
		if(mainSceneScript.nose < 4){
			mainSceneScript.nose++;			
		}else{
			mainSceneScript.nose = 1;
		}
		setcharacterPos(2);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void prevNose(){
		if(mainSceneScript.nose > 1){
			mainSceneScript.nose--;			
		}else{
			mainSceneScript.nose = 4;
		}
		setcharacterPos(2);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void nextHair(){
		// Only hair styles 1 to 3 are offered here.
		if(mainSceneScript.hair < 3){
			mainSceneScript.hair++;			
		}else{
			mainSceneScript.hair = 1;
		}
		setcharacterPos(2);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void prevHair(){
		if(mainSceneScript.hair > 1){
			mainSceneScript.hair--;			
		}else{
			mainSceneScript.hair = 3;
		}
		setcharacterPos(2);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	
	/// <summary>
	/// Hair color runs 1 to 8 and eyebrow color moves with it. Both start at 2, so they stay equal;
	/// at 8, next sets both to 1.
	/// </summary>
	public void nextHairColor(){
		if(mainSceneScript.hairColor < 8){
			mainSceneScript.hairColor++;
			mainSceneScript.eyeBrowColor++;
		}else{
			mainSceneScript.hairColor = 1;
			mainSceneScript.eyeBrowColor = 1;
		}
		setcharacterPos(2);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void prevHairColor(){
		if(mainSceneScript.hairColor > 1){
			mainSceneScript.hairColor--;
			mainSceneScript.eyeBrowColor--;
		}else{
			mainSceneScript.hairColor = 8;
			mainSceneScript.eyeBrowColor = 8;
		}
		setcharacterPos(2);
		setText();
		loadCharacter.LoadFullCharacter();
	}
	
	public void Save(){
		PlayerPrefs.SetInt("sound", 1);
		PlayerPrefs.SetInt("isCreated", 1);
		PlayerPrefs.SetInt("characterLevel", 1);
		PlayerPrefs.SetInt("xp", 0);
		PlayerPrefs.SetInt("energy", 100);
		PlayerPrefs.SetInt("money", 100);
		// The DateTime is stored as the string of its ToBinary value, and the same form is used
		// for timeRemainingFreeGift.
		PlayerPrefs.SetString("timeRemaining",mainSceneScript.timeRemaining.ToBinary().ToString());
		PlayerPrefs.SetInt("isWorking", 0);
		PlayerPrefs.SetInt("isSleeping", 0);
		PlayerPrefs.SetInt("skinColor", mainSceneScript.skinColor);
		PlayerPrefs.SetInt("hair", mainSceneScript.hair);
		PlayerPrefs.SetInt("hairColor", mainSceneScript.hairColor);
		PlayerPrefs.SetInt("facialHair", mainSceneScript.facialHair);
		PlayerPrefs.SetInt("facialHairColor", mainSceneScript.facialHairColor);
		PlayerPrefs.SetInt("eyeBrow", mainSceneScript.eyeBrow);
		PlayerPrefs.SetInt("eyeBrowColor", mainSceneScript.eyeBrowColor);
		PlayerPrefs.SetInt("eye", mainSceneScript.eye);
		PlayerPrefs.SetInt("nose", mainSceneScript.nose);
		
		PlayerPrefs.SetInt("bodyTatto",0);
		PlayerPrefs.SetInt("upperLeftArmTatto",0);
		PlayerPrefs.SetInt("lowerLeftArmTatto",0);
		PlayerPrefs.SetInt("upperRightArmTatto",0);
		PlayerPrefs.SetInt("lowerRightArmTatto",0);
		PlayerPrefs.SetInt("upperLeftLegTatto",0);
		PlayerPrefs.SetInt("lowerLeftLegTatto",0);
		PlayerPrefs.SetInt("upperRightLegTatto",0);
		PlayerPrefs.SetInt("lowerRightLegTatto",0);
		
		// Every first-visit flag starts at 1, which the barber scene's Start reads to play its
		// intro dialog once.
		PlayerPrefs.SetInt("isFirstStart",1);
		PlayerPrefs.SetInt("isBarberFirstStart",1);
		PlayerPrefs.SetInt("isRestaurantFirstStart",1);
		PlayerPrefs.SetInt("isNutritionFirstStart",1);
		PlayerPrefs.SetInt("isTattooFirstStart",1);
		PlayerPrefs.SetInt("isWorkFirstStart",1);
		PlayerPrefs.SetInt("isReceptionFirstStart",1);
		PlayerPrefs.SetInt("isDressFirstStart",1);
		
		PlayerPrefs.SetInt("top", mainSceneScript.top);
		PlayerPrefs.SetInt("topColor", mainSceneScript.topColor);
		PlayerPrefs.SetInt("pants", mainSceneScript.pants);
		PlayerPrefs.SetInt("pantsColor", mainSceneScript.pantsColor);
		PlayerPrefs.SetInt("shoe", mainSceneScript.shoe);
		PlayerPrefs.SetInt("shoeColor", mainSceneScript.shoeColor);
		
		PlayerPrefs.SetInt("firstTraingGoogle",mainSceneScript.firstTraingGoogle);
		
		// The gift timer and notification ID are saved before mainSceneScript.loadCharacter runs
		// and the scene changes.
		sendNotificationFreeGift();

		mainSceneScript.loadCharacter();
		start_end.Ending("cityScene");
	}
	
	private void sendNotificationFreeGift(){
		notification.title = "FREE GIFT";
		notification.message = "Collect your gift!";
		notification.repetition = 0;
		// A delay of 1800 seconds matches the 30 minutes added to timeRemainingFreeGift below.
		notification.delay = 1800;
		notification.send();
		mainSceneScript.timeRemainingFreeGift = DateTime.Now.AddMinutes(30);
		PlayerPrefs.SetString("timeRemainingFreeGift",mainSceneScript.timeRemainingFreeGift.ToBinary().ToString());
		// The notification's ID is kept in mainSceneScript and PlayerPrefs.
		mainSceneScript.notificationIDFreeGift = notification.ID;
		PlayerPrefs.SetInt("notificationIDFreeGift",mainSceneScript.notificationIDFreeGift);
	}
}
