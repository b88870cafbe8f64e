/*
 * Drives the two reward panels of the main menu: the daily quest list (seven quests whose progress
 * and claim flags live in theData.m_DailyQuest) and the ad reward event (ten slots advanced one at
 * a time through theData.m_RewardEvent.nCurList). Start finds the UI root and main camera, which
 * every later lookup needs, then localizes labels and draws both panels' red-dot signals. Update
 * runs every frame: it checks each panel for a day change against Utility.SystemDateTime.getNowDay
 * and keeps the wait-time countdown drawn while the event panel is open. Claims come from UI
 * buttons; each claim adds currency, saves through theData, redraws the panel and resets its
 * signal.
 */
using UnityEngine;

public class sDailyQuestManager : MonoBehaviour
{
	/// <summary>
	/// Found by tag in Start; every method below dereferences these, so none of them may run before
	/// Start.
	/// </summary>
	private GameObject objUIRoot;
	private GameObject objMainCamera;

	//DailyQuest UI
	private GameObject objDailyQuest;

	//RewardEvent UI
	private GameObject objRewardEvent;

	/// <summary>
	/// Both are read from the main camera; OnButtonRewardEvent_AD_Watch tries them in a fixed
	/// order.
	/// </summary>
	private GoogleAdsManager m_GoogleAdsManager;
	private UnityAdsManager m_UnityAdsManager;

	/// <summary>
	/// Holds the last result of setDailyQuest, true when at least one daily quest reward can be
	/// claimed now.
	/// </summary>
	public bool isSignalShow;

	// Use this for initialization
	void Start ()
    {
        UnityEngine.Debug.LogWarning ("sDailyQuestManager start");
        this.objUIRoot = GameObject.FindWithTag ("UI_ROOT_2D");
		this.objMainCamera = GameObject.FindWithTag ("MainCamera");

        // GetComponent returns null when the camera lacks the component, so both ad managers must
        // sit on the MainCamera object.
        this.m_GoogleAdsManager = objMainCamera.GetComponent<GoogleAdsManager>();
        this.m_UnityAdsManager = objMainCamera.GetComponent<UnityAdsManager>();

        // Both fields point at the Grid node, so later Find calls on them use paths relative to
        // Grid, such as "Quest_01/Info/Label" or "Reward_04/SpriteReward/Label".
        this.objDailyQuest = this.objUIRoot.transform.Find("main UI/DailyQuest/Animation/DailyQuest/Grid").gameObject;
		this.objRewardEvent = this.objUIRoot.transform.Find ("main UI/RewardEvent/Animation/RewardEvent/Grid").gameObject;

		// Label text is set before setDailyQuest runs, because setDailyQuest writes only the Count
		// labels and picks the Quest_05 text by language itself.
		this.updateDailyUI_Text_Language ();
		this.updateRewardUI_Text_Language ();

        // The result is cached in isSignalShow and drives the dot on DailyQuestBtn.
        this.isSignalShow = this.setDailyQuest();
        this.setDrawDailySignal(this.isSignalShow);

        this.setDrawRewardSignal(this.checkDailyRewardEventSignal());
        
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The day checks run every frame, so a date change while the menu is open redraws the
        // panels without a scene reload.
        this.checkDailyQuest_ChangeDay();

		//Daily Reward Event
		this.checkDailyRewardEvent_ChangeDay();

		// The countdown for slot nCurList is redrawn only while the RewardEvent panel is visible;
		// once nCurList reaches 11, drawWaitTime returns without drawing.
		if(this.objUIRoot.transform.Find("main UI/RewardEvent").gameObject.activeInHierarchy == true)
		{
			//Wait Time
			this.drawWaitTime(Utility.SystemDateTime.getMinusTime_TimeSpan(theData.m_RewardEvent.LimitTime, Utility.SystemDateTime.getNowTime()), theData.m_RewardEvent.nCurList);
		}
	}

	/// <summary>
	/// Only non-Korean players get these English labels; with Korean selected the texts already in
	/// the scene stay untouched.
	/// </summary>
	private void updateDailyUI_Text_Language()
	{
		if (theData.gsOption_Language == theDef.LanguageType.Korean)
			return;

		this.objUIRoot.transform.Find ("main UI/DailyQuest/Animation/DailyQuest/Label").GetComponent<UILabel> ().text		= "Daily Quest";
		this.objDailyQuest.transform.Find ("Quest_01/Info/Label").GetComponent<UILabel> ().text							= "Today's reward";
		this.objDailyQuest.transform.Find ("Quest_02/Info/Label").GetComponent<UILabel> ().text							= "Puzzle Clear x 1";
		this.objDailyQuest.transform.Find ("Quest_03/Info/Label").GetComponent<UILabel> ().text							= "Puzzle Clear x 3";
		this.objDailyQuest.transform.Find ("Quest_04/Info/Label").GetComponent<UILabel> ().text							= "Puzzle Clear x 5";
		this.objDailyQuest.transform.Find ("Quest_05/Info/Label").GetComponent<UILabel> ().text							= "Google Rank Check";
		this.objDailyQuest.transform.Find ("Quest_06/Info/Label").GetComponent<UILabel> ().text							= "No Miss Clear x 1";
		this.objDailyQuest.transform.Find ("Quest_07/Info/Label").GetComponent<UILabel> ().text							= "Bonus Puzzle Clear x 1";
	}

	private void updateRewardUI_Text_Language()
	{
		string StringFormat	= "{0:D2}";

		if (theData.gsOption_Language == theDef.LanguageType.Korean)
			return;

		this.objUIRoot.transform.Find ("main UI/RewardEvent/Animation/RewardEvent/Label").GetComponent<UILabel> ().text	= "Ad Reward Event";

		// Runs i from 1 to 10, and the D2 format turns i into "01" through "10", matching the
		// children Reward_01 to Reward_10.
		for(int i = 1 ; i < 11 ; i++)
		{
			this.objRewardEvent.transform.Find ("Reward_" + string.Format(StringFormat, i) + "/AdPlay/Label").GetComponent<UILabel>().text		= "Watch Ad";
			this.objRewardEvent.transform.Find ("Reward_" + string.Format(StringFormat, i) + "/Success/Label").GetComponent<UILabel>().text	= "Be Rewarded";
		}

		// Slots 4 and 9 are the two hint rewards in DailyRewardEvent, so only their reward
		// captions need text here.
		this.objRewardEvent.transform.Find ("Reward_04/SpriteReward/Label").GetComponent<UILabel> ().text = "Hint x 3";
		this.objRewardEvent.transform.Find ("Reward_09/SpriteReward/Label").GetComponent<UILabel> ().text = "Hint x 3";
	}

	/// <summary>
	/// Redraws every quest row from theData.m_DailyQuest and the three currency counters, and
	/// returns true when at least one RewardBtn ends up active.
	/// </summary>
	public bool setDailyQuest()
    {
        bool isSignalShow = false;
        bool isButtonEnable = false;
        // Quests 2 to 4 share this one counter with different thresholds: with a count of 3,
        // Quest_02 and Quest_03 show "CLEAR" and Quest_04 shows "3 / 5".
        int nPuzzleClearCount = theData.m_DailyQuest.nPuzzleClearCount;

        // The first quest needs no progress, so its count always reads CLEAR and only
        // isRewarded[0] decides whether it can be claimed.
        this.objDailyQuest.transform.Find("Quest_01/Info/Sprite/Count").GetComponent<UILabel>().text = "CLEAR";
        this.objDailyQuest.transform.Find("Quest_02/Info/Sprite/Count").GetComponent<UILabel>().text = nPuzzleClearCount > 0 ? "CLEAR" : nPuzzleClearCount.ToString() + " / 1";
        this.objDailyQuest.transform.Find("Quest_03/Info/Sprite/Count").GetComponent<UILabel>().text = nPuzzleClearCount > 2 ? "CLEAR" : nPuzzleClearCount.ToString() + " / 3";
        this.objDailyQuest.transform.Find("Quest_04/Info/Sprite/Count").GetComponent<UILabel>().text = nPuzzleClearCount > 4 ? "CLEAR" : nPuzzleClearCount.ToString() + " / 5";
        
        // Quest_05 is the only count label whose unfinished text depends on the language.
        if (theData.gsOption_Language == theDef.LanguageType.Korean)
            this.objDailyQuest.transform.Find("Quest_05/Info/Sprite/Count").GetComponent<UILabel>().text = theData.m_DailyQuest.isLeaderLook == true ? "CLEAR" : "미확인";
        else
            this.objDailyQuest.transform.Find("Quest_05/Info/Sprite/Count").GetComponent<UILabel>().text = theData.m_DailyQuest.isLeaderLook == true ? "CLEAR" : "X";

		this.objDailyQuest.transform.Find("Quest_06/Info/Sprite/Count").GetComponent<UILabel>().text = theData.m_DailyQuest.isNoMissClear ? "CLEAR" : "0 / 1";
		this.objDailyQuest.transform.Find("Quest_07/Info/Sprite/Count").GetComponent<UILabel>().text = theData.m_DailyQuest.isBonusPuzzleClear ? "CLEAR" : "0 / 1";

		// Each row follows one pattern: RewardBtn is shown when the quest is met and unclaimed,
		// Reward_Disable when it is not, and both are hidden once isRewarded is true, so a claimed
		// row shows neither.
		isButtonEnable = !theData.m_DailyQuest.isRewarded[0] ? true : false;
		this.objDailyQuest.transform.Find("Quest_01/RewardBtn").gameObject.SetActive(isButtonEnable);
		this.objDailyQuest.transform.Find("Quest_01/Reward_Disable").gameObject.SetActive(!isButtonEnable);
		if (theData.m_DailyQuest.isRewarded[0] == true)
			this.objDailyQuest.transform.Find("Quest_01/Reward_Disable").gameObject.SetActive(false);
		if (isButtonEnable == true)
			isSignalShow = true;

		// Indexes 0 to 6 of isRewarded match Quest_01 to Quest_07 and the buttonNum passed to
		// DailyQuestReward.
		isButtonEnable = (!theData.m_DailyQuest.isRewarded[1] && (nPuzzleClearCount > 0) ? true : false);
		this.objDailyQuest.transform.Find("Quest_02/RewardBtn").gameObject.SetActive(isButtonEnable);
		this.objDailyQuest.transform.Find("Quest_02/Reward_Disable").gameObject.SetActive(!isButtonEnable);
		if (theData.m_DailyQuest.isRewarded[1] == true)
			this.objDailyQuest.transform.Find("Quest_02/Reward_Disable").gameObject.SetActive(false);
		if (isSignalShow == false && isButtonEnable == true)
			isSignalShow = true;

		isButtonEnable = (!theData.m_DailyQuest.isRewarded[2] && (nPuzzleClearCount > 2) ? true : false);
		this.objDailyQuest.transform.Find("Quest_03/RewardBtn").gameObject.SetActive(isButtonEnable);
		this.objDailyQuest.transform.Find("Quest_03/Reward_Disable").gameObject.SetActive(!isButtonEnable);
		if (theData.m_DailyQuest.isRewarded[2] == true)
			this.objDailyQuest.transform.Find("Quest_03/Reward_Disable").gameObject.SetActive(false);
		if (isSignalShow == false && isButtonEnable == true)
			isSignalShow = true;

		isButtonEnable = (!theData.m_DailyQuest.isRewarded[3] && (nPuzzleClearCount > 4) ? true : false);
		this.objDailyQuest.transform.Find("Quest_04/RewardBtn").gameObject.SetActive(isButtonEnable);
		this.objDailyQuest.transform.Find("Quest_04/Reward_Disable").gameObject.SetActive(!isButtonEnable);
		if (theData.m_DailyQuest.isRewarded[3] == true)
			this.objDailyQuest.transform.Find("Quest_04/Reward_Disable").gameObject.SetActive(false);
		if (isSignalShow == false && isButtonEnable == true)
			isSignalShow = true;

		// Quests 5 to 7 are driven by boolean flags rather than the clear counter.
		isButtonEnable = (!theData.m_DailyQuest.isRewarded[4] && (theData.m_DailyQuest.isLeaderLook) ? true : false);
		this.objDailyQuest.transform.Find("Quest_05/RewardBtn").gameObject.SetActive(isButtonEnable);
		this.objDailyQuest.transform.Find("Quest_05/Reward_Disable").gameObject.SetActive(!isButtonEnable);
		if (theData.m_DailyQuest.isRewarded[4] == true)
			this.objDailyQuest.transform.Find("Quest_05/Reward_Disable").gameObject.SetActive(false);
		if (isSignalShow == false && isButtonEnable == true)
			isSignalShow = true;

		isButtonEnable = (!theData.m_DailyQuest.isRewarded[5] && (theData.m_DailyQuest.isNoMissClear) ? true : false);
		this.objDailyQuest.transform.Find("Quest_06/RewardBtn").gameObject.SetActive(isButtonEnable);
		this.objDailyQuest.transform.Find("Quest_06/Reward_Disable").gameObject.SetActive(!isButtonEnable);
		if (theData.m_DailyQuest.isRewarded[5] == true)
			this.objDailyQuest.transform.Find("Quest_06/Reward_Disable").gameObject.SetActive(false);
		if (isSignalShow == false && isButtonEnable == true)
			isSignalShow = true;

		isButtonEnable = (!theData.m_DailyQuest.isRewarded[6] && (theData.m_DailyQuest.isBonusPuzzleClear) ? true : false);
		this.objDailyQuest.transform.Find("Quest_07/RewardBtn").gameObject.SetActive(isButtonEnable);
		this.objDailyQuest.transform.Find("Quest_07/Reward_Disable").gameObject.SetActive(!isButtonEnable);
		if (theData.m_DailyQuest.isRewarded[6] == true)
			this.objDailyQuest.transform.Find("Quest_07/Reward_Disable").gameObject.SetActive(false);
		if (isSignalShow == false && isButtonEnable == true)
			isSignalShow = true;

		// The counters read the gs properties of theData, while the reward methods add to
		// m_stLorroliaData; both panels show these same three values.
		this.objUIRoot.transform.Find("main UI/DailyQuest/Animation/DailyQuest/Stat/GoldBox/Bg-Bar/Number").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsGold, 3);
		this.objUIRoot.transform.Find("main UI/DailyQuest/Animation/DailyQuest/Stat/CubeBox/Bg-Bar/Number").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsQubeGold, 3);
		this.objUIRoot.transform.Find("main UI/DailyQuest/Animation/DailyQuest/Stat/HintBox/Bg-Bar/Number").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsHint, 3);

        return isSignalShow;
    }

	/// <summary>
	/// Adds the currency for quest buttonNum (0 to 6, the isRewarded index), then saves and
	/// redraws. It does not check isRewarded itself; RewardBtn is visible only while setDailyQuest
	/// finds the quest complete and unclaimed.
	/// </summary>
	public void DailyQuestReward(int buttonNum)
	{
		// No default case: an index outside 0 to 6 adds nothing, but the save and redraw below
		// still run with that index.
		switch(buttonNum)
		{
		case 0://Today's reward
			theData.m_stLorroliaData.Gold				+= 30;
			break;

		case 1://Puzzle Clear x 1
			theData.m_stLorroliaData.Gold				+= 30;
			break;

		case 2://Puzzle Clear x 3
			theData.m_stLorroliaData.Gold				+= 50;
			break;

		case 3://Puzzle Clear x 5
			theData.m_stLorroliaData.QubeGold			+= 1;
			break;

		case 4://Google Rank Check
			theData.m_stLorroliaData.QubeGold			+= 1;
			break;

		case 5://No Miss Puzzle Clear x 1
			theData.m_stLorroliaData.Gold				+= 30;
			break;

		case 6://Bonus Puzzle Clear
			theData.m_stLorroliaData.Gold				+= 50;
			break;
		}

        // Other menu parts that show gold are refreshed here; the gacha manager gets a flag
        // instead of a direct call.
        objMainCamera.GetComponent<sceneThemaSelect>().updateUIGold();
        objMainCamera.GetComponent<sGachaManager>().gsIsGachaButtonUpdate = true;

        // buttonNum is handed to the save call; setDailyQuest then rereads theData.m_DailyQuest,
        // so the row state shown is whatever that call stored.
        theData.save_n_increase_DailyQuest(true, false, false, false, false, true, buttonNum);

        
        // The redraw runs after the save so the claimed row loses its RewardBtn, and the signal
        // drops when nothing else is claimable.
        this.isSignalShow = this.setDailyQuest();
        this.setDrawDailySignal(this.isSignalShow);
        theData.saveLorroliaData(true);
    }

    /// <summary>
    /// Called from Update each frame; the save call and the redraw run only on frames where the
    /// stored day differs from today.
    /// </summary>
    private void checkDailyQuest_ChangeDay()
    {
        if(theData.m_DailyQuest.nDay != Utility.SystemDateTime.getNowDay())
        {
            UnityEngine.Debug.LogWarning("Day = " + theData.m_DailyQuest.nDay);
            UnityEngine.Debug.LogWarning("nowDay = " + Utility.SystemDateTime.getNowDay());

            // This branch keeps running on every frame until m_DailyQuest.nDay matches getNowDay
            // again, so this call has to bring nDay in line.
            theData.save_n_increase_DailyQuest(true, false, false, false, false, false, 0);

            this.isSignalShow = this.setDailyQuest();
            this.setDrawDailySignal(this.isSignalShow);
        }
    }

    /// <summary>
    /// Public, unlike setDrawRewardSignal, so callers outside this class can switch the dot on
    /// DailyQuestBtn.
    /// </summary>
    public void setDrawDailySignal (bool isOn)
	{
        this.objUIRoot.transform.Find("main UI/DailyQuestBtn/Sprite_Signal").gameObject.SetActive(isOn);
    }

    private void setDrawRewardSignal(bool isOn)
    {
        this.objUIRoot.transform.Find("main UI/RewardBtn/Sprite_Signal").gameObject.SetActive(isOn);
    }
    

    /******** RewardEvent ****************/
    private enum RewardEvent_ListType
    {
        /// <summary>
        /// Each value matches one child of a Reward_NN slot, and setRewartEvent_List_Active shows
        /// only the child for the value given.
        /// </summary>
        WaitingTime = 0,
        Waiting,
        Success,
        AdPlay,
    };

    /// <summary>
    /// Claims slot nCurList (1 to 10), advances to the next slot and arms its timer. Example: at
    /// nCurList 4 it adds 3 hints, nCurList becomes 5 and the timer takes entry 4 of
    /// nWaitTimeArray. Any other nCurList adds nothing but still advances.
    /// </summary>
    public void DailyRewardEvent()
    {
        //1. Reward Save
        switch (theData.m_RewardEvent.nCurList)
        {
            //Gold 100
            case 1:     theData.m_stLorroliaData.Gold  += 100;     break;
            case 2:     theData.m_stLorroliaData.Gold  += 100;     break;
            case 3:     theData.m_stLorroliaData.Gold  += 100;     break;

            case 4:     theData.m_stLorroliaData.Hint  += 3;     break;//Hint 3

            case 5:     theData.m_stLorroliaData.QubeGold++;   break;//Gold Cube 1

            //Gold 150
            case 6:     theData.m_stLorroliaData.Gold  += 150;     break;
            case 7:     theData.m_stLorroliaData.Gold  += 150;     break;
            case 8:     theData.m_stLorroliaData.Gold  += 150;     break;

            case 9:     theData.m_stLorroliaData.Hint  += 3;     break;//Hint 3

            case 10:    theData.m_stLorroliaData.QubeGold += 2;    break;//Gold Cube 2
        }

        // Slots are claimed strictly in order; once the tenth is claimed nCurList is 11, which
        // every other method treats as the end of the event.
        theData.m_RewardEvent.nCurList++;
        // No timer is armed after the last slot, since no eleventh entry exists.
        if (theData.m_RewardEvent.nCurList < 11)
        {
            this.setDailyRewardEvent_WaitTime();
        }

        this.setDailyRewardEvent();
        // The dot is cleared unconditionally; on a later frame checkDailyRewardEvent_ChangeDay
        // turns it back on once checkDailyRewardEventSignal is true.
        this.setDrawRewardSignal(false);

        objMainCamera.GetComponent<sceneThemaSelect>().updateUIGold();
        objMainCamera.GetComponent<sGachaManager>().gsIsGachaButtonUpdate = true;
        theData.save_DailyRewardEvent();
        theData.saveLorroliaData(true);

    }

    /// <summary>
    /// Sets each of the ten slots to one state: slots below nCurList show Success, slots above show
    /// Waiting, and slot nCurList shows AdPlay when compareTime returns 1, otherwise WaitingTime.
    /// </summary>
    public void setDailyRewardEvent()
    {
        for (int i = 1; i < 11; i++)
        {
            //CurAdNumber
            if (i == theData.m_RewardEvent.nCurList)
            {
                //WaitingTime
                if (Utility.SystemDateTime.compareTime(Utility.SystemDateTime.getNowTime(), theData.m_RewardEvent.LimitTime) == 1)
                {
                    // The countdown is drawn together with the AdPlay state; Update keeps
                    // redrawing it only while the panel is open.
                    this.setRewartEvent_List_Active(i, RewardEvent_ListType.AdPlay);
                    this.drawWaitTime(Utility.SystemDateTime.getMinusTime_TimeSpan(theData.m_RewardEvent.LimitTime, Utility.SystemDateTime.getNowTime()), i);
                }
                else
                {
                    this.setRewartEvent_List_Active(i, RewardEvent_ListType.WaitingTime);
                }
            }
            //Success
            else if (i < theData.m_RewardEvent.nCurList)
            {
                this.setRewartEvent_List_Active(i, RewardEvent_ListType.Success);
            }
            //Waiting
            else
            {
                this.setRewartEvent_List_Active(i, RewardEvent_ListType.Waiting);
            }
        }

        this.objUIRoot.transform.Find("main UI/RewardEvent/Animation/RewardEvent/Stat/GoldBox/Bg-Bar/Number").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsGold, 3);
        this.objUIRoot.transform.Find("main UI/RewardEvent/Animation/RewardEvent/Stat/CubeBox/Bg-Bar/Number").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsQubeGold, 3);
        this.objUIRoot.transform.Find("main UI/RewardEvent/Animation/RewardEvent/Stat/HintBox/Bg-Bar/Number").GetComponent<UILabel>().text = Utility.drawNumber.changeCommaNumber(theData.gsHint, 3);
    }

    /// <summary>
    /// True only while slots remain (nCurList below 11) and compareTime returns 1, the same test
    /// that puts the current slot into AdPlay.
    /// </summary>
    public bool checkDailyRewardEventSignal()
    {
        //1. Daily RewardEvent List check
        if (theData.m_RewardEvent.nCurList < 11)
        {
            //2. Daily RewardEvent TimeCheck 
            if (Utility.SystemDateTime.compareTime(Utility.SystemDateTime.getNowTime(), theData.m_RewardEvent.LimitTime) == 1)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Exactly one of the four state children ends up active; SpriteReward stays visible in every
    /// state except Success.
    /// </summary>
    private void setRewartEvent_List_Active(int listNum, RewardEvent_ListType listType)
    {
        string StringFormat = "{0:D2}";

        // Guards against nCurList having passed the last slot, as no Reward_11 child exists.
        if (listNum > 10)
            return;

        this.objUIRoot.transform.Find("main UI/RewardEvent/Animation/RewardEvent/Grid/Reward_" + string.Format(StringFormat, listNum) + "/WaitingTime").gameObject.SetActive	(listType == RewardEvent_ListType.WaitingTime	? true : false);
        this.objUIRoot.transform.Find("main UI/RewardEvent/Animation/RewardEvent/Grid/Reward_" + string.Format(StringFormat, listNum) + "/Waiting").gameObject.SetActive		(listType == RewardEvent_ListType.Waiting		? true : false);
        this.objUIRoot.transform.Find("main UI/RewardEvent/Animation/RewardEvent/Grid/Reward_" + string.Format(StringFormat, listNum) + "/Success").gameObject.SetActive		(listType == RewardEvent_ListType.Success		? true : false);
        this.objUIRoot.transform.Find("main UI/RewardEvent/Animation/RewardEvent/Grid/Reward_" + string.Format(StringFormat, listNum) + "/AdPlay").gameObject.SetActive		(listType == RewardEvent_ListType.AdPlay		? true : false);
        this.objUIRoot.transform.Find("main UI/RewardEvent/Animation/RewardEvent/Grid/Reward_" + string.Format(StringFormat, listNum) + "/SpriteReward").gameObject.SetActive	(listType == RewardEvent_ListType.Success		? false: true);
    } 

    /// <summary>
    /// Sets LimitTime to now plus nWaitTimeArray[nCurList - 1] minutes, using the already advanced
    /// nCurList. Example: after slot 2 is claimed nCurList is 3, index 2 holds 5, so LimitTime is
    /// five minutes from now.
    /// </summary>
    private void setDailyRewardEvent_WaitTime()
    {
        // Ten entries, one per possible nCurList from 1 to 10; entries alternate between -1 and 5.
        int[] nWaitTimeArray		= { -1, -1, 5, -1, 5, -1, 5, -1, 5, -1 };
        int nWaitTimeIndex		= theData.m_RewardEvent.nCurList - 1;
        
        if (nWaitTimeIndex > nWaitTimeArray.Length)
            nWaitTimeIndex = 0;

        theData.m_RewardEvent.LimitTime = Utility.SystemDateTime.addMinutes(Utility.SystemDateTime.getNowTime(), nWaitTimeArray[nWaitTimeIndex]);
    }

    /// <summary>
    /// Shows only the Minutes and Seconds parts of the span, each padded to two digits: a span of 4
    /// minutes 7 seconds reads "04:07", and any hours are not shown.
    /// </summary>
    private void drawWaitTime(System.TimeSpan drawTime, int listNum)
    {
        string StringFormat = "{0:D2}";
        string StringTimeFormat = "{0:D2}:{1:D2}";

        if (listNum > 10)
            return;

        this.objUIRoot.transform.Find ("main UI/RewardEvent/Animation/RewardEvent/Grid/Reward_" + string.Format (StringFormat, listNum) + "/WaitingTime/SpriteTime/Label").GetComponent<UILabel> ().text =
			string.Format (StringTimeFormat, drawTime.Minutes, drawTime.Seconds);
    }

    /// <summary>
    /// Runs every frame from Update. On a new day it saves the event data and redraws the slots; on
    /// the same day it only re-evaluates the signal and refreshes the open panel.
    /// </summary>
    private void checkDailyRewardEvent_ChangeDay()
    {
        //DailyReward_ChangeDay
        if (theData.m_RewardEvent.nDay != Utility.SystemDateTime.getNowDay())
        {
            // The day branch repeats each frame until this save brings m_RewardEvent.nDay to
            // today.
            theData.save_DailyRewardEvent();
            this.setDailyRewardEvent();

            //RewardEvent Btn Signal Check
            if(this.checkDailyRewardEventSignal() == true)
            {
                // On a new day the dot is only switched on, never off.
                this.setDrawRewardSignal(true);
            }
        }
        // DailyReward_SameDay
        else
        {
            //RewardEvent Btn Signal Check
            if (this.objUIRoot.transform.Find("main UI/RewardBtn/Sprite_Signal").gameObject.activeInHierarchy == false)
            {
                // The signal is rechecked only while the dot is hidden, so a dot that is already
                // shown stays until DailyRewardEvent clears it.
                this.setDrawRewardSignal(this.checkDailyRewardEventSignal());
            }

            // While the panel is open and the current slot is claimable, the slots are redrawn
            // each frame, which moves the current slot from WaitingTime to AdPlay without
            // reopening the panel.
            if(this.objUIRoot.transform.Find ("main UI/RewardEvent").gameObject.activeInHierarchy == true
				&& this.checkDailyRewardEventSignal() == true)
            {
                //WatchAd Active
                this.setDailyRewardEvent();
            }
        }
        
    }

    // UI
	public void OnButtonDailyQuestClose()
	{
		objUIRoot.transform.Find ("main UI/DailyQuest").gameObject.SetActive(false);
	}

	public void OnButtonRewardEventClose()
	{
		objUIRoot.transform.Find ("main UI/RewardEvent").gameObject.SetActive(false);
	}


	/// <summary>
	/// Each quest row's button calls one of these, passing its isRewarded index.
	/// </summary>
	public void OnButtonDQReward_0()
	{
		this.DailyQuestReward (0);
	}

	public void OnButtonDQReward_1()
	{
		this.DailyQuestReward (1);
	}

	public void OnButtonDQReward_2()
	{
		this.DailyQuestReward (2);
	}

	public void OnButtonDQReward_3()
	{
		this.DailyQuestReward (3);
	}

	public void OnButtonDQReward_4()
	{
		this.DailyQuestReward (4);
	}

	public void OnButtonDQReward_5()
	{
		this.DailyQuestReward (5);
	}

	public void OnButtonDQReward_6()
	{
		this.DailyQuestReward (6);
	}


	/// <summary>
	/// Tries a Google video first, then Unity Ads, and otherwise asks the Google manager for an
	/// interstitial, always tagged with RewardEvent. Nothing is granted here; DailyRewardEvent does
	/// that.
	/// </summary>
	public void OnButtonRewardEvent_AD_Watch()
	{
		if (m_GoogleAdsManager.IsShowAble ()) {
			m_GoogleAdsManager.OnADS_ShowVideo (theDef.AdsRewardType.RewardEvent);
		} 
		else if (m_UnityAdsManager.IsShowAble ()) {
			m_UnityAdsManager.OnBtnUnityAds (theDef.AdsRewardType.RewardEvent);
		} 
		else {
			m_GoogleAdsManager.OnADS_RequestInterstitial (theDef.AdsRewardType.RewardEvent);
		}
	}
}
