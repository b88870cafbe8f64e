/*
 * Thin wrappers over Application.systemLanguage that return the device language or test whether it
 * is Korean.
 */
using UnityEngine;

namespace Utility {
	public class SysLanguage {
		public static SystemLanguage getLanguage() {
			return Application.systemLanguage;
		}

		public static bool IsKorean() {
			return Application.systemLanguage==SystemLanguage.Korean?true:false;
		}
	}
}
