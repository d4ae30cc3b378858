/*
 * Runs the menu's bike store and panel navigation, keeping ownership, cash and selection in
 * PlayerPrefs. Start registers the instance and enables each level button whose unlock key holds
 * its own index. When returning with nextpressed in mode 1, it reopens stunt or survival level
 * selection. It then reseeds the bike prices and shows the saved bike. Update refreshes the cash
 * text and glides PositionCube toward the displayed bike in the main menu. The arrow handlers
 * cycle bikes 1 to 3 through ShowBikeN, which sets the lock icon, price, button sprite and isNext.
 * onNextbutton either advances to mode selection or tries a purchase, and the remaining methods
 * swap panels or add cash.
 */
using UnityEngine;
using UnityEngine.UI;


public class StoreManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so code reading it before this Start runs can find it unset.
	/// </summary>
	public static StoreManager instance;
	public GameObject PositionCube;
	public GameObject Bike1;
	public GameObject Bike2;
	public GameObject Bike3;
	public GameObject currentbike;

	public Image BikeLock;

	public GameObject carSeletion;

	public GameObject levelselection;

    public GameObject modeselection;

   public GameObject stuntlevelselevtion;

	public GameObject InsuffTextObj;

    public Text TotalCashText ;
    public Text CarPriceText;
    public GameObject NoEnoughTip;

    [Header("NEXT  and Buy Sprite")]
	public  Sprite spriteNext;
	public Sprite spriteBuy;
	public Button buttonNext;
	 /// <summary>
	 /// Offset of the display cube from the shown bike: 2 up and 5 back along z.
	 /// </summary>
	 Vector3 PPlus = new Vector3(0f, 2f, -5f);
    /// <summary>
    /// Holds 1 to 3 after any ShowBikeN call; it can be 0 when "SelectedCar" was never saved.
    /// </summary>
    public int CurrentBikeAtDisplay;
    /// <summary>
    /// True when the shown bike is owned, which makes onNextbutton advance instead of buying.
    /// </summary>
    bool isNext = false;
    public int dollar;

	// Use this for initialization
	void Start () {
		
		instance = this;

		// When "UnlockLevel2" has never been written, "UnlockLevel1" is set to 1.
		if (PlayerPrefs.HasKey ("UnlockLevel2") == false) {
			PlayerPrefs.SetInt("UnlockLevel1",1);	
		}
		
		
		// Each level N is unlocked when its key holds exactly N, and N is also the array index, so
		// LockLevelBtn and Interect need at least 21 entries; index 11 is not touched by this
		// sequence.
		if (PlayerPrefs.GetInt("UnlockLevel2")==2) {

			GameManager.instance.LockLevelBtn[2].SetActive(false);
			GameManager.instance.Interect[2].interactable =true;
		}

		if (PlayerPrefs.GetInt("UnlockLevel3")==3) {

			GameManager.instance.LockLevelBtn[3].SetActive(false);
			GameManager.instance.Interect[3].interactable =true;
		}

		if (PlayerPrefs.GetInt("UnlockLevel4")==4) {

			GameManager.instance.LockLevelBtn[4].SetActive(false);
			GameManager.instance.Interect[4].interactable =true;
		}



		
		if (PlayerPrefs.GetInt("UnlockLevel5")==5) {
			
			GameManager.instance.LockLevelBtn[5].SetActive(false);
			GameManager.instance.Interect[5].interactable =true;
		}


		
		if (PlayerPrefs.GetInt("UnlockLevel6")==6) {
			
			GameManager.instance.LockLevelBtn[6].SetActive(false);
			GameManager.instance.Interect[6].interactable =true;
		}



		
		if (PlayerPrefs.GetInt("UnlockLevel7")==7) {
			
			GameManager.instance.LockLevelBtn[7].SetActive(false);
			GameManager.instance.Interect[7].interactable =true;
		}


		
		if (PlayerPrefs.GetInt("UnlockLevel8")==8) {
			
			GameManager.instance.LockLevelBtn[8].SetActive(false);
			GameManager.instance.Interect[8].interactable =true;
		}

		
		if (PlayerPrefs.GetInt("UnlockLevel9")==9) {
			
			GameManager.instance.LockLevelBtn[9].SetActive(false);
			GameManager.instance.Interect[9].interactable =true;
		}
		
		
		if (PlayerPrefs.GetInt("UnlockLevel10")==10) {
			
			GameManager.instance.LockLevelBtn[10].SetActive(false);
			GameManager.instance.Interect[10].interactable =true;
		}
		
		
		if (PlayerPrefs.GetInt("UnlockLevel12")==12) {
			
			GameManager.instance.LockLevelBtn[12].SetActive(false);
			GameManager.instance.Interect[12].interactable =true;
		}
		
		
		if (PlayerPrefs.GetInt("UnlockLevel13")==13) {
			
			GameManager.instance.LockLevelBtn[13].SetActive(false);
			GameManager.instance.Interect[13].interactable =true;
		}
		
		
		if (PlayerPrefs.GetInt("UnlockLevel14")==14) {

			GameManager.instance.LockLevelBtn[14].SetActive(false);
			GameManager.instance.Interect[14].interactable =true;
		}

				
		if (PlayerPrefs.GetInt("UnlockLevel15")==15) {

			GameManager.instance.LockLevelBtn[15].SetActive(false);
			GameManager.instance.Interect[15].interactable =true;
		}

		
		if (PlayerPrefs.GetInt("UnlockLevel16")==16) {

			GameManager.instance.LockLevelBtn[16].SetActive(false);
			GameManager.instance.Interect[16].interactable =true;
		}
		
		
		if (PlayerPrefs.GetInt("UnlockLevel17")==17) {

			GameManager.instance.LockLevelBtn[17].SetActive(false);
			GameManager.instance.Interect[17].interactable =true;
		}
		
		
		
		if (PlayerPrefs.GetInt("UnlockLevel18")==18) {
			
			GameManager.instance.LockLevelBtn[18].SetActive(false);
			GameManager.instance.Interect[18].interactable =true;
		}


		if (PlayerPrefs.GetInt("UnlockLevel19")==19) {
			
			GameManager.instance.LockLevelBtn[19].SetActive(false);
			GameManager.instance.Interect[19].interactable =true;
		}


		if (PlayerPrefs.GetInt("UnlockLevel20")==20) {
			
			GameManager.instance.LockLevelBtn[20].SetActive(false);
            GameManager.instance.Interect[20].interactable = true;
		}

        // Stunt is checked before Survival. The chosen flag is reset and saved, and nextpressed is
        // cleared, so the reopen happens once per return.
        if (GameManager.nextpressed && PlayerPrefs.GetInt("Mode")==1){
            Debug.LogError("Dormelor");

            if (PlayerPrefs.GetInt("Stunt") == 1)
            {
                PlayerPrefs.SetString("modeselection", "false");
                stuntmode();
                PlayerPrefs.SetInt("Stunt", 0);
                PlayerPrefs.Save();
               
            }else {
                if (PlayerPrefs.GetInt("Survival") ==1) {
                    PlayerPrefs.SetString("modeselection", "false");
                    selectinsurvivalmode();
                    PlayerPrefs.SetInt("Survival",0);
                    PlayerPrefs.Save();

                }

                
            }
            GameManager.nextpressed = false;
        }
        

		// Restores normal time, since the Update lerp is scaled by deltaTime and would freeze at
		// timeScale 0.
		Time.timeScale = 1;
		// GetInt gives 0 when the key is unset; 0 matches no case, so no ShowBikeN runs until an
		// arrow is pressed, though Update still glides to Bike1.
		CurrentBikeAtDisplay = PlayerPrefs.GetInt ("SelectedCar");

		// Prices are rewritten on every Start, so a price zeroed by a purchase returns here;
		// ownership itself is kept in "car2" and "car3".
		PlayerPrefs.SetInt ("Pcar2", 2000);
		PlayerPrefs.SetInt ("Pcar3", 2500);

		
        print(PlayerPrefs.GetInt("TOTAL_CASH"));
		TotalCashText.text = PlayerPrefs.GetInt("TOTAL_CASH").ToString();
		switch (CurrentBikeAtDisplay) {
		case 1:
			ShowBike1();
			break;
		case 2:

			ShowBike2();
			break;
		case 3:

			ShowBike3();
			break;

		default:
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown("escape"))
		{
		}
		// Refreshed every frame so cash added by AddCash or AddCoinAD shows at once; it reads 0
		// when no cash is saved.
		TotalCashText.text = "" + PlayerPrefs.GetInt ("TOTAL_CASH", 0);


		
		if (Application.loadedLevelName == "MainMenu") {
			switch (CurrentBikeAtDisplay) {
			case 0:
				// A lerp factor of deltaTime × 2 closes about 3% of the remaining gap per frame at
				// 60 fps, so the cube eases in rather than jumping.
				PositionCube.transform.position =Vector3.Lerp(PositionCube.transform.position,Bike1.transform.position + PPlus,Time.deltaTime * 2);
				break;
			case 1:
				PositionCube.transform.position =Vector3.Lerp(PositionCube.transform.position,Bike1.transform.position + PPlus,Time.deltaTime * 2);
				break;
			case 2:
				PositionCube.transform.position =Vector3.Lerp(PositionCube.transform.position,Bike2.transform.position + PPlus,Time.deltaTime * 2);
				break;
			case 3:
				PositionCube.transform.position =Vector3.Lerp(PositionCube.transform.position,Bike3.transform.position + PPlus,Time.deltaTime * 2);
				break;

			default:
				break;
			}
		}
		
	}
	// showing reward video objects
	public void ShowRewardedVideoObjects()
	{}
	
	public void HideRewardedVideoObjects()
	{}
	/// <summary>
	/// Adds 500 with no cap; PlayerPrefs.Save is not called here.
	/// </summary>
	public void AddCash()
	{
		PlayerPrefs.SetInt ("TOTAL_CASH",PlayerPrefs.GetInt ("TOTAL_CASH") + 500);
	}
	public void OnRightButtonClicked()
	{
		// Wraps 3 to 1, and 0 steps to 1.
		if (CurrentBikeAtDisplay < 3)
		{
			CurrentBikeAtDisplay += 1;
		}
		else
		{
			CurrentBikeAtDisplay = 1;
		}
		
		switch (CurrentBikeAtDisplay) {
		case 1:
			ShowBike1();
			break;
		case 2:
			
			ShowBike2();
			break;
		case 3:
			ShowBike3();
			break;
			
		default:
			break;
		}
		print (CurrentBikeAtDisplay);
	}
	
	
	public void OnLeftButtonClicked()
	{
		// Wraps 1 (and 0) to 3.
		if (CurrentBikeAtDisplay > 1)
		{
			CurrentBikeAtDisplay -= 1;
		}
		else
		{
			CurrentBikeAtDisplay = 3;
		}
		
		switch (CurrentBikeAtDisplay) {
		case 1:
			ShowBike1();
			break;
		case 2:
			
			ShowBike2();
			break;
		case 3:
			ShowBike3();
			break;
			
		default:
			break;
		}
		print (CurrentBikeAtDisplay);
	}
    /// <summary>
    /// Shows the not-enough-cash tip for one second; CloseTip is invoked by name.
    /// </summary>
    public void NoPayTip()
    {
        NoEnoughTip.SetActive(true);
        Invoke("CloseTip", 1);
    }
	public void CloseTip()
	{
        NoEnoughTip.SetActive(false);
	}
	public void OnPurchaseButtonClick()
	{
		
		// Only bikes 2 and 3 can be bought; bike 1 is free and has no case.
		switch (CurrentBikeAtDisplay) {
		case 2:
			// Purchase is allowed when price ≤ cash, e.g. cash 2200 and price 2000 set "car2" to
			// 1, leave cash at 200 and zero the price. ShowBike2 then shows the bike as owned and
			// saves it as selected.
			if (PlayerPrefs.GetInt( "Pcar2") <= PlayerPrefs.GetInt("TOTAL_CASH")) {
					PlayerPrefs.SetInt( "car2",1);
				PlayerPrefs.SetInt("TOTAL_CASH",PlayerPrefs.GetInt("TOTAL_CASH")- PlayerPrefs.GetInt( "Pcar2"));
					PlayerPrefs.SetInt ("Pcar2",0 );

                    TotalCashText.text = PlayerPrefs.GetInt("TOTAL_CASH").ToString();
					ShowBike2();
				}
			else
			{
				NoPayTip();
			}
			
			break;
		case 3:
			
			if (PlayerPrefs.GetInt( "Pcar3") <= PlayerPrefs.GetInt("TOTAL_CASH")) {
				PlayerPrefs.SetInt( "car3",1);
 				PlayerPrefs.SetInt("TOTAL_CASH",PlayerPrefs.GetInt("TOTAL_CASH")- PlayerPrefs.GetInt( "Pcar3"));
				PlayerPrefs.SetInt ("Pcar3",0 );
				
                          TotalCashText.text = PlayerPrefs.GetInt("TOTAL_CASH").ToString();
				ShowBike3();
			}
			else
			{
				NoPayTip();
			}
			
			break;

		default:
			break;

			}
	}
	
	/// <summary>
	/// Bike 1 is always treated as owned, so it is always saved as the selected car.
	/// </summary>
	public void ShowBike1()
	{
		CurrentBikeAtDisplay = 1;
	
		CarPriceText.text ="0";
		buttonNext.image.sprite =spriteNext;
		BikeLock.enabled = false;
		isNext = true;
		
		PlayerPrefs.SetInt("SelectedCar",CurrentBikeAtDisplay);
		
	}
	
	
	public void ShowBike2()
	{
		CurrentBikeAtDisplay = 2;
		
		// An unset "car2" reads 0 and counts as locked; a locked bike shows its price and the Buy
		// sprite and is not saved as "SelectedCar", so the previous selection stands.
		if (PlayerPrefs.GetInt ("car2") == 0) {
			
			BikeLock.enabled = true;
			CarPriceText.text = "" + PlayerPrefs.GetInt ("Pcar2");
			buttonNext.image.sprite =spriteBuy;
			isNext =false;
		} else {
			
			
			BikeLock.enabled = false;
			CarPriceText.text = "";
			buttonNext.image.sprite =spriteNext;
			isNext = true;
			PlayerPrefs.SetInt("SelectedCar",CurrentBikeAtDisplay);
			
		}
		
		
		
	}
	
	
	
	public void ShowBike3()
	{
		CurrentBikeAtDisplay = 3;
		
		// Same lock and selection rules as ShowBike2, using "car3" and "Pcar3".
		if (PlayerPrefs.GetInt ("car3") == 0) {
			
			BikeLock.enabled = true;
			CarPriceText.text = "" + PlayerPrefs.GetInt ("Pcar3");
			buttonNext.image.sprite =spriteBuy;
			isNext = false;
		} else {
			BikeLock.enabled = false;
			CarPriceText.text = "";
			buttonNext.image.sprite =spriteNext;
			isNext =true;
			PlayerPrefs.SetInt("SelectedCar",CurrentBikeAtDisplay);
			
		}

       
    }
	
	
	
	/// <summary>
	/// After a successful purchase isNext becomes true, so a second press advances; the ad request
	/// runs on every press either way.
	/// </summary>
	public void  onNextbutton()
	{
		if (isNext) {
			Next();
		}else if (isNext == false) {
			OnPurchaseButtonClick ();
		
			print (CurrentBikeAtDisplay);
			
		}	


		SDKManager.GetInstance ().AdShowRequest_Unity (7,2001);
	}
    /// <summary>
    /// Swaps the mode panel for survival level selection; Start also calls it when returning from a
    /// survival run.
    /// </summary>
    public void selectinsurvivalmode()
    {
        levelselection.SetActive(true);
        modeselection.SetActive(false);
    }
    /// <summary>
    /// Returns from survival levels to mode selection, hides the main menu and requests an ad.
    /// </summary>
    public void backselectinsurvivalmode()
    {
        levelselection.SetActive(false);
        modeselection.SetActive(true);
        GameManager.instance.mainmenu.SetActive(false);
		SDKManager.GetInstance ().AdShowRequest_Unity (7,2001);
    }
    /// <summary>
    /// Swaps the mode panel for stunt level selection; Start also calls it when returning from a
    /// stunt run.
    /// </summary>
    public void stuntmode()
    {
        stuntlevelselevtion.SetActive(true);
        modeselection.SetActive(false);
    }
    /// <summary>
    /// Returns from stunt levels to mode selection and hides the main menu, without an ad request.
    /// </summary>
    public void backselectionstuntmode()
    {
        stuntlevelselevtion.SetActive(false);
        modeselection.SetActive(true);
        GameManager.instance.mainmenu.SetActive(false);
    }
   

	 /// <summary>
	 /// Reached only for an owned bike, through onNextbutton.
	 /// </summary>
	 public void Next()
	{
		
	
		carSeletion.SetActive (false);
        modeselection.SetActive(true);
	}
	/// <summary>
	/// Brings back car selection and the store while hiding the mode, level, main-menu and menu
	/// panels.
	/// </summary>
	public void back()
	{


		carSeletion.SetActive(true);
		GameManager.instance.store.SetActive(true);
	   modeselection.SetActive(false);
        levelselection.SetActive(false);
        GameManager.instance.mainmenu.SetActive(false);
	        GameManager.instance.menupanel.SetActive(false);

			SDKManager.GetInstance ().AdShowRequest_Unity (7,2001);
	}
	

	
	/// <summary>
	/// Adds 2000 cash and sets the "freecoin" flag to 1 before requesting an ad.
	/// </summary>
	public void AddCoinAD()
	{
		PlayerPrefs.SetInt ("TOTAL_CASH",PlayerPrefs.GetInt ("TOTAL_CASH") + 2000);
		PlayerPrefs.SetInt ("freecoin",1);
		SDKManager.GetInstance ().AdShowRequest_Unity (5,3001);
	}


}
