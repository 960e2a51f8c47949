/*
 * Connects the game's save data and achievements to Google Play Games. _Init configures the
 * platform with saved games, activates it and starts sign-in. SaveData and LoadData both open the
 * same snapshot and record the direction in isSaving, which OnSavedGameOpened reads later to route
 * to SaveGame or LoadGame. Saving gathers each data category from CloudVariables, turns each into
 * one JSON line and commits the newline-joined text as ASCII bytes. Loading reverses this: it
 * splits the text by line, assigns each line back to CloudVariables by position, applies it and
 * then changes scene. _UnlockAchievement maps an enum value to an achievement id and reports it
 * complete.
 */
using UnityEngine;
using System.Text;
using System;

using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

public class cGoogldPlayService : UnityEngine.MonoBehaviour {

	/// <summary>
	/// Snapshot name used by both SaveData and LoadData; changing it makes both point at a
	/// different snapshot, so data stored under the old name is no longer read.
	/// </summary>
	const string SAVE_NAME = "Tutorial3";

	/// <summary>
	/// Read inside OnSavedGameOpened, not when the open is requested, so whichever of SaveData or
	/// LoadData ran last before that callback decides whether it saves or loads.
	/// </summary>
	private bool isSaving;
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run; callers reaching
    /// it earlier get null.
    /// </summary>
    public static cGoogldPlayService Instance
    {
        get; private set;
    }

    /// <summary>
    /// Each instance overwrites Instance, so if several exist the one whose Start runs last is the
    /// one returned.
    /// </summary>
    private void Start()
    {
        Instance = this;
    }
    /// <summary>
    /// The configuration must be initialized before Activate; EnableSavedGames is what makes the
    /// SavedGame client used by SaveData and LoadData available, and Activate makes Social.Active
    /// the PlayGamesPlatform that those methods cast to.
    /// </summary>
    public void _Init()
	{
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = false;

		PlayGamesPlatform.Activate();
        
        SignIn();
    }
	
	/// <summary>
	/// 구글 로그인
	/// </summary>
    public void SignIn()
    {
        // Authenticate completes asynchronously and its callback here does nothing, so the check
        // below runs right after the request starts and reflects whether the user was already
        // signed in at that moment, not the result of this attempt.
        Social.localUser.Authenticate(success =>
        {

        });

        if ( Social.localUser.authenticated == true )
        {
           Debug.Log("signed in ///");
        }
    }

	/// <summary>
	/// 키별 데이터를 JSON 문자열로 변환한다
	/// </summary>
    private string GameDataToString(CloudVariables._CloudVariablesKey key )
	{
		// Each key selects one CloudVariables collection and uses the key's enum name as the JSON
		// name; StringToGameData parses each line with the same key name, so the two must stay
		// paired.
		switch( key )
		{
			case CloudVariables._CloudVariablesKey.MONEY:	//	재화
					return JsonUtil.CollectionToJsonString( CloudVariables._Money, CloudVariables._CloudVariablesKey.MONEY.ToString() );		
			case CloudVariables._CloudVariablesKey.BARINFO:	//	게이지
					return JsonUtil.CollectionToJsonString( CloudVariables._BarLevel, CloudVariables._CloudVariablesKey.BARINFO.ToString() );

			case CloudVariables._CloudVariablesKey.MUSHLEVELINFO:	//	버섯 레벨
					return JsonUtil.CollectionToJsonString( CloudVariables._MushLevel, CloudVariables._CloudVariablesKey.MUSHLEVELINFO.ToString() );
			case CloudVariables._CloudVariablesKey.MUSHGAUGEINFO:	//	버섯 게이지
					return JsonUtil.CollectionToJsonString( CloudVariables._MushGauge, CloudVariables._CloudVariablesKey.MUSHGAUGEINFO.ToString() );

			case CloudVariables._CloudVariablesKey.STAGEINFO:		//	스테이지
					return JsonUtil.CollectionToJsonString( CloudVariables._Stage, CloudVariables._CloudVariablesKey.STAGEINFO.ToString() );
			case CloudVariables._CloudVariablesKey.FARMINFO:		//	농장
					return JsonUtil.CollectionToJsonString( CloudVariables._Farm, CloudVariables._CloudVariablesKey.FARMINFO.ToString() );		
			case CloudVariables._CloudVariablesKey.KINDINFO:		//	세균연구소
					return JsonUtil.CollectionToJsonString( CloudVariables._Kind, CloudVariables._CloudVariablesKey.KINDINFO.ToString() );
			case CloudVariables._CloudVariablesKey.JOBINFO:			//	부업
					return JsonUtil.CollectionToJsonString( CloudVariables._Job, CloudVariables._CloudVariablesKey.JOBINFO.ToString() );
			case CloudVariables._CloudVariablesKey.PICKCOUNT:		//	업적-게임
					return JsonUtil.CollectionToJsonString( CloudVariables._Pickconut, CloudVariables._CloudVariablesKey.PICKCOUNT.ToString() );					
			case CloudVariables._CloudVariablesKey.ACHLEVEL:		//	업적-98
					return JsonUtil.CollectionToJsonString( CloudVariables._Achlevel, CloudVariables._CloudVariablesKey.ACHLEVEL.ToString() );	

			case CloudVariables._CloudVariablesKey.ACHCOUNT:		//	업적-버섯
					return JsonUtil.CollectionToJsonString( CloudVariables._Achcount, CloudVariables._CloudVariablesKey.ACHCOUNT.ToString() );	
			case CloudVariables._CloudVariablesKey.TUTORIAL:		//	튜토리얼
					return JsonUtil.CollectionToJsonString( CloudVariables._Tutorial, CloudVariables._CloudVariablesKey.TUTORIAL.ToString() );						
			case CloudVariables._CloudVariablesKey.BATTLEDECKBUY:	//	배틀게임
					return JsonUtil.CollectionToJsonString( CloudVariables._BattleDeckBuy, CloudVariables._CloudVariablesKey.BATTLEDECKBUY.ToString() );								
			case CloudVariables._CloudVariablesKey.LIFE:			//	목숨
					return JsonUtil.CollectionToJsonString( CloudVariables._ShopLife, CloudVariables._CloudVariablesKey.LIFE.ToString() );											
		}
		// Reached only for a key not listed above; SaveGame passes only listed keys, so its lines
		// never take this value.
		return "NULL";
	}	

	/// <summary>
	/// 구글 PlayGames에 저장
	/// </summary>
    public void SaveData()
	{
        // When the user is not signed in this does nothing and gives no callback or error. The
        // flag is set before the open so OnSavedGameOpened routes to SaveGame; passing true asks
        // the platform to prefetch both versions' data so ResolveConflict receives the byte
        // arrays.
        if (Social.localUser.authenticated == true)
		{
            isSaving = true;
            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithManualConflictResolution( SAVE_NAME, DataSource.ReadCacheOrNetwork, true, ResolveConflict, OnSavedGameOpened);
		}			
    }
	
	/// <summary>
	/// 접속여부 확인
	/// </summary>
	public bool _IsLogin()
	{	
		// Returns exactly Social.localUser.authenticated; it starts no sign-in.
		if(Social.localUser.authenticated == true)
        {
			return true;
        }
		return false;
	}

    /// <summary>
    /// Keeps the original version unless it has no data, in which case the unmerged one is chosen.
    /// Example: both arrays present gives original; originalData null gives unmerged even if
    /// unmergedData is null too.
    /// </summary>
    private void ResolveConflict(IConflictResolver resolver, ISavedGameMetadata original, byte[] originalData, ISavedGameMetadata unmerged, byte[] unmergedData)
    {
        if (originalData == null)
        {
            resolver.ChooseMetadata(unmerged);
        }
        else if (unmergedData == null)
        {
            resolver.ChooseMetadata(original);
        }
        else
        {
			resolver.ChooseMetadata(original);	//적용
        }
    }

	/// <summary>
	/// 세이브/로드 판단
	/// </summary>
	/// <param name="status"></param>
	/// <param name="game"></param>
    private void OnSavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        // On any non-success status neither SaveGame nor LoadGame runs, so no commit, no popup
        // close and no scene change follow from this open.
        if (status == SavedGameRequestStatus.Success)
        {
			if(isSaving == true)
				SaveGame(game);
			else
				LoadGame(game);
        }
    }

	/// <summary>
	/// 세이브 
	/// </summary>
	/// <param name="game"></param>
    private void SaveGame(ISavedGameMetadata game)
	{
		// Pushes the live totals from cRoot into CloudVariables; the coin total goes through an
		// int cast before it is stored.
		CloudVariables._SetMoney( cRoot._GetInst()._totalForce, cRoot._GetInst()._totalRuby, (int)cRoot._GetInst()._totalCoin, cRoot._GetInst()._totalCoupon ); 		//재화
		// The serialization below reads CloudVariables' collections as they stand after these
		// calls, so these must run first.
		CloudVariables._SetBarInfo(); //바정보 설정    
        CloudVariables._SaveMushDate();       //버섯 데이터
		CloudVariables._SaveStageDate();			//스테이지 데이터
		CloudVariables._SaveFarmDate();		//농장 데이터
		CloudVariables._SaveKindDate();			//종류 데이터
		CloudVariables._SaveJobDate();			//부업 데이터
		CloudVariables._SavePickCount();		//게임 점스
		CloudVariables._SaveAchLevel();			//업적 98%
		CloudVariables._SaveAchCount();			//업적 버섯
		CloudVariables._SaveTutorial();			//튜토리얼
		CloudVariables._SaveBattleBuy();		//전투모드
		CloudVariables._SaveLife();				//목숨

		// The order of these lines is the save format: StringToGameData reads index 0 as money, 1
		// as bar info and so on up to 13 as life, so a new category must be added at the same
		// position on both sides.
		string money = GameDataToString(CloudVariables._CloudVariablesKey.MONEY);	
		string barInfo = GameDataToString(CloudVariables._CloudVariablesKey.BARINFO);
		
		string mushLevelInfo = GameDataToString(CloudVariables._CloudVariablesKey.MUSHLEVELINFO);
		string mushGaugeInfo = GameDataToString(CloudVariables._CloudVariablesKey.MUSHGAUGEINFO );
		string stageInfo = GameDataToString(CloudVariables._CloudVariablesKey.STAGEINFO);
		string farmInfo = GameDataToString(CloudVariables._CloudVariablesKey.FARMINFO );	

		string kindInfo = GameDataToString(CloudVariables._CloudVariablesKey.KINDINFO);
		string jobInfo = GameDataToString(CloudVariables._CloudVariablesKey.JOBINFO);
		string pickCount = GameDataToString(CloudVariables._CloudVariablesKey.PICKCOUNT);
		string achLevel = GameDataToString(CloudVariables._CloudVariablesKey.ACHLEVEL);

		string achCount = GameDataToString(CloudVariables._CloudVariablesKey.ACHCOUNT);
		string tutorial = GameDataToString(CloudVariables._CloudVariablesKey.TUTORIAL);
		string battleDeckBuy = GameDataToString(CloudVariables._CloudVariablesKey.BATTLEDECKBUY);
		string life = GameDataToString(CloudVariables._CloudVariablesKey.LIFE);


        // Twenty-seven placeholders hold 14 data strings with 13 "\n" between them and none at the
        // end. Each JSON string must itself contain no newline, or the split on load would shift
        // every later category to the wrong index.
        string savedData = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}{13}{14}{15}{16}{17}{18}{19}{20}{21}{22}{23}{24}{25}{26}", 
							money, "\n", barInfo, "\n", 
							mushLevelInfo, "\n", mushGaugeInfo, "\n", stageInfo, "\n", farmInfo, "\n", 
							kindInfo, "\n", jobInfo, "\n", pickCount, "\n", achLevel, "\n", 
							achCount, "\n", tutorial, "\n", battleDeckBuy, "\n", life
							);

        // ASCII encoding turns any non-ASCII character into '?', so text fields such as the
        // string-valued pick count survive only if they are plain ASCII; loading decodes with
        // ASCII as well, so both sides must change together.
        byte[] data = Encoding.ASCII.GetBytes(savedData);

        // The builder is built with nothing set, so the commit replaces only the data and leaves
        // description and other metadata as they were.
        SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder();

        SavedGameMetadataUpdate updatedMetadata = builder.Build();

        ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, data, OnSavedGameDataWritten);        
    }

	/// <summary>
	/// 저장 완료
	/// </summary>
	/// <param name="status"></param>
	/// <param name="game"></param>
    private void OnSavedGameDataWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        // On success, closes the top popup only if it is the clone of the blocking save/load
        // popup, matched by the name Unity gives an instantiated prefab; if another popup is on
        // top, that one stays open. On failure nothing is closed.
        if (status == SavedGameRequestStatus.Success)
        {     
			if(cPopupAndBackKey._GetInst()._stackObject.Peek().name.Equals("PopupSave_LoadDontTouch(Clone)") == true)
				cPopupAndBackKey._GetInst()._Close( cPopupAndBackKey._GetInst()._stackObject.Peek() );
        }
    }

	/// <summary>
	/// 대이터전환-! 최대한 큰 값 쪼개서 집어넣자
	/// </summary>
	/// <param name="localData"></param>
    private void StringToGameData(string localData )
	{
		// An empty string leaves CloudVariables unchanged and skips the _Load calls. Otherwise
		// each line index maps to a fixed category, and the Length checks let a save with fewer
		// lines load: a 10-line save fills indexes 0 to 9 and leaves achievement count, tutorial,
		// battle deck and life as they were.
		if(localData != string.Empty)
		{
			char[] arr = {'\n'};
			string[] arrstr = localData.Split(arr);

			// Split always returns at least one element, so for non-empty input this first check
			// always passes.
			if(arrstr.Length >= 1)
				CloudVariables._Money = JsonUtil.JsonStringToArray<int>( arrstr[0], CloudVariables._CloudVariablesKey.MONEY.ToString(), int.Parse);
			if(arrstr.Length >= 2)	
				CloudVariables._BarLevel = JsonUtil.JsonStringToArray<int>( arrstr[1], CloudVariables._CloudVariablesKey.BARINFO.ToString(), int.Parse);	
			if(arrstr.Length >= 3)	
				CloudVariables._MushLevel = JsonUtil.JsonStringToArray<int>( arrstr[2], CloudVariables._CloudVariablesKey.MUSHLEVELINFO.ToString(), int.Parse);	
			if(arrstr.Length >= 4)	
				CloudVariables._MushGauge = JsonUtil.JsonStringToArray<int>( arrstr[3], CloudVariables._CloudVariablesKey.MUSHGAUGEINFO.ToString(), int.Parse);	
			if(arrstr.Length >= 5)	
				CloudVariables._Stage = JsonUtil.JsonStringToArray<int>( arrstr[4], CloudVariables._CloudVariablesKey.STAGEINFO.ToString(), int.Parse);	
			
			if(arrstr.Length >= 6)
				CloudVariables._Farm = JsonUtil.JsonStringToArray<int>( arrstr[5], CloudVariables._CloudVariablesKey.FARMINFO.ToString(), int.Parse);		
			if(arrstr.Length >= 7)
				CloudVariables._Kind = JsonUtil.JsonStringToArray<int>( arrstr[6], CloudVariables._CloudVariablesKey.KINDINFO.ToString(), int.Parse);	
			if(arrstr.Length >= 8)
				CloudVariables._Job = JsonUtil.JsonStringToArray<int>( arrstr[7], CloudVariables._CloudVariablesKey.JOBINFO.ToString(), int.Parse);	
			// Pick count is kept as strings, so it takes an identity converter where every other
			// category is converted with int.Parse.
			if(arrstr.Length >= 9)
				CloudVariables._Pickconut = JsonUtil.JsonStringToArray<string>( arrstr[8], CloudVariables._CloudVariablesKey.PICKCOUNT.ToString(), _s => _s);	
			if(arrstr.Length >= 10)
				CloudVariables._Achlevel = JsonUtil.JsonStringToArray<int>( arrstr[9], CloudVariables._CloudVariablesKey.ACHLEVEL.ToString(), int.Parse);	

			if(arrstr.Length >= 11)
				CloudVariables._Achcount = JsonUtil.JsonStringToArray<int>( arrstr[10], CloudVariables._CloudVariablesKey.ACHCOUNT.ToString(), int.Parse);	
			if(arrstr.Length >= 12)
				CloudVariables._Tutorial = JsonUtil.JsonStringToArray<int>( arrstr[11], CloudVariables._CloudVariablesKey.TUTORIAL.ToString(), int.Parse);	
			if(arrstr.Length >= 13)
				CloudVariables._BattleDeckBuy = JsonUtil.JsonStringToArray<int>( arrstr[12], CloudVariables._CloudVariablesKey.BATTLEDECKBUY.ToString(), int.Parse);	
			if(arrstr.Length >= 14)
				CloudVariables._ShopLife = JsonUtil.JsonStringToArray<int>( arrstr[13], CloudVariables._CloudVariablesKey.LIFE.ToString(), int.Parse);	


			// Runs after every array is assigned, including categories a shorter save did not
			// provide, which are applied with their existing values.
			CloudVariables._LoadMoneyDate();
			CloudVariables._LoadBarDate();
			CloudVariables._LoadMushDate();
			CloudVariables._LoadStageDate();
			CloudVariables._LoadFarmDate();
			CloudVariables._LoadKindDate();
			CloudVariables._LoadJobDate();
			CloudVariables._LoadPickCount();
			CloudVariables._LoadAchLevel();
			CloudVariables._LoadAchCount();
			CloudVariables._LoadTutorial();
			CloudVariables._LoadBattleBuy();		//전투모드
			CloudVariables._LoadLife();				//목숨
		}
	}

	/// <summary>
	/// 구글 PlayGames에서 데이터 로드
	/// </summary>
    public void LoadData()
    {
        // Same open as SaveData with the flag cleared, so OnSavedGameOpened goes to LoadGame; it
        // also does nothing when not signed in.
        if (Social.localUser.authenticated == true)
        {
            isSaving = false;
            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithManualConflictResolution(SAVE_NAME, DataSource.ReadCacheOrNetwork, true, ResolveConflict, OnSavedGameOpened);
        }
    }

	/// <summary>
	/// 로드
	/// </summary>
	/// <param name="game"></param>
    private void LoadGame(ISavedGameMetadata game)
    {
        

        ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, OnSavedGameDataRead);
    }

	/// <summary>
	/// 로드 완료 - 씬 전환
	/// </summary>
	/// <param name="status"></param>
	/// <param name="savedData"></param>
    private void OnSavedGameDataRead(SavedGameRequestStatus status, byte[] savedData)
    {
        // A failed read leaves PlayerPrefs and CloudVariables unchanged and does not change scene.
        if (status == SavedGameRequestStatus.Success)
        {
            string data;            
		
            // An empty byte array becomes an empty string, which the check below treats as there
            // being no cloud save.
            if (savedData.Length == 0)
            {
                data = string.Empty;
            }
            else
            {
                data = Encoding.ASCII.GetString(savedData);
            }


			// With no cloud data, local preferences are kept and nothing is parsed, but the deck
			// reset and scene change below still run.
			if( data == string.Empty )
			{
			}
			else
			{
				//인트로 플레이처리후  
				string save_intro = _eDateKey.Intro.ToString();
				// Local preferences are wiped only once cloud data exists. These flags are written
				// then, before the data is parsed.
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetString(save_intro, "true");
				PlayerPrefs.SetString("First", "true");
				
				// Parsing runs only after the wipe and the two flags, so the values it assigns and
				// applies come from the cloud text alone.
				StringToGameData(data);	  //구글 데이터로 쪼개넣고		
			}
      
				//적덱 초기화
				string _keyDeck = string.Format("{0}{1}", "BattleDeck_", "0");
				// Runs for both empty and non-empty saves; the key built above is "BattleDeck_0"
				// and it is set to the string "0".
				PlayerPrefs.SetString(_keyDeck, 0.ToString());

			///구글 로그인 끝나면 씬전환
			cRoot._GetInst()._loadScene = _eGameRule.MainScene;     //선택한 씬 저장
        	// The target scene is stored in cRoot first, then HomeScene is loaded by casting the
        	// enum to a build index, so that enum value must match the scene's position in the
        	// build settings.
        	UnityEngine.SceneManagement.SceneManager.LoadScene((int)_eGameRule.HomeScene);
        }
    }	

	/// <summary>
	/// 업적
	/// </summary>
	public enum _eGoogldAch
	{
		/// <summary>
		/// Values are not ordered by count: 200 times is 1 and 100 times is 2. _UnlockAchievement
		/// switches by name so order does not matter there, but anything that stores or casts these
		/// integers depends on these exact numbers.
		/// </summary>
		achievement_pick_out_50_times = 0,
		achievement_pick_out_200_times = 1,
		achievement_pick_out_100_times = 2,
		achievement_pick_out_good_5_times = 3,
		achievement_pick_out_good_10_times = 4,
		achievement_pick_out_good_20_times = 5,
		achievement_clear_the_30_stage = 6,
		achievement_clear_the_60_stage = 7,
		achievement_clear_the_90_stage = 8,
		achievement_perfect_stage_clear_15_times=9,
		achievement_perfect_stage_clear_30_times=10,
		achievement_perfect_stage_clear_45_times = 11,
		achievement_play_the_bomb_invasion_10_times = 12,
		achievement_play_the_bomb_invasion_20_times = 13,
		achievement_play_the_bomb_invasion_30_times = 14,
		achievement_bomb_invasion_play_3_minutes_5_times = 15,
		achievement_bomb_invasion_play_3_minutes_10_times = 16,
		achievement_bomb_invasion_play_3_minutes_20_times = 17,
		achievement_play_the_balloon_game_10_times = 18,
		achievement_play_the_balloon_game_20_times = 19,
		achievement_play_the_balloon_game_30_times = 20,
		achievement_balloon_game_play_3_minutes_5_times = 21,
		achievement_balloon_game_play_3_minutes_10_times = 22,
		achievement_balloon_game_play_3_minutes_20_times = 23,
		achievement_part_time_play_10_times = 24,
		achievement_part_time_play_20_times = 25,
		achievement_part_time_play_40_times = 26,
		achievement_highest_level_mushroom_3lv = 27,
		achievement_highest_level_mushroom_6lv = 28,
		achievement_highest_level_mushroom_9lv = 29,
		achievement_mushroom_5_collections = 30,
		achievement_mushroom_10_collections = 31,
		achievement_mushroom_15_collections = 32,
		achievement_bacteria_research_10 = 33,
		achievement_bacteria_research_20 = 34,
		achievement_bacteria_research_30 = 35,
		achievement_grow_15_mushrooms = 36,
		achievement_grow_30_mushrooms = 37,
		achievement_grow_45_mushrooms = 38,
		achievement_secret = 39, // 아이템 획득!




	}

	/// <summary>
	/// 업적
	/// </summary>
	/// <param name="each"></param>
	public void _UnlockAchievement( _eGoogldAch each )
	{
	    // Every case reports progress 100, which completes a standard achievement, and passes a
	    // null callback so the outcome is ignored. The call is made whether or not the user is
	    // signed in, and a value outside the enum matches no case and reports nothing.
	    switch (each)
	    {
			case _eGoogldAch.achievement_pick_out_50_times:
				PlayGamesPlatform.Instance.ReportProgress( "YOUR_ACHIEVEMENT_ID_PICK_OUT_50_TIMES" ,100, null	);
				break;
			// Matched by name, so it reaches its own id even though its enum value 2 follows the
			// 200-times value 1.
			case _eGoogldAch.achievement_pick_out_100_times:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PICK_OUT_100_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_pick_out_200_times:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PICK_OUT_200_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_pick_out_good_5_times:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PICK_OUT_GOOD_5_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_pick_out_good_10_times:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PICK_OUT_GOOD_10_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_pick_out_good_20_times:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PICK_OUT_GOOD_20_TIMES", 100, null);
				break;
			// Stage clear, perfect clear, bomb invasion and balloon cases below follow the same
			// pattern: one fixed id string per enum value, each reported at 100.
			case _eGoogldAch.achievement_clear_the_30_stage:
            	PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_CLEAR_THE_30_STAGE", 100, null);
				break;
			case _eGoogldAch.achievement_clear_the_60_stage:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_CLEAR_THE_60_STAGE", 100, null);
				break;
			case _eGoogldAch.achievement_clear_the_90_stage:
            	PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_CLEAR_THE_90_STAGE", 100, null);
				break;			
			case _eGoogldAch.achievement_perfect_stage_clear_15_times:
            	PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PERFECT_STAGE_CLEAR_15_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_perfect_stage_clear_30_times:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PERFECT_STAGE_CLEAR_30_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_perfect_stage_clear_45_times:
            	PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PERFECT_STAGE_CLEAR_45_TIMES", 100, null);
				break;			
			case _eGoogldAch.achievement_play_the_bomb_invasion_10_times:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PLAY_THE_BOMB_INVASION_10_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_play_the_bomb_invasion_20_times:
            	PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PLAY_THE_BOMB_INVASION_20_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_play_the_bomb_invasion_30_times:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PLAY_THE_BOMB_INVASION_30_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_bomb_invasion_play_3_minutes_5_times:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_BOMB_INVASION_PLAY_3_MINUTES_5_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_bomb_invasion_play_3_minutes_10_times:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_BOMB_INVASION_PLAY_3_MINUTES_10_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_bomb_invasion_play_3_minutes_20_times:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_BOMB_INVASION_PLAY_3_MINUTES_20_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_play_the_balloon_game_10_times:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PLAY_THE_BALLOON_GAME_10_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_play_the_balloon_game_20_times:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PLAY_THE_BALLOON_GAME_20_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_play_the_balloon_game_30_times:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PLAY_THE_BALLOON_GAME_30_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_balloon_game_play_3_minutes_5_times:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_BALLOON_GAME_PLAY_3_MINUTES_5_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_balloon_game_play_3_minutes_10_times:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_BALLOON_GAME_PLAY_3_MINUTES_10_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_balloon_game_play_3_minutes_20_times:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_BALLOON_GAME_PLAY_3_MINUTES_20_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_part_time_play_10_times:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PART_TIME_PLAY_10_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_part_time_play_20_times:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PART_TIME_PLAY_20_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_part_time_play_40_times:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_PART_TIME_PLAY_40_TIMES", 100, null);
				break;
			case _eGoogldAch.achievement_highest_level_mushroom_3lv:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_HIGHEST_LEVEL_MUSHROOM_3LV", 100, null);
				break;
			case _eGoogldAch.achievement_highest_level_mushroom_6lv:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_HIGHEST_LEVEL_MUSHROOM_6LV", 100, null);
				break;
			case _eGoogldAch.achievement_highest_level_mushroom_9lv:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_HIGHEST_LEVEL_MUSHROOM_9LV", 100, null);
				break;
            // The id string passed here must equal the achievement id configured for the game
            // exactly, since ReportProgress matches on it as given.
            case _eGoogldAch.achievement_mushroom_5_collections:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_MUSHROOM_5_COLLECTIONS", 100, null);
                break;
            case _eGoogldAch.achievement_mushroom_10_collections:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_MUSHROOM_10_COLLECTIONS", 100, null);
                break;
            case _eGoogldAch.achievement_mushroom_15_collections:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_MUSHROOM_15_COLLECTIONS", 100, null);
                break;
            case _eGoogldAch.achievement_bacteria_research_10:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_BACTERIA_RESEARCH_10", 100, null);
                break;
            case _eGoogldAch.achievement_bacteria_research_20:
				PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_BACTERIA_RESEARCH_20", 100, null);
                break;
            case _eGoogldAch.achievement_bacteria_research_30:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_BACTERIA_RESEARCH_30", 100, null);
                break;    
            case _eGoogldAch.achievement_grow_15_mushrooms:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_GROW_15_MUSHROOMS", 100, null);
                break;
            case _eGoogldAch.achievement_grow_30_mushrooms:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_GROW_30_MUSHROOMS", 100, null);
                break;
            case _eGoogldAch.achievement_grow_45_mushrooms:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_GROW_45_MUSHROOMS", 100, null);
                break;	
			// The last enum value, reported like the others; any value added to the enum also
			// needs a case here or it reports nothing.
			case _eGoogldAch.achievement_secret:
                PlayGamesPlatform.Instance.ReportProgress("YOUR_ACHIEVEMENT_ID_SECRET", 100, null);
                break;	

            

        }
	}
}
