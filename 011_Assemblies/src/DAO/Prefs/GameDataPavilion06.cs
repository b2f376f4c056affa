/*
 * Keeps a second pavilion's save data in PreviewLabs.PlayerPrefs: a preparation flag cleared once
 * per day by CheckLastPlayDate, a stamp count capped at 100, a maximum smile count, and per-burger
 * best times and tutorial flags. The per-burger values are stored as one list string of seven
 * entries, read back padded to seven and exposed as dictionaries keyed by Burger values 1 to 7.
 * Each write is followed by a Flush in the same method.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DAO.Prefs
{
	public class GameDataPavilion06 : Base
    {
		/// <summary>
		/// Matches the -1 default that GetMaxSmileNum returns when nothing is stored.
		/// </summary>
		public const int DEFAULT_SCORE_SMILE = -1;
		/// <summary>
		/// Fills the best time of any burger that has no stored time.
		/// </summary>
		public const int DEFAULT_SCORE_MAKE_BURGER = 999;
		
		
		public static bool IsDonePreapreProcess() 
		{
            return PreviewLabs.PlayerPrefs.GetBool(PREFS_KEY_IS_DONE_PREPARE_PROCESS, false);
		}

        public static void PutDonePreapreProcess(bool flag)
		{
            PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_IS_DONE_PREPARE_PROCESS, flag);
            PreviewLabs.PlayerPrefs.Flush();
		}

        public static void CheckLastPlayDate()
        {
            int lastPlayDate = PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_LAST_PLAY_DATE_PAVILION06, 0);
            // Uses the same Year * 1000 + DayOfYear packing as the stamina check, so the
            // preparation flag goes back to false once on the first check of each new day.
            if(lastPlayDate < (DateTime.Today.Year * 1000 + DateTime.Today.DayOfYear))
            {
                // プレパレーションを未終了にする。
                PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_LAST_PLAY_DATE_PAVILION06, DateTime.Today.Year * 1000 + DateTime.Today.DayOfYear);
                PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_IS_DONE_PREPARE_PROCESS, false);
                PreviewLabs.PlayerPrefs.Flush();
            }
        }

        /// <summary>
        /// スタンプを足す
        /// </summary>
        /// <return>成功したらtrueを返す、失敗したらfalseを返す</return>
        public static bool AddStamp()
        {
            // Adds a stamp only while the count is below 100, so it stops at 100 and returns false
            // from then on.
            if(GetStampNum() < 100)
            {
                SetStampNum(GetStampNum() + 1);
                return true;
            }

            return false;
        }

        public static int GetStampNum()
        {
            return PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_STAMP_NUM, 0);
        }

        public static void SetStampNum(int num)
        {
            PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_STAMP_NUM, num);
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static void PutMaxSmileNum(int smileNum)
        {
            PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_MAX_SMILE_NUM, smileNum);
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static int GetMaxSmileNum()
        {
            return PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_MAX_SMILE_NUM, -1);
        }

        public static void PutLastOrderGruop(int orderGroup)
        {
            PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_LAST_ORDER_GROUP, orderGroup);
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static int GetLastOrderGruop()
        {
            return PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_LAST_ORDER_GROUP, 0);
        }

        /// <summary>
        /// Pads the stored list to seven entries with 999, so a stored list of two times comes back
        /// as those two followed by five 999 entries; nothing is trimmed if more are stored.
        /// </summary>
        private static List<int> GetMakeBurgerBestTimesList()
        {
            List<int> bestTimeList = String2IntList(PreviewLabs.PlayerPrefs.GetString(PREFS_KEY_MAKE_BURGER_BEST_TIMES, string.Empty));
            while(bestTimeList.Count < 7)
            {
                bestTimeList.Add(DEFAULT_SCORE_MAKE_BURGER);
            }

            return bestTimeList;
        }

        public static Dictionary<Models.Pavilion06.MakeBurger.Burger, int> GetMakeBurgerBestTimes()
        {
            List<int> bestTimeList = GetMakeBurgerBestTimesList();
            Dictionary<Models.Pavilion06.MakeBurger.Burger, int> result = new Dictionary<Models.Pavilion06.MakeBurger.Burger, int>();
            // Maps list index i-1 to Burger value i, so index 0 belongs to Burger 1.
            for(int i = 1; i <= 7; i++)
            {
                result.Add((Models.Pavilion06.MakeBurger.Burger)i, bestTimeList[i-1]);
            }

            return result;
        }

        public static void PutMakeBurgerBestTime(int bestTime, Models.Pavilion06.MakeBurger.Burger burger)
        {
            List<int> bestTimeList = GetMakeBurgerBestTimesList();
            // Overwrites the burger's entry with no check that the new time beats the stored one;
            // a Burger value outside 1 to 7 throws ArgumentOutOfRangeException.
            bestTimeList[(int)burger - 1] = bestTime;
            PreviewLabs.PlayerPrefs.SetString(PREFS_KEY_MAKE_BURGER_BEST_TIMES, List2String(bestTimeList));
            PreviewLabs.PlayerPrefs.Flush();
        }

        private static List<bool> GetMakeBurgerTutorialIsFirstShownList()
        {
            List<bool> result = String2BoolList(PreviewLabs.PlayerPrefs.GetString(PREFS_KEY_MAKE_BURGER_TUTORIAL_IS_FIRST_SHOWN, string.Empty));
            // Missing tutorial flags default to true, meaning the tutorial has still to be shown
            // for those burgers.
            while(result.Count < 7)
            {
                result.Add(true);
            }

            return result;
        }

        public static Dictionary<Models.Pavilion06.MakeBurger.Burger, bool> GetMakeBurgerTutorialIsFirstShown()
        {
            List<bool> resultList = GetMakeBurgerTutorialIsFirstShownList();
            Dictionary<Models.Pavilion06.MakeBurger.Burger, bool> result = new Dictionary<Models.Pavilion06.MakeBurger.Burger, bool>();
            for(int i = 1; i <= 7; i++)
            {
                result.Add((Models.Pavilion06.MakeBurger.Burger)i, resultList[i-1]);
            }

            return result;
        }

        public static void PutMakeBurgerTutorialIsFirstShown(bool flag, Models.Pavilion06.MakeBurger.Burger burger)
        {
            List<bool> resultList = GetMakeBurgerTutorialIsFirstShownList();
            // Like the best times, Burger 1 maps to index 0 and the whole list is written back in
            // one string.
            resultList[(int)burger - 1] = flag;
            PreviewLabs.PlayerPrefs.SetString(PREFS_KEY_MAKE_BURGER_TUTORIAL_IS_FIRST_SHOWN, List2String(resultList));
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static void PutStafflastSelected(int staff)
        {
            PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_STAFF_LAST_SELECTED, staff);
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static int GetStafflastSelected()
        {
            return PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_STAFF_LAST_SELECTED, 0);
        }
    }
}
