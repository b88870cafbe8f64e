using UnityEngine;

namespace Utility
{
// 디바이스 비율 구하기.

public class DeviceInfo : MonoBehaviour {
    public enum DeviceAspectType
    {
        Default = 0,
        Long = 1
    }

    /// <summary>0 이미지 비율 - 기본 / 1 이미지 비율 - 긴 화면 가로세로 비율</summary>
    public static DeviceAspectType AspectType()
    {
        // The aspect is always long side over short side, so 1080x2340 gives about 2.17 (Long) and
        // 1080x1920 about 1.78 (Default) in either orientation.
        return (DeviceInfo.ScreenAspect() > 1.9f) ? DeviceAspectType.Long : DeviceAspectType.Default;
    }

    ///화면의 상대적 픽셀값의 너비 반환.
    public static int ScreenWidth () {
        return Screen.width;
    }
    ///화면의 상대적 픽셀값의 높이 반환.
    public static int ScreenHeight () {
        return Screen.height;
    }

    /// <summary>스크린 비율 체크</summary>
    public static float ScreenAspect()
    {
        if (Screen.height > Screen.width)
        {
            return (float)Screen.height / (float)Screen.width;
        }
        else
        {
            return (float)Screen.width / (float)Screen.height;
        }
    }

    /// <summary>스크린 비율 체크</summary>
    public static float ScreenAspect_User( float width , float height)
    {
        // Same long-over-short rule for the given sizes, so the result is never below 1.
        if ( height > width )
        {
            return height / width;
        }
        else
        {
            return width / height;
        }
    }

}
}
