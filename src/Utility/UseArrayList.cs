/*
 * Helpers for an ArrayList passed by ref. init_ArrayList leaves the caller's variable holding an
 * empty, non-null list, creating one if needed; the other methods forward to Add, RemoveAt and
 * Insert.
 */
using UnityEngine;
using System.Collections;

namespace Utility {
	public class UseArrayList {
		/// <summary>
		/// ref lets this method replace a null variable in the caller with a new list.
		/// </summary>
		public static void init_ArrayList(ref ArrayList ArrayValue) {
            if (ArrayValue == null)	{
				ArrayValue = new ArrayList();
			}
            else if (ArrayValue.Count != 0) {
                ArrayValue.Clear();
            }
            
		}
		public static void addList (ref ArrayList ArrayValue, object objValue) {
			ArrayValue.Add(objValue);
		}
		/// <summary>
		/// An index outside 0..Count-1 makes ArrayList.RemoveAt throw ArgumentOutOfRangeException.
		/// </summary>
		public static void removeList (ref ArrayList ArrayValue, int index) {
			ArrayValue.RemoveAt(index);
		}
		public static void insertList (ref ArrayList ArrayValue, int index, object objValue) {
			ArrayValue.Insert(index, objValue);
		}
	}

}
