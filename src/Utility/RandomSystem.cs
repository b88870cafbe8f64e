using UnityEngine;

namespace Utility
{
//랜덤수 구하는 기능.
//각각 int or float타입.
public class RandomSystem {

	public static int int_Random(int min,int max)
	{

        // Unity's int Range leaves out max, so the +1 lets max itself be returned.
        return Random.Range(min, max + 1);
    }

	public static float float_Random(float min,float max){
		return Random.Range (min, max);
	}
}
}
