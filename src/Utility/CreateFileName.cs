/*
 * Builds resource folders and file names for puzzle data from world, theme and puzzle numbers, and
 * reads cube names, theme names, cube sizes and tutorial text from text assets under Resources.
 * Each public getter calls a private loader, which sets the shared static m_TextAsset, and then a
 * parser that walks that asset one character at a time. Because every loader overwrites the same
 * field, each load must be followed by its own parse before another load runs. A missing asset
 * logs a warning, and the getter then returns a fallback string or 0, or leaves the caller's array
 * untouched.
 */
using UnityEngine;

namespace Utility {
    public class CreateFileName {
        /// <summary>
        /// D2 and D4 only set a minimum width, so larger numbers are not cut: thema 123 prints as
        /// "123".
        /// </summary>
        public static string strBlockFileNameType = "{0:D4}_{1:D2}_{2:D2}";		//0001_00_01
        /// <summary>
        /// The daily format pads the puzzle number to four digits instead of two.
        /// </summary>
        public static string strDailyBlockFileNameType = "{0:D4}_{1:D2}_{2:D4}";		//0001_00_0001
        public static string strBlockRouteType = "{0:D4}/{1:D2}/";				//0001/00
        public static string strThemaRouteType = "{0:D4}/";						//0001

        /// <summary>
        /// Holds whichever asset was loaded last; the parsers read it without checking which loader
        /// filled it.
        /// </summary>
        private static TextAsset m_TextAsset;
        // WorldNumber, ThemaNumber, PuzzleNumber를 조합해서 문제 파일명을 만드는 함수.
        public static string getCreateBlockDataFileName(int world, int thema, int puzzleNumber)
        {
            // Only the daily world 9999 gets the four-digit puzzle field. World 9999, thema 1,
            // puzzle 12 gives "9999_01_0012", while world 2, thema 3, puzzle 12 gives
            // "0002_03_12".
            if (world == theDef.DAILY_WORLD)
                return string.Format(strDailyBlockFileNameType, world, thema, puzzleNumber);
            else
                return string.Format(strBlockFileNameType, world, thema, puzzleNumber);
        }

        // WorldNumber, ThemaNumber를 조합해서 문제 파일의 위치를 만드는 함수.
        public static string getCreateBlockDataRoute(int world, int thema)
        {
            // World 2, thema 3 gives "0002/03/". The trailing slash lets a file name be appended
            // directly.
            return string.Format(strBlockRouteType, world, thema);
        }
        // World가 들어간 폴더명을 만드는 함수
		public static string getCreateThemaNameRoute(int world) {
			return string.Format(strThemaRouteType, world);
		}

        // Name file을 Loading 해서 Name파일을 만드느 함수.
        public static string getCubeName(int world, int thema, int stage, bool isKorean) {
            // A missing name file yields the literal text "load Fail : getCubeName" rather than
            // null, so callers receive it as if it were a name.
            if (loadCubeNameFile(world, thema, stage, isKorean))
                return parserCubeNameFile(stage);
            else
                return "load Fail : getCubeName";
        }
        /// <summary>
        /// Both languages share one folder per world and theme, for example
        /// "blockdata/0001/00/blockname_ko"; only the file name suffix differs.
        /// </summary>
        private static bool loadCubeNameFile(int world, int thema, int number, bool isKorean) {
            m_TextAsset = null;

            if (isKorean)
                m_TextAsset = (TextAsset)Resources.Load ("blockdata/" + getCreateBlockDataRoute (world,thema) + "blockname_ko");
            else
                m_TextAsset = (TextAsset)Resources.Load ("blockdata/" + getCreateBlockDataRoute (world,thema)+ "blockname_en");

            // The implicit bool of a Unity object is false when the load returned null or the
            // asset failed the cast.
            if (m_TextAsset)
                return true;
            else {
                Debug.LogWarning("cube name file load fail");
                return false;
            }
        }
        /// <summary>
        /// Returns line puzzleNumber, counting from 1. Characters are collected while lineCount
        /// equals puzzleNumber-1, and the scan stops at the first character of the following line.
        /// With "Red\nBlue\nGreen" and puzzleNumber 2 the result is "Blue". A '\r' before the '\n'
        /// stays in the result. A puzzleNumber of 0, or one past the last line, gives an empty
        /// string.
        /// </summary>
        private static string parserCubeNameFile(int puzzleNumber) {
            int lineCount = 0;
            string cubeName = string.Empty;

            for (int i=0; i < m_TextAsset.text.Length; i++) {
                if (m_TextAsset.text[i] == '\n')
                    lineCount++;
                else if (lineCount == puzzleNumber-1)
                    cubeName += m_TextAsset.text[i];
                else if (lineCount > puzzleNumber-1) 
                    return cubeName;
            }
            // Reached when the wanted line is the last one and has no trailing newline, or when
            // the file has fewer lines.
            return cubeName;
        }

        // Name file을 Loading 해서 Name파일을 만드느 함수.
        public static string getThemaName(int world, int thema, bool isKorean) {
            // Same pattern as getCubeName, but the theme name file is per world, and a failure
            // returns "load Fail : getThemaName".
            if (loadThemaNameFile(world, isKorean))
                return parserThemaNameFile(thema);
            else
                return "load Fail : getThemaName";
        }
        /// <summary>
        /// The theme name file sits in the world folder, for example "blockdata/0001/themaname_en".
        /// </summary>
        private static bool loadThemaNameFile(int world, bool isKorean) {
            m_TextAsset = null;

            if (isKorean)
                m_TextAsset = (TextAsset)Resources.Load ("blockdata/" + getCreateThemaNameRoute (world)+ "themaname_ko");
            else
                m_TextAsset = (TextAsset)Resources.Load ("blockdata/" + getCreateThemaNameRoute (world)+ "themaname_en");

            if (m_TextAsset)
                return true;
            else {
                Debug.LogWarning("thema name file load fail");
                return false;
            }
        }
		/// <summary>
		/// Uses the same line-picking as parserCubeNameFile, so themaNumber also counts from 1 and
		/// keeps a trailing '\r'.
		/// </summary>
		private static string parserThemaNameFile(int themaNumber) {
			int lineCount = 0;
			string themaName = string.Empty;

			for (int i=0; i < m_TextAsset.text.Length; i++) {
				if (m_TextAsset.text[i] == '\n')
					lineCount++;
				else if (lineCount == themaNumber-1)
					themaName += m_TextAsset.text[i];
				else if (lineCount > themaNumber-1) 
					return themaName;
			}
			return themaName;
		}
		
		// Cube Size를 알아와보자. 3개의 숫자를 비교해서 제일 큰 수를 반환시킨다.
		public static int getCubeSize(int world, int thema, int number) {
			// Returns 0 when the puzzle's data file is missing, so callers cannot tell a missing
			// file from a size of 0.
			if (loadCubeDataFile(world, thema, number))
				return parserCubeDataFile();
			else
				return 0;
		}
		/// <summary>
		/// Combines folder and file name. World 1, thema 0, number 1 loads
		/// "blockdata/0001/00/0001_00_01", and daily puzzles use the four-digit name.
		/// </summary>
		private static bool loadCubeDataFile(int world, int thema, int number) {
			m_TextAsset = null;
            m_TextAsset = (TextAsset)Resources.Load ("blockdata/" + getCreateBlockDataRoute (world,thema) + getCreateBlockDataFileName (world, thema, number));

			if (m_TextAsset) {
				Debug.LogWarning("cube data file load success");
				Debug.LogWarning("data text : " + m_TextAsset.text);
				return true;
			}
			else {
				Debug.LogWarning("cube data file load fail");
				return false;
			}
		}
		/// <summary>
		/// Only the first line is read. A number is taken when a space, '\r' or the line's '\n' follows
		/// it, so "5 7 6\r\n" and "5 7 6\n" give 7. Two spaces in a row make int.Parse throw on an
		/// empty field.
		/// </summary>
		private static int parserCubeDataFile() {
			int lineCount = 0;
			int dataCount = 0;
			string lineText = string.Empty;
			// Fields that are never parsed stay 0 and still take part in the maximum.
			int x = 0, y = 0, z= 0;
			for (int i=0; i<m_TextAsset.text.Length; i++) {
				// The first newline ends parsing. A third value followed directly by '\n' is
				// parsed here, because only two separators have been seen: "4 9 6\n" gives x=4,
				// y=9, z=6 and returns 9.
				if (m_TextAsset.text[i] == '\n') {
					lineCount++;
					if (dataCount == 2 && lineText != string.Empty)
						z = int.Parse(lineText);
					return getMaxThreeValue(x, y, z);
				}
				else if (lineCount == 0) {
					// Each separator closes the field read so far. A fourth separator increments
					// dataCount without storing anything.
					if (m_TextAsset.text[i] == ' ' || m_TextAsset.text[i] == '\r') {
						dataCount++;
						if (dataCount == 1)
							x = int.Parse(lineText);
						else if (dataCount == 2)
							y = int.Parse(lineText);
						else if (dataCount == 3)
							z = int.Parse(lineText);
						lineText = string.Empty;
					}
					else lineText += m_TextAsset.text[i];
				}
			}
			// Reached only when the text has no '\n'. A last value with no separator after it is
			// then dropped: "4 6 9" gives x=4, y=6, z=0 and returns 6.
			return getMaxThreeValue(x, y, z);
		}
		/// <summary>
		/// Uses nested comparisons: (3, 8, 5) takes a&lt;b, then b not &lt; c, and returns 8. Equal
		/// values fall into the else branches, so (5, 5, 2) returns a.
		/// </summary>
		private static int getMaxThreeValue(int a, int b, int c) {
			if (a.CompareTo (b) == -1)
				if (b.CompareTo (c) == -1)
					return c;
				else return b;
			else
				if (a.CompareTo (c) == -1)
				return c;
				else return a;
		}

		// Tutorial String ( for debug 이야기 )
		public static void getTutorialString (int stage, ref string[] strText){
			// strText must be non-null and have a slot for every line in the file, because the
			// parser indexes it by line number.
			if (loadTutorialStringFile(stage)) 
				parserTutorialStringFile(ref strText);
			else
				Debug.LogWarning ("load Fail : TutorialString");
		}
		
		private static bool loadTutorialStringFile(int stage) {
			m_TextAsset = null;

            // Chooses the language from the saved game option rather than the system language, for
            // example "String/Tutorial_Stage3_ko" or "String/Tutorial_Stage3_en".
            if (theData.gsOption_Language == theDef.LanguageType.Korean)
                m_TextAsset = (TextAsset)Resources.Load ("String/Tutorial_Stage" + stage.ToString () + "_ko");
			else
                m_TextAsset = (TextAsset)Resources.Load ("String/Tutorial_Stage" + stage.ToString () + "_en");
			
			if (m_TextAsset) {
				Debug.LogWarning("TutorialStringFile load success : stage = " + stage);
				Debug.LogWarning("data text : " + m_TextAsset.text);
				return true;
			}
			else {
				Debug.LogWarning("TutorialStringFile load fail");
				return false;
			}
		}
		
		/// <summary>
		/// Each '\n' moves to the next slot and each '$' becomes a line break inside the current
		/// slot. "Hi$there\nBye" gives strText[0]="Hi\nthere" and strText[1]="Bye". Text is
		/// appended to whatever the slots already hold, and null slots act as empty. A character
		/// landing past the array's end throws IndexOutOfRangeException.
		/// </summary>
		private static void parserTutorialStringFile(ref string[] strText) {
			int lineCount = 0;
			
			for (int i=0; i<m_TextAsset.text.Length; i++) {
				if (m_TextAsset.text[i] == '\n') {
					lineCount++;
				}
				else if (m_TextAsset.text[i] == '$') {
					strText[lineCount] = strText[lineCount] + '\n';
				}
				else {
					strText[lineCount] = strText[lineCount] + m_TextAsset.text[i];
				}
			}
			// This counts newlines, so a file ending in '\n' reports one more than the number of
			// filled slots.
			Debug.LogWarning("line count : " + lineCount);
		}
    }
}
