/*
 * Runs the main menu screen. The UI state machine calls Enter or Resume to show it, refresh its
 * badge objects and start a pending guide. It then calls PreExit or PreSuspend to animate the menu
 * out, followed by Exit or Suspend to hide it. Button clicks reach OnDoAction only while it is
 * registered with the event handler, and most of them switch to another state through GoNextState.
 * Update waits two seconds after the last InitMainMenu, with no dialog open and no guide running.
 * It then auto-opens the seven-day bonus or the lottery, each at most once while its static flag
 * stays set.
 */
using Dorvotra.UI;
using UnityEngine;

public class UIMainMenuObject : UIObject
{
	/// <summary>
	/// Static, so it outlives menu instances. ShowSevenDayBouns sets it on its first check even
	/// when no bonus is due, and this class never clears it.
	/// </summary>
	public static bool isShowBouns = false;
	public GameObject UIAchievementTipsObject;
	public GameObject UIMoreGameTips;
	public GameObject UIDailyBounsTipsObject;
	public GameObject UILotteryTipsObject;
	/// <summary>
	/// Unlike isShowBouns, this is set only when the lottery is actually opened.
	/// </summary>
	public static bool isFreeTimesShow=false;

	public GameObject BottomContainer;
	public GameObject CenterContainer;
	public GameObject PlayButtonParentObject;

	public GameObject OutLineEffectObject;

	/// <summary>
	/// True when InitMainMenu started a guide; while true, Update makes no automatic popups.
	/// </summary>
	private bool isHelp;

	/// <summary>
	/// Time of the last InitMainMenu. For example, entering at 10.0s lets Update consider popups
	/// after 12.0s.
	/// </summary>
	private float time;

	private void InitMainMenu()
	{
		PlayerDataManager.GetFreeDataTimes();
		NGUITools.SetActive(UIAchievementTipsObject, Singleton<AchievementManager>.Instance.GetAchievementState() > 0);
		// The badge shows for a day value of 0 or more. ClickBouns separately treats values below
		// -1 as offline.
		NGUITools.SetActive(UIDailyBounsTipsObject, PlayerDataManager.GetSevenDayReward() > -1);
		NGUITools.SetActive(UILotteryTipsObject, PlayerDataManager.GetCurrentFreeTimes() > 0);

		ShowMoreGameTips();

		time = Time.time;

		isHelp = false;
		// The second guide starts only once the base guide is recorded as done, so at most one
		// guide starts here.
		if (!PlayerDataManager.GetBaseGuideState())
		{
			isHelp = true;
			MainGuideManager.Instance.StartGuide<MainGuideManager.WaitStart>();
		}else if(!PlayerDataManager.GetSecondGuideState()){
			isHelp = true;
			MainGuideManager.Instance.StartGuide<MainGuideManager.SecondStart>();
		}
		
		SingletonDontDestoryUnity<GameManger>.Instance.DisableFeatureView();
	}

	private void PlayOutLineEffect(){
		OutLineEffectObject.SetActiveRecursively(true);
	}

	/// <summary>
	/// Types 0 and 1 slide the menu in after Enter and Resume; they differ only in the center clip.
	/// Types 2 and 3 slide it out for PreExit and PreSuspend. In every case the top menu and fade
	/// overlay are driven the same way as the containers.
	/// </summary>
	private void PlayAnim(int type){
		switch(type){
		case 0:
			OutLineEffectObject.SetActiveRecursively(false);
			BottomContainer.animation.Play("UIBottomIn");
			CenterContainer.animation.Play("UICenterIn2");
			SingletonUnity<UITopMenuObject>.Instance.PlayAnim(true);
			SingletonUnity<BlackAnimFadeInOutControl>.Instance.PlayAnim(true);
			// Cancelling first means repeated slide-ins leave only one pending outline
			// reactivation, 0.5s after the latest one.
			CancelInvoke("PlayOutLineEffect");
			Invoke("PlayOutLineEffect",0.5f);
			break;
		case 1:
			OutLineEffectObject.SetActiveRecursively(false);
			BottomContainer.animation.Play("UIBottomIn");
			CenterContainer.animation.Play("UICenterIn");
			SingletonUnity<UITopMenuObject>.Instance.PlayAnim(true);
			SingletonUnity<BlackAnimFadeInOutControl>.Instance.PlayAnim(true);
			CancelInvoke("PlayOutLineEffect");
			Invoke("PlayOutLineEffect",0.5f);
			break;
		case 2:
			BottomContainer.animation.Play("UIBottomOut");
			CenterContainer.animation.Play("UICenterOut");
			OutLineEffectObject.SetActiveRecursively(false);
			SingletonUnity<UITopMenuObject>.Instance.PlayAnim(false);
			SingletonUnity<BlackAnimFadeInOutControl>.Instance.PlayAnim(false);
			break;
		case 3:
			BottomContainer.animation.Play("UIBottomOut");
			CenterContainer.animation.Play("UICenterOut2");
			OutLineEffectObject.SetActiveRecursively(false);
			SingletonUnity<UITopMenuObject>.Instance.PlayAnim(false);
			SingletonUnity<BlackAnimFadeInOutControl>.Instance.PlayAnim(false);
			break;
		}
		
	}
	
	/// <summary>
	/// Enter and Resume differ only in the in-animation type.
	/// </summary>
	public override void Enter(Dorvotra.UI.UIState state, params object[] objects)
	{
		NGUITools.SetActive(this.gameObject, true);
		SetTopMenu(objects);
		// This pairs with UnRegisterAction in Exit and Suspend, so clicks are handled only while
		// the menu is shown.
		SingletonUnity<UIEventHandler>.Instance.RegisterAction(OnDoAction);
		SingletonUnity<UIShowWeaponModel>.Instance.SetWeaponActive(false);
		SingletonUnity<ShowCameraControl>.Instance.StartLookScence();
		SingletonUnity<ShowCameraControl>.Instance.BlurLookScene(false);
		SingletonUnity<ShowCameraControl>.Instance.SetWeaponStore(false);

		InitMainMenu();
		// Coming from loading, the menu skips the slide-in and checks the weapon assets instead.
		if (state is UILoadingState)
		{
			CheckNecessaryData();
			SingletonDontDestoryUnity<GameManger>.Instance.ShowFullScreen();
		}
		else
		{
			PlayAnim(0);
		}
		SetAmbientColor(true);
	}
	
	public override void Resume(Dorvotra.UI.UIState state, params object[] objects)
	{
		NGUITools.SetActive(this.gameObject, true);
		SetTopMenu(objects);
		SingletonUnity<UIEventHandler>.Instance.RegisterAction(OnDoAction);
		SingletonUnity<UIShowWeaponModel>.Instance.SetWeaponActive(false);
		SingletonUnity<ShowCameraControl>.Instance.StartLookScence();
		SingletonUnity<ShowCameraControl>.Instance.BlurLookScene(false);
		SingletonUnity<ShowCameraControl>.Instance.SetWeaponStore(false);
		InitMainMenu();

		if (state is UILoadingState)
		{
			CheckNecessaryData();
			SingletonDontDestoryUnity<GameManger>.Instance.ShowFullScreen();
		}
		else
		{
			PlayAnim(1);
		}
		SetAmbientColor(true);
	}

	/// <summary>
	/// Only animates. Hiding the object and unregistering the handler wait for Exit.
	/// </summary>
	public override void PreExit(Dorvotra.UI.UIState state, params object[] objects)
	{	
		PlayAnim(2);
	}
	
	public override void Exit(Dorvotra.UI.UIState state, params object[] objects)
	{
		NGUITools.SetActive(this.gameObject, false);
		SingletonUnity<UIEventHandler>.Instance.UnRegisterAction(OnDoAction);
		
		SetAmbientColor(false);
	}
	
	public override void Suspend(Dorvotra.UI.UIState state, params object[] objects)
	{
		NGUITools.SetActive(this.gameObject, false);
		SingletonUnity<UIEventHandler>.Instance.UnRegisterAction(OnDoAction);
		
		SetAmbientColor(false);
	}

	public override void PreSuspend(Dorvotra.UI.UIState state, params object[] objects)
	{
		PlayAnim(3);
	}
	
	/// <summary>
	/// The flag is inverted: passing true hides the menu.
	/// </summary>
	public override void Reset(bool isEnable)
	{
		NGUITools.SetActive(this.gameObject, !isEnable);
	}


	//Check weapon asset exist
	private void CheckNecessaryData()
	{
		// Both the equipped weapon and the equipped sight are looked up in the weapon table. Each
		// entry's CurrentData.weaponName is used as an asset name.
		string weaponPackageName = PlayerDataManager.GetCurrentUseWeapon();
		
		WeaponTableData currentWeaponData = DataManager.GetWeaponTableData(weaponPackageName);
		
		string weaponName = currentWeaponData.CurrentData.weaponName;
		
		weaponPackageName = PlayerDataManager.GetCurrentUseVision();
		
		currentWeaponData = DataManager.GetWeaponTableData(weaponPackageName);
		
		string sightName = currentWeaponData.CurrentData.weaponName;
		
		bool isNecessaryDataNotExist = !(SingletonDontDestoryUnity<AssetManager>.Instance.IsCanLoadAsset(weaponName) && SingletonDontDestoryUnity<AssetManager>.Instance.IsCanLoadAsset(sightName));
		
		// If either asset cannot be loaded, the download dialog opens and no weapon model is
		// created.
		if (isNecessaryDataNotExist)
		{
			SingletonUnity<UIManager>.Instance.OpenDialog("UINecessaryDataDownload");
		}
		else
		{
			LoadWeapon();
		}
	}

	/// <summary>
	/// Builds the equipped weapon model at the zero position and zero rotation, then deactivates
	/// it, so it exists but stays hidden on this screen.
	/// </summary>
	private void LoadWeapon()
	{
		WeaponTableData currentWeaponData = DataManager.GetWeaponTableData(PlayerDataManager.GetCurrentUseWeapon());
		
		SingletonUnity<UIShowWeaponModel>.Instance.OnlyCreateWeapon(currentWeaponData, Vector3.zero, Vector3.zero);
		
		SingletonUnity<UIShowWeaponModel>.Instance.SetWeaponActive(false);
		
	}

	//show more game tips
	private void ShowMoreGameTips(){
		bool show = false;
		// The hint needs more than one game played, the tips flag still set and a server time
		// above zero. Clicking the button clears the flag.
		if(PlayerDataManager.GetGameTimes() > 1 && PlayerDataManager.GetMoreGameTips() && 
			(SingletonDontDestoryUnity<GameManger>.Instance.GetServerTime() > 0)){
			show = true;
		}
		UIMoreGameTips.SetActiveRecursively(show);
	}

	/// <summary>
	/// Returns true only when it moved to the bonus state. Update uses a false result to try the
	/// lottery instead.
	/// </summary>
	private bool ShowSevenDayBouns(){
		if(!isShowBouns){
			int day = PlayerDataManager.GetSevenDayReward();
			isShowBouns = true;
			if(day > -1){
				GoNextState("UIDailyBouns",day);
				SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.FlurryDailyBounsEvent,GameManger.FlurryDailyBounsShow,day.ToString());
				return true;
			}
		}
		return false;
	}

	private void ShowLottery(){
		if(!isFreeTimesShow && PlayerDataManager.GetCurrentFreeTimes() > 0){
			isFreeTimesShow = true;
			GoNextState("UILottery");
			SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.FlurryLotteryEvent,GameManger.FlurryLotteryShow,"Show");
		}
	}

	public override void OnDoAction(Dorvotra.UI.UIEventType eventType, UIEvent uiEvent, string eventValue)
	{	
		// All clicks are ignored while the base class reports a guide in progress.
		if (uiEvent == null || isGuideEnabel)
		{
			return;
		}
		
		string thisName = uiEvent.gameObject.name;
		
		// Dispatches on the clicked object's name; any name not listed here does nothing.
		switch (thisName)
		{
			case "main_menu_play_button_bk":
				// While the base guide is unfinished, the play button only ends the WaitStart step
				// and stays on the menu.
				if(!PlayerDataManager.GetBaseGuideState()){
					MainGuideManager.Instance.EndGuide<MainGuideManager.WaitStart>();
				}else{
					if(!PlayerDataManager.GetSecondGuideState()){
						MainGuideManager.Instance.EndGuide<MainGuideManager.SecondStart>();
					}
					GoNextState("UIMainMission");
				}
				break;
			case "main_menu_daily_bouns_button_bk":
				ClickBouns();
				break;
			case "main_menu_lottery_button_bk":
				GoNextState("UILottery");
				SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.FlurryLotteryEvent,GameManger.FlurryLotteryClickEnter,"Click");
				break;
			case "main_menu_more_game_button_bk":
				PlayerDataManager.SetMoreGameTips();
				UIMoreGameTips.SetActiveRecursively(false);
				SingletonDontDestoryUnity<GameManger>.Instance.DirectToMoreGame();
				SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.FlurryMoreGameClick);
				break;
			case "main_menu_achievement_button_bk":
				GoNextState("UIAchievement");
				SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.FlurryAchievementEvent,GameManger.FlurryAchievementEnter,"Enter");
				break;
			case "main_menu_weapon_sales_button_bk":
				// The store index is 10 plus the weeks since first start. For example, 3 weeks
				// gives 13, and the week count itself is saved as the offer state.
				int index = 10+PlayerDataManager.GetWeeksFromFirstStartGame();
				PlayerDataManager.SaveCurrentSpecialOfferState(PlayerDataManager.GetWeeksFromFirstStartGame());
				GoNextState("UISpecialStore",index);
				SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.FlurrryWeaponStoreTitle,GameManger.FlurryWeaponStoreEnter,"special_button");
				break;
			case "main_menu_store_button_bk":
				GoNextState("UIStoreIndexMenu");
				break;
		}

	}

	public void ClickBouns(){
		int day = PlayerDataManager.GetSevenDayReward();
		// Only values below -1 show the offline toast. Any other value, including -1, opens the
		// bonus state with that day.
		if(day < -1){
			SingletonUnity<UIManager>.Instance.Toast("You're currently offline.Please check your connection to claim your bonus.",2);
			SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.FlurryDailyBounsEvent,GameManger.FlurryDailyBounsClickEnter,"FALSE");
		}else{
			GoNextState("UIDailyBouns",day);
			SingletonDontDestoryUnity<GameManger>.Instance.FlurrySend(GameManger.FlurryDailyBounsEvent,GameManger.FlurryDailyBounsClickEnter,"TRUE");
		}
	}

	private void Update()
	{
		// All three conditions must hold in the same frame. A dialog opened earlier, such as the
		// download dialog, holds back the popups until it closes.
		if(Time.time-time > 2.0f && !SingletonUnity<UIManager>.Instance.IsHaveDialog() && !isHelp){
			// The bonus takes precedence. Because isShowBouns is set on the first check, later
			// frames fall through to the lottery.
			if(!ShowSevenDayBouns()){
				ShowLottery();
			}
		}
	}
}
