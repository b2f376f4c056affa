/*
 * Stores and reads the Unix time at which an advertisement was last shown, kept under one
 * PreviewLabs PlayerPrefs key.
 */
using UnityEngine;
using Models.Pavilion02;
using PreviewLabs;
using Cafu.Core;
using ZennoVik;
using ZennoVik.Utilities;

namespace Models.Pavilion02 {
	/**
	 * ゲヌムデヌタ
	 */
	public class GameData : Base {
		//------------------------------------ 
		// Global                             
		//------------------------------------ 

		private GameData ()
		{
		}

		private static string PREFS_KEY_ADVERTISE_SHOWN_TIMESTAMP = "ADVERTISE_SHOWN_TIMESTAMP";

		public static int GetAdvertiseShownTimestamp() {
			// Returns 0 when nothing has been stored yet.
			return PreviewLabs.PlayerPrefs.GetInt (PREFS_KEY_ADVERTISE_SHOWN_TIMESTAMP, 0);
		}

		public static void SetAdvertiseShownTimestamp(){
			PreviewLabs.PlayerPrefs.SetInt (PREFS_KEY_ADVERTISE_SHOWN_TIMESTAMP, (int)System.DateTime.Now.UnixTimestamp ());
			// Flush is called after each write so the new time is persisted straight away.
			PreviewLabs.PlayerPrefs.Flush ();
		}
	}
}
