/*
 * Runs a coupon redemption panel: typed letters are forced to upper case, and the confirm button
 * looks the entered code up in a small built-in coupon list. The outcome is shown as a localized
 * notice. A redeemed code is remembered through SecurityPlayerPrefs under the code itself, and its
 * gold, golden dice and hint rewards are added to theData and saved. The shown result is held in
 * m_resultState, which Update watches to restore the input prompt after a few seconds.
 */
using UnityEngine;
using System.Collections;
using System;

public class sCouponManager : MonoBehaviour
{
    /// <summary>
    /// One redeemable coupon: its code, the last day it may be used, and the amounts of golden
    /// dice, hints and gold it grants.
    /// </summary>
    private struct sttCouponData
    {
        public string m_Code;
        public int m_Year;
        public int m_Month;
        public int m_Day;
        public int m_GoldCube;
        public int m_Hint;
        public int m_Gold;
    }
    /// <summary>
    /// Each value's integer doubles as the index into strNotice and strNotice_Eng, so NONE (0)
    /// picks the prompt and SUCCESS (4) picks the reward message.
    /// </summary>
    public enum ResultState
    {
        NONE,
        NOT_REGISTER,
        USED_REGISTER,
        EXPIRED,
        SUCCESS
    }
    private ResultState m_resultState;

    private ArrayList arrCouponData = new ArrayList();

    public UIInput m_UIField;

    /// <summary>
    /// Korean notices in ResultState order; the last one takes gold, golden dice and hint counts as
    /// {0}, {1} and {2}.
    /// </summary>
    readonly string[] strNotice = new string[] { 
        "쿠폰 번호를 입력하세요.",
        "[FF0000]등록되지 않은 쿠폰번호입니다.[-]",
        "[FF0000]이미 등록한 쿠폰번호입니다.[-]",
        "[FF0000]유효기간이 지난 쿠폰번호입니다.[-]",
        "골드 [FFFF00]{0}[-] , 황금주사위 [FFFF00]{1}[-] , 힌트 [FFFF00]{2}[-] 이 지급되었습니다."
    };

    readonly string[] strNotice_Eng = new string[] {
        "Please enter your coupon number.",
        "[FF0000]Unregistered coupon number.[-]",
        "[FF0000]This coupon number is already registered.[-]",
        "[FF0000]Expired coupon number.[-]",
        "Gold [FFFF00]{0}[-], Golden Dice [FFFF00]{1}[-] , Hint [FFFF00]{2}[-] was paid."
    };

    readonly float NOTICE_SHOWTIME = 3.0f;
    /// <summary>
    /// Seconds the current notice has been shown; reset on each confirm so every new result gets
    /// the full NOTICE_SHOWTIME.
    /// </summary>
    private float m_fNoticeShowAccumulate = 0f;

    /// <summary>
    /// Today's date is read once in Start and used for every expiry check afterwards.
    /// </summary>
    private int m_NowYear;
	private int m_NowMonth;
	private int m_NowDay;

    void Start()
    {
        // Codes are matched case-sensitively in couponCode, so each typed character is upper-cased
        // before it enters the field.
        m_UIField.onValidate += (string text, int charIndex, char addedChar) =>
        {
            return changeUpperCase(addedChar);
        };

        m_NowYear = System.DateTime.Now.Year;
        m_NowMonth = System.DateTime.Now.Month;
        m_NowDay = System.DateTime.Now.Day;

        setCouponData();
    }

	private void Update()
	{
        if(m_resultState != ResultState.NONE)
        {
            m_fNoticeShowAccumulate += Time.deltaTime;

            // After more than 3 seconds the label returns to the prompt at index 0, and the state
            // returns to NONE, which stops this timer.
            if(m_fNoticeShowAccumulate > NOTICE_SHOWTIME)
            {
                if (theData.gsOption_Language == theDef.LanguageType.Korean)
                {
                    transform.Find("Animation/Window/TextBox/Label").GetComponent<UILabel>().text = strNotice[0];
                }

                else
                {
                    transform.Find("Animation/Window/TextBox/Label").GetComponent<UILabel>().text = strNotice_Eng[0];
                }

                m_fNoticeShowAccumulate = 0f;
                m_resultState = ResultState.NONE;
            }
        }
    }

    char changeUpperCase(char _cha)
    {
        char ch;
        string cvS = _cha.ToString();

        cvS = cvS.ToUpper();
        ch = Convert.ToChar(cvS);
        return ch;
    }

    void setCouponData()
    {
        arrCouponData.Add(createCoupon("INSIDES3D", 2000, 10,20, 2018, 4, 30));
        arrCouponData.Add(createCoupon("NEMONEMO3D", 2000, 10,20, 2018, 6, 30));
        Debug.LogWarning("coupon count = " + arrCouponData.Count);
    }

    sttCouponData createCoupon(string code, int gold, int goldcube, int hint, int year = 2050, int month = 12, int day = 31)
    {
         sttCouponData tempCoupon = new sttCouponData
        {
          m_Code = code,
          m_Gold = gold,
          m_GoldCube = goldcube,
          m_Hint = hint,
          m_Year = year,
          m_Month = month,
          m_Day = day
        };
        return tempCoupon;
    }

    /// <summary>
    /// Linear scan for an exact code match; the out values carry the reward only on SUCCESS and are
    /// zero otherwise. Expiry is tested before the used flag, so an expired code reports EXPIRED
    /// even if it was redeemed earlier.
    /// </summary>
    ResultState couponCode(string code, out int gold, out int goldcube, out int hint)
    {
        for(int i=0; i<arrCouponData.Count; i++)
        {
            sttCouponData tempCoupon = (sttCouponData)arrCouponData[i];
            if(code.Equals(tempCoupon.m_Code))
            {
                if(checkExpiredDate(tempCoupon.m_Year, tempCoupon.m_Month, tempCoupon.m_Day))
                {
                    gold = 0;
                    goldcube = 0;
                    hint = 0;
                    return ResultState.EXPIRED;
                }
                else if(SecurityPlayerPrefs.GetString(code,"0").Equals("1"))
                {
                    gold = 0;
                    goldcube = 0;
                    hint = 0;
                    return ResultState.USED_REGISTER;
                }
                else
                {
                    gold = tempCoupon.m_Gold;
                    goldcube = tempCoupon.m_GoldCube;
                    hint = tempCoupon.m_Hint;
                    // The code is marked and saved before CouponResult hands out the reward, so
                    // entering the same code again returns USED_REGISTER.
                    SecurityPlayerPrefs.SetString(code, "1");
                    SecurityPlayerPrefs.Save();
                    return ResultState.SUCCESS;
                }
            }
        }
        gold = 0;
        goldcube = 0;
        hint = 0;
        return ResultState.NOT_REGISTER;
    }

    bool checkExpiredDate(int year, int month, int day)
    {
        // Packing as year*10000 + month*100 + day makes integer order match date order: month 4
        // day 30 gives 430 and month 5 day 1 gives 501. The strict greater-than keeps a coupon
        // valid on its last day.
        int now = (m_NowYear*10000) + (m_NowMonth*100) + (m_NowDay);
        int target = (year*10000) + (month*100) + day;
        Debug.LogWarning("now = " + now + "  :  "+ target);
        if(now > target)
        {
            return true;
        }
        return false;
    }

    public void OnConfirmButton()
    {
        string coupon = null;
        coupon = m_UIField.value;
        Debug.LogWarning("input string = " + coupon);
        // An empty field does nothing: no lookup or notice, and the state and timer are left as
        // they are.
        if(coupon == string.Empty)
        {
            return;
        }
        
        int gold = 0;
        int goldCube = 0;
        int hint = 0;
        m_resultState = couponCode(coupon, out gold, out goldCube, out hint);
        m_fNoticeShowAccumulate = 0f;
        Debug.LogWarning("couponCode result = " + m_resultState + "  gold = " + gold + "  goldcube = " + goldCube + "  hint = " + hint);
        CouponResult(m_resultState, gold, goldCube, hint);
    }

    public void OnButtonClose()
	{
        Debug.LogWarning("in close");
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// On SUCCESS the rewards are added to the player's totals and saved with upload. The notice is
    /// chosen by casting state to an index, and the input field is cleared after any result.
    /// </summary>
    void CouponResult(ResultState state, int gold, int goldcube, int hint)
    {
        if (state != ResultState.NONE)
        {
            if (state == ResultState.SUCCESS)
            {
                theData.m_stLorroliaData.Gold += gold;
                theData.m_stLorroliaData.QubeGold += goldcube;
                theData.m_stLorroliaData.Hint += hint;
                theData.saveLorroliaData(saveupload: true);
            }

            if(state == ResultState.SUCCESS)
            {
                if (theData.gsOption_Language == theDef.LanguageType.Korean)
                {
                    // Only the success message has format slots, filled with gold, golden dice and
                    // hint in that order.
                    transform.Find("Animation/Window/TextBox/Label").GetComponent<UILabel>().text = string.Format(strNotice[((int)state)], gold, goldcube, hint);
                }

                else
                {
                    transform.Find("Animation/Window/TextBox/Label").GetComponent<UILabel>().text = string.Format(strNotice_Eng[((int)state)], gold, goldcube, hint);
                }
            }

            else
            {
                if (theData.gsOption_Language == theDef.LanguageType.Korean)
                {
                    Debug.LogWarning("state = " + state);
                    transform.Find("Animation/Window/TextBox/Label").GetComponent<UILabel>().text = strNotice[((int)state)];
                }

                else
                {
                    transform.Find("Animation/Window/TextBox/Label").GetComponent<UILabel>().text = strNotice_Eng[((int)state)];
                }

            }

            m_UIField.GetComponent<UIInput>().value = string.Empty;
        }
            
    }
}
