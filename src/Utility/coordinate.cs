using UnityEngine;

namespace Utility
{
//드래그나 스와이프 도중 적절한 방향을 나타내는 기호.
public class Coordinate {

	public enum MoveDirection
	{
		None  = 0,
		RIGHT = 1,
		LEFT  = 2,
		UP    = 3,
		DOWN  = 4
	}

	//이동 방향 체크.
	public static MoveDirection check_DragDirection(Vector3 vec)
    {
		// An x of exactly 0 goes to the left-side checks. A tie between |x| and |y| counts as
		// vertical, and a zero vector gives DOWN, so None is never returned.
		if (vec.x > 0) 
		{
            //우측방향.
            if (Mathf.Abs (vec.x) > Mathf.Abs (vec.y)) {
				return MoveDirection.RIGHT;
			}
			else 
			{
                //스와이프의 y축이 x축보다 클경우 y값을 통해
                //위,아래 체크.
                if ( vec.y > 0 ) return MoveDirection.UP;
                else             return MoveDirection.DOWN;
			}
		} 
		else 
		{
            //스와이프의 x값이 음수일경우 
            //스와이프 만큼 x좌표가 이동했으면 왼쪽방향으로 이동.
            if (Mathf.Abs (vec.x) > Mathf.Abs (vec.y)) {
				return MoveDirection.LEFT;
			}
			else 
			{
                //스와이프의 y축이 x축보다 클경우 y값을 통해
                //위 아래 체크.
                if (vec.y > 0) return MoveDirection.UP;
                else           return MoveDirection.DOWN;
			}
		}
	}
}
}
