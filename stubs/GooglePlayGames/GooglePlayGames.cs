// Stand-in for Google Play Games and Unity's Social API over it: sign-in succeeds; achievements and
// scores are recorded and printed; the cloud save is a file in a folder the host sets (CloudFolder),
// so a backup made from one data folder restores into another.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace GooglePlayGames
{
    public static class PlayGamesPlatform
    {
        /// <summary>Host setting (--cloud DIR): the folder that plays the cloud. Null: "cloud-save" beside the data folder.</summary>
        public static string CloudFolder;

        static string Folder { get { return CloudFolder ?? Path.Combine(Application.persistentDataPath, "..", "cloud-save"); } }

        public static void SaveGame(string name, byte[] data, Action<bool> callback)
        {
            Directory.CreateDirectory(Folder);
            File.WriteAllBytes(Path.Combine(Folder, name), data);
            Debug.Log("Play Games: saved game " + name + " written");
            callback(true);
        }

        /// <summary>Answers false when nothing was saved under that name.</summary>
        public static void LoadGame(string name, Action<bool, byte[]> callback)
        {
            string path = Path.Combine(Folder, name);
            bool isExist = File.Exists(path);
            Debug.Log("Play Games: saved game " + name + (isExist ? " read" : " not found"));
            callback(isExist, isExist ? File.ReadAllBytes(path) : null);
        }
    }
}

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Play Games: signed in");
            callback(true);
        }
    }

    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
        /// <summary>What has been reported, for the UI calls and for tests.</summary>
        public static readonly HashSet<string> m_Achievements = new HashSet<string>();
        public static readonly Dictionary<string, long> m_Scores = new Dictionary<string, long>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            m_Achievements.Add(achievementID);
            Debug.Log("Play Games: achievement " + achievementID + " " + progress + "%");
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            m_Scores[board] = score;
            Debug.Log("Play Games: score " + score + " on " + board);
            callback(true);
        }

        public static void ShowAchievementsUI() { Debug.Log("Play Games: achievements: " + string.Join(", ", m_Achievements)); }
        public static void ShowLeaderboardUI() { Debug.Log("Play Games: leaderboards: " + string.Join(", ", m_Scores)); }
    }
}
