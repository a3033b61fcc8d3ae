/*
 * Runs the outfit shop: the player opens the selector, picks a top, pants or shoes, picks a color,
 * sees the price and then buys or backs out. Each pick is written straight into the shared
 * mainSceneScript outfit fields and the character is redrawn with loadCharacter, so the preview is
 * live before payment. The values captured by loadEredeti, at Start and after each purchase, are
 * what X copies back on cancel. whatDress (1 top, 2 pants, 3 shoes) tells the color and cancel
 * handlers which item is being edited. The scene also plays the first-visit dialog and runs a
 * flirt check that pays a one-time bonus.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;

public class dressScript : MonoBehaviour
{
    public Text txtSelectorTitle, txtSelectorCost;
    public Image imgBubbles, imgSelector, imgDresses, imgTops, imgPants, imgShoes, imgColors, imgCost, img_flirt_S_F;

    int top, topColor, pant, pantColor, shoe, shoeColor;
    /// <summary>
    /// Prices are indexed by item number minus one, so top 3 costs shirtCosts[2] = 30 and pants 4
    /// cost pantsCosts[3] = 70; each cost table goes to mainSceneScript.set together with its
    /// enabled table.
    /// </summary>
    int[] shirtCosts = { 12, 15, 30, 25, 40, 50, 0, 10 }; //símák árai
    int[] shirtEnabled = { 1, 2, 6, 7, 12, 21, 1, 1 }; //símák engedélyezése
    int[] pantsCosts = { 15, 35, 30, 70, 50 }; //nadrágok árai
    int[] pantsEnabled = { 1, 4, 9, 30, 34 }; //nadrágok engedélyezése
    int[] shoesCosts = { 20, 35, 85, 40, 70, 5 }; //cipők árai
    int[] shoesEnabled = { 1, 5, 12, 23, 27, 1 }; //cipők engedélyezése
    /// <summary>
    /// The outfit as it stood at scene start or after the last purchase; X restores these to undo
    /// an unpaid preview.
    /// </summary>
    int eredetiTop, eredetiTopColor, eredetiPant, eredetiPantColor, eredetiShoe, eredetiShoeColor;
    /// <summary>
    /// cost is overwritten by every Select call, so after picking a top and then pants it holds
    /// only the pants price.
    /// </summary>
    int whatDress, cost;


    /// <summary>
    /// Minimum mainSceneScript.characterLevel for flirt to succeed: level 2 fails, 3 or more
    /// succeeds.
    /// </summary>
    int flirtLevel = 3;

    void Start()
    {
        loadCharacter.LoadFullCharacter();
        top = 0; topColor = 0; pant = 0; pantColor = 0; shoe = 0; shoeColor = 0; cost = 0; whatDress = 0;
        // The baseline must be taken before any Select call changes mainSceneScript.
        loadEredeti();
        hideSelectors();
        setCosts();
        // A value of 1 means the intro has not played; setting it to 0 and saving it keeps the
        // dialog from replaying. flirtSuccess later moves it to 2. The bubbles appear only when no
        // dialog starts.
        if (mainSceneScript.isDressFirstStart == 1)
        {
            dialogScript.playFirst("dress");
            mainSceneScript.isDressFirstStart = 0;
            PlayerPrefs.SetInt("isDressFirstStart", mainSceneScript.isDressFirstStart);
        }
        else
        {
            showBubbles();
        }

		AirScript.startAirBannerAdBottom();
    }

    void Update()
    {

    }

    /// <summary>
    /// Called again after a purchase and after each flirt success, so the shop is set up again from
    /// the current state.
    /// </summary>
    void setCosts()
    {
        mainSceneScript.set(shirtCosts, shirtEnabled, "txt_shirtcost", "btn_shirt", "img_shirtcost");
        mainSceneScript.set(pantsCosts, pantsEnabled, "txt_pantscost", "btn_pants", "img_pantscost");
        mainSceneScript.set(shoesCosts, shoesEnabled, "txt_shoescost", "btn_shoes", "img_shoescost");
    }
        
    void loadEredeti()
    {
        eredetiTop = mainSceneScript.top;
        eredetiTopColor = mainSceneScript.topColor;
        eredetiPant = mainSceneScript.pants;
        eredetiPantColor = mainSceneScript.pantsColor;
        eredetiShoe = mainSceneScript.shoe;
        eredetiShoeColor = mainSceneScript.shoeColor;
    }

    /// <summary>
    /// Every screen change calls this first, so only the panel moved afterwards sits at its visible
    /// spot.
    /// </summary>
    void hideSelectors()
    {
        imgCost.transform.localPosition = new Vector2(-1300, 1400);
        imgDresses.transform.localPosition = new Vector2(-1300, 1400);
        imgTops.transform.localPosition = new Vector2(-1300, 1400);
        imgPants.transform.localPosition = new Vector2(-1300, 1400);
        imgShoes.transform.localPosition = new Vector2(-1300, 1400);
        imgColors.transform.localPosition = new Vector2(-1300, 1400);
    }

    public void DressSelector()
    {
        hideSelectors();
        hideBubbles();
        txtSelectorTitle.text = "SELECT DRESS";
        imgSelector.transform.localPosition = new Vector2(615, 360);
        imgDresses.transform.localPosition = new Vector2(-30, 15);
    }
    public void SelectTops()
    {
        txtSelectorTitle.text = "SELECT TOP";
        hideSelectors();
        imgTops.transform.localPosition = new Vector2(-30, 15);
    }
    public void SelectPants()
    {
        txtSelectorTitle.text = "SELECT PANT";
        hideSelectors();
        imgPants.transform.localPosition = new Vector2(-30, 15);
    }
    public void SelectShoes()
    {
        txtSelectorTitle.text = "SELECT SHOE";
        hideSelectors();
        imgShoes.transform.localPosition = new Vector2(-30, 15);
    }

    /// <summary>
    /// topNumber is 1-based and must be 1 to 8, or the cost lookup throws IndexOutOfRangeException.
    /// Pants accept 1 to 5 and shoes 1 to 6.
    /// </summary>
    public void SelectTop(int topNumber)
    {
        top = topNumber;
        cost = shirtCosts[top - 1];
        hideSelectors();
        mainSceneScript.top = top;
        loadCharacter.LoadFullCharacter();
        ShowColors(1);
    }
    public void SelectPant(int pantNumber)
    {
        pant = pantNumber;
        cost = pantsCosts[pant - 1];
        hideSelectors();
        mainSceneScript.pants = pant;
        loadCharacter.LoadFullCharacter();
        ShowColors(2);
    }
    public void SelectShoe(int shoeNumber)
    {
        shoe = shoeNumber;
        cost = shoesCosts[shoe - 1];
        hideSelectors();
        mainSceneScript.shoe = shoe;
        loadCharacter.LoadFullCharacter();
        ShowColors(3);
    }
    /// <summary>
    /// With whatDress 0 (nothing picked yet), no field changes but the character is still reloaded.
    /// </summary>
    public void SelectColor(int colorNumber)
    {
        switch (whatDress)
        {
            case 1:
                topColor = colorNumber;
                mainSceneScript.topColor = topColor;
                break;
            case 2:
                pantColor = colorNumber;
                mainSceneScript.pantsColor = pantColor;
                break;
            case 3:
                shoeColor = colorNumber;
                mainSceneScript.shoeColor = shoeColor;
                break;
        }

        loadCharacter.LoadFullCharacter();
    }
    public void okColor()
    {
        hideSelectors();
        ShowCost();
    }
    /// <summary>
    /// Returns to the list of the same category; with whatDress 0, every panel stays hidden.
    /// </summary>
    public void cancelColor()
    {
        hideSelectors();
        switch (whatDress)
        {
            case 1:
                SelectTops();
                break;
            case 2:
                SelectPants();
                break;
            case 3:
                SelectShoes();
                break;
        }
    }
    public void cancelClick()
    {
        ShowColors(whatDress);
    }


    /// <summary>
    /// Money drops by cost alone; for example, 100 with a 30 top leaves 70. Then the whole outfit
    /// in mainSceneScript, not just the last item, is saved to PlayerPrefs.
    /// </summary>
    public void BuyDress()
    {
        HUDScript.loadHUDDatasMoney(mainSceneScript.money, (mainSceneScript.money - cost));
        PlayerPrefs.SetInt("top", mainSceneScript.top);
        PlayerPrefs.SetInt("topColor", mainSceneScript.topColor);
        PlayerPrefs.SetInt("pants", mainSceneScript.pants);
        PlayerPrefs.SetInt("pantsColor", mainSceneScript.pantsColor);
        PlayerPrefs.SetInt("shoe", mainSceneScript.shoe);
        PlayerPrefs.SetInt("shoeColor", mainSceneScript.shoeColor);
        hideSelectors();
        top = 0; topColor = 0; pant = 0; pantColor = 0; shoe = 0; shoeColor = 0; cost = 0;
        hideSelectors();
        imgSelector.transform.localPosition = new Vector2(465, 1400);
        // Takes the baseline again so a later X restores the outfit just bought.
        loadEredeti();
        setCosts();
        showBubbles();
    }

    /// <summary>
    /// whatDress must be set here because SelectColor and cancelColor read it.
    /// </summary>
    public void ShowColors(int newWhatdress)
    {
        whatDress = newWhatdress;
        hideSelectors();
        txtSelectorTitle.text = "SELECT COLOR";
        imgColors.transform.localPosition = new Vector2(-30, 30);
    }
    public void ShowCost()
    {
        hideSelectors();
        txtSelectorTitle.text = string.Empty;
        txtSelectorCost.text = cost + "$";
        imgCost.transform.localPosition = new Vector2(-30, 30);
    }

    /// <summary>
    /// Puts back the six baseline values and redraws the character, discarding any previewed item
    /// that was not bought.
    /// </summary>
    public void X()
    {
        hideSelectors();
        showBubbles();
        imgSelector.transform.localPosition = new Vector2(465, 1400);
        mainSceneScript.top = eredetiTop;
        mainSceneScript.topColor = eredetiTopColor;
        mainSceneScript.pants = eredetiPant;
        mainSceneScript.pantsColor = eredetiPantColor;
        mainSceneScript.shoe = eredetiShoe;
        mainSceneScript.shoeColor = eredetiShoeColor;
        loadCharacter.LoadFullCharacter();
    }

    /// <summary>
    /// Leaves for cityScene only when all three HUD checks pass; otherwise it does nothing.
    /// </summary>
    public void Exit()
    {
        if (HUDScript.isEnergyOk && HUDScript.isMoneyOk && HUDScript.isXPOk)
        {
            start_end.Ending("cityScene");
        }
    }

    void showBubbles()
    {
        imgBubbles.transform.localPosition = new Vector2(-850, -500);
    }
    void hideBubbles()
    {
        imgBubbles.transform.localPosition = new Vector2(850, -500);
    }

    void zoomIn()
    {
        GetComponent<Animation>()["dress_zoomIn"].speed = 1;
        GetComponent<Animation>()["dress_zoomIn"].normalizedTime = 0;
        GetComponent<Animation>().Play("dress_zoomIn");
    }

    void zoomOut()
    {
        // Reverses zoomIn by playing the same clip backward from its end at twice the speed.
        GetComponent<Animation>()["dress_zoomIn"].speed = -2;
        GetComponent<Animation>()["dress_zoomIn"].normalizedTime = 1;
        GetComponent<Animation>().Play("dress_zoomIn");
    }

    public void setSracSkin()
    {
        dialogScript.setSkin("srac");
    }

    public void setCsajSkin()
    {
        dialogScript.setSkin("csaj");
    }

    public void setFirstSkin()
    {
        dialogScript.setSkin("first");
    }

    public void flirt()
    {
        if (mainSceneScript.characterLevel >= flirtLevel)
        {
            dialogScript.playFlirtSucsess();
        }
        else
        {
            dialogScript.playFlirtFailed();
        }
    }

    public void flirtFailed()
    {
        loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_failed", new Color(1, 1, 1));
        img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
    }
    public void flirtSuccess()
    {
        // After the first success has set the value to 2, later successes only show the success
        // image and animation.
        if (mainSceneScript.isDressFirstStart == 2)
        {
            loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_success", new Color(1, 1, 1));
            img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
        }
        else
        {
            // First success only: saves the state, unlocks the achievement and adds 50 money, so
            // 120 becomes 170.
            mainSceneScript.isDressFirstStart = 2;
            PlayerPrefs.SetInt("isDressFirstStart", mainSceneScript.isDressFirstStart);
            loadCharacter.imageChange("img_flirt_S_F", "gfx/flirt_success", new Color(1, 1, 1));
            img_flirt_S_F.GetComponent<Animation>().Play("anim_success");
            citySceneScript.UnlockAchievementGoogle("FIRST_FLIRT_ACHIEVEMENT_ID");
            HUDScript.loadHUDDatasMoney(mainSceneScript.money, mainSceneScript.money + 50);
        }
        setCosts();
    }
}
