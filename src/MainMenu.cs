/*
 * Main menu screen. On start it marks the scene as MENU, requests the main_menu Upsight placement,
 * moves the bottom bar into place and, if the player signed in before, signs in again through
 * Social without a button press. Buttons switch to the level map or the store by toggling
 * GameObjects and the top bar's back button, and open leaderboards and achievements. Sign-in from
 * Start or from the button ends in OnAuthCB. On success it records HasLogIn so later launches sign
 * in automatically, hides the sign-in button and loads achievements.
 */
using UnityEngine;
using GameAnalyticsSDK;
using MoPubInternal.ThirdParty.MiniJSON;
using It.Unity.InAppReview;
using UnityEngine.SocialPlatforms;
using ValneMex;


public class MainMenu : MonoBehaviour
{


    public GameObject StorePrefab;
	
    public GameObject SigIn_Btn;
	public GameObject btnPlay;
    public GameObject levelMap;
    public TopBarScript topBar;

    public AnimateTweenUsingPositionArray BootomBar;
    public GameObject uiCamera;    
    float playbtnScale = 1.25f;
    float playbtnAnimTime = 0.7f;

  
    void Start()
    {

        uiCamera.SetActive(true);
        Constants.Current_Scene = Constants.Android_Scene.MENU;
        AdManager.ShowPHContent("main_menu");
        BootomBar.MoveToPostion(0, false, 1f);
        Constants.IsStoreFirstTime = true;
		// This is for adding money when getting head 
		// shot achievement, it is reset here on leaving game scene
		Constants.totalCoinsByHeadShots=0;
        
        // Removes a banner left over from before ads were removed; loadBanner already refuses to
        // create new ones.
        if(PreferenceManager.AdsRemoved)
            AdManager.DestroyAdmobBanner();
		if(PreferenceManager.HasLogIn)
			Social.localUser.Authenticate(OnAuthCB);
	}
	
	
	
	// Update is called once per frame
	void Update()
	{
		
	}
	
	private void OnConsume()
	{
		
		Prime31.GoogleIAB.consumeProduct("android.test.purchased");
	}
	
	public void OnPlayButtonPressed()
	{

        if (!PreferenceManager.getGameTutorialShowin())
        {
        }
    
        Constants.eventRegistrationString = "SplashStart:PlayButton";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.eventRegistrationString);
        
        levelMap.SetActive(true);
        topBar.btnBack.SetActive(true);
	}
	
	
	// Store all Methods
	public void OnStoreButtonPressed()
	{ 
		// Records that the store was opened from the menu; the menu object is deactivated, not
		// destroyed.
		Constants.StoreFromMenu=true;
		Constants.Current_Scene = Constants.Android_Scene.STORE;
		this.gameObject.SetActive(false);
		StorePrefab.SetActive(true);
        topBar.btnBack.gameObject.SetActive(true);
    }
	
	
	
	
	// GameServices Methods
	public void OnLoginPressed()
	{
		Social.localUser.Authenticate(OnAuthCB);
	}

	
	public void OnLeaderBoardPressed()
	{
		
		PlayServicesManager.ShowLeaderboard();
	}

	
	public void OnAchievementsPressed()
	{
		PlayServicesManager.ShowAchievement();
	}

	void OnAuthCB(bool result)
	{
		
		Debug.Log("GPGUI: Got Login Response: " + result);
		// A failed sign-in leaves HasLogIn unchanged and the sign-in button visible, so the player
		// can try again.
		if(result)
		{
			PreferenceManager.HasLogIn=true;
			Social.LoadAchievements(OnLoadAC);
			SigIn_Btn.SetActive(false);
		}
	}
	
	public void OnLoadAC(IAchievement[] achievements)
	{
		Debug.Log("GPGUI: Loaded Achievements: " + achievements.Length);
	}
	
};
