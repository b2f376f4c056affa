/*
 * Keeps one pavilion's save data in PreviewLabs.PlayerPrefs through static calls: a daily stamina
 * counter, a generated list of five mission numbers with the set already cleared, flags that
 * report a screen's first display once, and a few single saved values. Each write is followed by a
 * Flush in the same method. Stamina refills to 5 only through CheckLastPlayDate, which GetStamina
 * calls but UseStamina does not, so reading the count is what starts a new day's refill.
 * ResetClearedMission clears progress and then builds a new mission list, while GetMissionList
 * builds one only when the stored string reads as null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik;

namespace DAO.Prefs
{
	public class GameDataPavilion05 : Base
    {
	    /// <summary>
        /// スタミナを使用
        /// </summary>
        /// <returns>スタミナがあったらtrueを返す、スタミナがなかったらfalseを返す</returns>
		public static bool UseStamina()
        {
            // Spends one point only when the count is above zero; at 0 nothing is written and
            // false is returned, so the count never goes negative.
            int staminaNum = PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_STAMINA, 0);
            if(staminaNum > 0)
            {
                PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_STAMINA, staminaNum - 1);
                PreviewLabs.PlayerPrefs.Flush();
                return true;
            }

            return false;
        }

        public static int GetStamina()
        {
            // Runs the day check first, so the first read on a new day returns the refilled value
            // rather than yesterday's remainder.
            CheckLastPlayDate();
            return PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_STAMINA, 0);
        }
        
        public static void CheckLastPlayDate()
        {
            int lastPlayDate = PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_LAST_PLAY_DATE_PAVILION05, 0);
            // The day is packed as Year * 1000 + DayOfYear, so day 33 of year Y gives Y*1000+33
            // and a later day always gives a larger number. The strict less-than means repeat
            // calls on the same day, or a clock set back, do not refill.
            if(lastPlayDate < (DateTime.Today.Year * 1000 + DateTime.Today.DayOfYear))
            {
                PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_LAST_PLAY_DATE_PAVILION05, DateTime.Today.Year * 1000 + DateTime.Today.DayOfYear);
                PreviewLabs.PlayerPrefs.Flush();

                RefreshStamina();
            }
        }
		
		/// <summary>
		/// Sets stamina to 5 whatever it was before, so any points left from the previous day are
		/// not added on.
		/// </summary>
		public static void RefreshStamina() 
        {
            PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_STAMINA, 5);
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static void PutClearedMission(Models.Pavilion05.Map.MissionNo missionNo)
        {
            List<int> clearedMission = GetClearedMission();
            // Mission numbers are stored at most once, so clearing the same mission again leaves
            // the saved string untouched.
            if(!clearedMission.Contains((int)missionNo))
            {
                clearedMission.Add((int)missionNo);
                PreviewLabs.PlayerPrefs.SetString(PREFS_KEY_CLEARED_MISSION_INDEX, List2String(clearedMission));
                PreviewLabs.PlayerPrefs.Flush();
            }
        }

        public static List<int> GetClearedMission()
        {
            return String2IntList(PreviewLabs.PlayerPrefs.GetString(PREFS_KEY_CLEARED_MISSION_INDEX));
        }

        public static bool IsMissionStarted()
        {
            return PreviewLabs.PlayerPrefs.GetBool(PREFS_KEY_MISSION_STARTED, false);
        }

        public static void SetMissionStarted()
        {
            PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_MISSION_STARTED, true);
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static void ResetClearedMission()
        {
            // Clears the started flag and the cleared set, then draws a new mission list, so a
            // reset always comes with fresh missions.
            PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_MISSION_STARTED, false);
            PreviewLabs.PlayerPrefs.SetString(PREFS_KEY_CLEARED_MISSION_INDEX, string.Empty);
            PreviewLabs.PlayerPrefs.Flush();

            ResetMissionList();
        }

        /// <summary>
        /// Builds five slots. One slot parity, even or odd, gets random missions and the other
        /// parity gets the fixed missions FaceSomething, TapBalloon and FingerBand in that order,
        /// and SameSundayFlavor takes one slot of the random parity. For example, with choice 0 and
        /// a shuffled 2 first: slot 0 random, 1 FaceSomething, 2 SameSundayFlavor, 3 TapBalloon, 4
        /// random; FingerBand is only reached when choice is 1 and slots 0, 2 and 4 are all fixed.
        /// </summary>
        private static void ResetMissionList()
        {
            List<int> missionList = new List<int>();
            // Random.Range with int arguments excludes the upper bound, so this yields 0 or 1.
            int choiceOddEvenList = UnityEngine.Random.Range(0, 2);
            int decisionSameSundayNum = -1;
            List<int> sundayNumList;
            if(choiceOddEvenList == 0)
            {
                // The candidate slots share the parity of choiceOddEvenList, so SameSundayFlavor
                // always replaces one of the random slots.
                sundayNumList = new List<int>() {0,2,4};     // 一致させる用のお題
            }
            else
            {
                sundayNumList = new List<int>() {1,3};      // 一致させる用のお題
            }
            CollectionExtension.Shuffle<int>(sundayNumList);

            decisionSameSundayNum = sundayNumList[0];

            for(int i = 0; i< 5; i++)
            {
                if(i == decisionSameSundayNum && !missionList.Contains((int)Models.Pavilion05.Map.MissionNo.SameSundayFlavor)) 
                {
                    missionList.Add((int)Models.Pavilion05.Map.MissionNo.SameSundayFlavor);
                    continue;
                }
                else if(i % 2 == choiceOddEvenList)
                {
                    // Draws from 1 up to the enum's name count minus 4, since the upper bound is
                    // excluded.
                    int random = UnityEngine.Random.Range(1, System.Enum.GetNames(typeof(Models.Pavilion05.Map.MissionNo)).Length - 3);
                    if(!missionList.Contains(random))
                    {
                        missionList.Add(random);
                    }
                    else
                    {
                        // Repeats the same slot when the drawn mission is already in the list, so
                        // the random slots never repeat a mission.
                        i--;
                    }
                }
                else  
                {
                    // 重複してほしくないお題3つだけ登録しているので、その処理。
                    if(!missionList.Contains((int)Models.Pavilion05.Map.MissionNo.FaceSomething))
                    {
                        missionList.Add((int)Models.Pavilion05.Map.MissionNo.FaceSomething);
                    }
                    else if(!missionList.Contains((int)Models.Pavilion05.Map.MissionNo.TapBalloon))
                    {
                        missionList.Add((int)Models.Pavilion05.Map.MissionNo.TapBalloon);
                    }
                    else
                    {
                        missionList.Add((int)Models.Pavilion05.Map.MissionNo.FingerBand);
                    }
                }
            }
    
            PreviewLabs.PlayerPrefs.SetString(PREFS_KEY_MISSION_LIST, List2String(missionList));
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static List<int> GetMissionList()
        {
            // Only a null string triggers generation here; any stored value, even an empty one, is
            // parsed as it is.
            if(PreviewLabs.PlayerPrefs.GetString(PREFS_KEY_MISSION_LIST) == null)
            {
                ResetMissionList();
            }

            return String2IntList(PreviewLabs.PlayerPrefs.GetString(PREFS_KEY_MISSION_LIST));
        }

        public static void PutOperationJuiceList(List<string> juiceList)
        {
            PreviewLabs.PlayerPrefs.SetString(PREFS_KEY_OPERATION_JUICE_LIST, List2String(juiceList));
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static List<string> GetOperationJuiceList()
        {
            return String2StringList(PreviewLabs.PlayerPrefs.GetString(PREFS_KEY_OPERATION_JUICE_LIST));
        }

        public static bool IsFirstDispVoiceRecordDetail()
        {
            // Each of these reads defaults to true and writes false before returning, so only the
            // first call after ResetFirstDisp, or on fresh data, returns true.
            bool bActual = PreviewLabs.PlayerPrefs.GetBool(PREFS_KEY_IS_FIRST_DISP_VOICE_RECORD_DETAIL, true);
            PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_IS_FIRST_DISP_VOICE_RECORD_DETAIL, false);
            PreviewLabs.PlayerPrefs.Flush();

            return bActual;
        }

        public static bool IsFirstDispVoiceRecord()
        {
            bool bActual = PreviewLabs.PlayerPrefs.GetBool(PREFS_KEY_IS_FIRST_DISP_VOICE_RECORD, true);
            PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_IS_FIRST_DISP_VOICE_RECORD, false);
            PreviewLabs.PlayerPrefs.Flush();

            return bActual;
        }

        public static bool IsFirstDispMap()
        {
            bool bActual = PreviewLabs.PlayerPrefs.GetBool(PREFS_KEY_IS_FIRST_DISP_MAP, true);
            PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_IS_FIRST_DISP_MAP, false);
            PreviewLabs.PlayerPrefs.Flush();

            return bActual;   
        }

        /// <summary>
        /// Sets all three first-display flags back to true, so each screen reports a first display
        /// once more.
        /// </summary>
        public static void ResetFirstDisp()
        {
            PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_IS_FIRST_DISP_MAP, true);
            PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_IS_FIRST_DISP_VOICE_RECORD, true);
            PreviewLabs.PlayerPrefs.SetBool(PREFS_KEY_IS_FIRST_DISP_VOICE_RECORD_DETAIL, true);
            PreviewLabs.PlayerPrefs.Flush();
        }
		
		public static void PutOperationLastCustomer(int customer)
        {
            PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_OPERATION_LAST_CUSTOMER, customer);
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static int GetOperationLastCustomer()
        {
            // Returns -1 when no customer has been stored.
            return PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_OPERATION_LAST_CUSTOMER, -1);
        }
		        /// <summary>
		        /// Stores the value as given, with no comparison against the stored maximum.
		        /// </summary>
		        public static void PutRecycleMaxPoint(int point)
        {
            PreviewLabs.PlayerPrefs.SetInt(PREFS_KEY_RECYCLE_MAX_POINT, point);
            PreviewLabs.PlayerPrefs.Flush();
        }

        public static int GetRecycleMaxPoint()
        {
            return PreviewLabs.PlayerPrefs.GetInt(PREFS_KEY_RECYCLE_MAX_POINT, 0);
        }   
		
    }
}
