using UnityEngine;

namespace Utility
{
public class drawNumber {

    //숫자를 세자리수마다 ,찍을떄 사용.
    //기본적으로 3자리마다 찍는형태이나
    //필요에 따라 늘려도 될것같음.
    public static string changeCommaNumber( int drawNumber, int commaPos )
    {
        string resultString = string.Empty;
        string totStr = drawNumber.ToString();

        // Size of the first group before any comma: for 1234567 with commaPos 3, 7 % 3 = 1 gives
        // "1,234,567". An exact multiple such as 123456 gives 0, which is reset to commaPos so the
        // result is "123,456" with no leading comma.
        int leftDigits = totStr.Length % commaPos; // % = 나머지.

        // 나머지가 없다에 숫자가 commaPos의 수만큼 나눠서 떨어진다는 소리.
        // 3자리수에서 숫자가 딱 맞아 떨어지면(leftDigits=0)
        // 3(commaPos)으로 처리.
        if( leftDigits == 0 ) leftDigits = commaPos; 

        for (int index = 0; index < totStr.Length; index++)
        {
            resultString += totStr[index].ToString();
            leftDigits -= 1; //몇 자리가 남았는지 체크

            //남은 자리가 0이고 마지막 글자가 아니면 ,를 해줘. 아님 안해줘.
            if ((leftDigits == 0) && (index < totStr.Length - 1)) 
            {
                // Never added after the last digit, so the string never ends in a comma.
                resultString += ",";
                leftDigits = commaPos;
            }
            
        }
        return resultString;
    }

    /// <summary>
    /// Shows whole seconds as HH:mm:ss, so 3725 gives "01:02:05". Zero shows dashes and anything
    /// above 360000 seconds is capped.
    /// </summary>
    public static string changeDrawTimeStyle(float time )
    {
        var formatStr = "{0:D2}:{1:D2}:{2:D2}"; // 00:00:00 => < HH:mm:ss >
        int hour = 0;
        int min = 0;
        int sec = 0;

        Debug.LogWarning("Time : " + time);

        if ( time == 0 ) return "--:--:--"; // 베스트 타임인 경우.

        if ( time > 360000 ) return "99:59:99"; // 100시간 이상. 99:59:99로 바꾼다.

        if ( time >= 3600 )
        {
            hour = (int) (time / 3600);
            time -= hour * 3600;
        }

        if ( time >= 60 )
        {
            min = (int) (time / 60f);
            time -= min * 60f;
        }

        sec = (int) time;

        return string.Format(formatStr, hour, min, sec);
    }

    /// <summary>
    /// Puts hundredths of a second inside the [sup] tags, so 75.456 gives "01:15.[sup]45[/sup]".
    /// Above 3600 seconds an hour field is added. Zero shows dashes and above 86400 is capped.
    /// </summary>
    public static string changeDrawTimeStyle2(float time)
    {
        var formatStr = "{0:D2}:{1:D2}.[sup]{2:D2}[/sup]"; // 00:00.00 => < mm:ss.xx >
        var formatStrHour = "{0:D2}:{1:D2}:{2:D2}.[sup]{3:D2}[/sup]"; // 00:00:00.00 => < HH:mm:ss.xx >
        float tempTime = time;
        int hour = 0;
        int min = 0;
        int sec = 0;
        int msec = 0;

        if (time == 0) return "--:--:--"; // 베스트 타임인 경우.
        if (time > 86400) return "24:00:00.[sup]00[/sup]"; // 24시간.
        //http://answers.unity3d.com/questions/236640/txt-output-has-to-small-text.html 참고.
        //숫자 작은거 해보려고 했지만, 일본어 'ふ'도 윗첨자, 아래첨자와 함께 써지므로 못씀.

        if( tempTime > 60*60 )
        {
            hour = (int) (tempTime / 3600);
            tempTime -= hour * 3600;
        }

        if ( tempTime >= 60 )
        {
            min = (int) (tempTime / 60f);
            tempTime -= min * 60f;
        }

        sec  = (int) tempTime;
        // Hundredths are cut off, not rounded.
        msec = (int)((tempTime - sec) * 100);

        if ( time > 3600 )
        {
            //한시간 이상이면,
            return string.Format(formatStrHour, hour, min, sec, msec);
        }
        else
        {
            return string.Format(formatStr, min, sec, msec);
        }
    }
}
}
