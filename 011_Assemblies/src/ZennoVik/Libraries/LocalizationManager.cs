/*
 * Serves localized string, int, float and bool values by key for the current language. A lazily
 * created singleton first reads, for each type, a key list from LocalizationSetting that maps each
 * key to its position. It then reads a text resource whose lines supply the values in that same
 * order. The getters look up a key's position and index the list of the matching type. Reload
 * rebuilds all maps and lists from scratch and reads I18N.currentLanguage again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using ZennoVik.Settings;

namespace ZennoVik.Libraries
{
	public class LocalizationManager
	{
		/// <summary>
		/// One key-to-position map per value type. The position indexes the list of the same type
		/// below, so keys and values must be loaded in the same order.
		/// </summary>
		private Dictionary<Type, Dictionary<string, int>> localizeKeyListMap;
		private List<string> localizeStringList;
		private List<int> localizeIntList;
		private List<float> localizeFloatList;
		private List<bool> localizeBoolList;

		private static LocalizationManager _instance;
		/// <summary>
		/// First access builds the instance and loads all keys and values through Initialize.
		/// </summary>
		public static LocalizationManager instance
		{
			get
			{
				if (null == _instance)
				{
					_instance = new LocalizationManager ();
					_instance.Initialize ();
				}
				return _instance;
			}
		}

		public LocalizationManager ()
		{
			this.localizeKeyListMap = new Dictionary<Type, Dictionary<string, int>> {
				{ typeof(string), new Dictionary<string,int>() },
				{ typeof(int), new Dictionary<string,int>() },
				{ typeof(float), new Dictionary<string,int>() },
				{ typeof(bool), new Dictionary<string,int>() }
			};

			this.localizeStringList = new List<string>();
			this.localizeIntList = new List<int> ();
			this.localizeFloatList = new List<float>();
			this.localizeBoolList = new List<bool>();
		}

		private void Initialize()
		{
			this.Reload ();
		}

		public void Reload()
		{
			// Reset must come first because the value loaders only append. Without it, a second
			// Reload would add new values after the old ones while the keys still point at the
			// first positions.
			this.Reset ();
			this.LoadAllLocalizeKeyList ();
			this.LoadAllLocalizeValueList ();
		}

		public void Reset()
		{
			this.localizeKeyListMap = new Dictionary<Type, Dictionary<string, int>> {
				{ typeof(string), new Dictionary<string,int>() },
				{ typeof(int), new Dictionary<string,int>() },
				{ typeof(float), new Dictionary<string,int>() },
				{ typeof(bool), new Dictionary<string,int>() }
			};

			this.localizeStringList = new List<string>();
			this.localizeIntList = new List<int> ();
			this.localizeFloatList = new List<float>();
			this.localizeBoolList = new List<bool>();
		}

		public bool CheckKey<T>(string key, bool hasDefaultValue = false)
		{
			if (!this.localizeKeyListMap[typeof(T)].ContainsKey (key))
			{
				return false;
			}

			return true;
		}

		public bool HasKey<T>(string key)
		{
			return this.localizeKeyListMap[typeof(T)].ContainsKey(key);
		}

		/// <summary>
		/// Throws KeyNotFoundException when the key is absent, so the getters check CheckKey first.
		/// </summary>
		public int GetIndex<T>(string key)
		{
			return this.localizeKeyListMap[typeof(T)][key];
		}

		/// <summary>
		/// A missing key returns defaultValue. A key whose position lies past the end of the value
		/// list throws ArgumentOutOfRangeException from the list indexer; this happens, for
		/// example, when that language's file is absent.
		/// </summary>
		public string GetString(string key, string defaultValue = "")
		{
			if (!this.CheckKey<string>(key, string.Empty != defaultValue))
			{
				return defaultValue;
			}

			return this.localizeStringList [this.GetIndex<string>(key)];
		}

		public int GetInt(string key, int defaultValue = 0)
		{
			if (!this.CheckKey<int>(key, 0 != defaultValue))
			{
				return defaultValue;
			}
			
			return this.localizeIntList [this.GetIndex<int>(key)];
		}

		public float GetFloat(string key, float defaultValue = 0.0f)
		{
			if (!this.CheckKey<float>(key, 0.0f != defaultValue))
			{
				return defaultValue;
			}
			
			return this.localizeFloatList [this.GetIndex<float>(key)];
		}

		public bool GetBool(string key, bool defaultValue = false)
		{
			if (!this.CheckKey<bool>(key, defaultValue))
			{
				return defaultValue;
			}
			
			return this.localizeBoolList [this.GetIndex<bool>(key)];
		}

		private void LoadAllLocalizeKeyList()
		{
			this.LoadLocalizeKeyList<string> (LocalizationSetting.instance.localizeStringKeyList);
			this.LoadLocalizeKeyList<int> (LocalizationSetting.instance.localizeIntKeyList);
			this.LoadLocalizeKeyList<float> (LocalizationSetting.instance.localizeFloatKeyList);
			this.LoadLocalizeKeyList<bool> (LocalizationSetting.instance.localizeBoolKeyList);
		}

		/// <summary>
		/// Keys get positions 0, 1, 2… in array order. A duplicate key keeps the later position:
		/// for example, [a, b, a] maps a to 2 and b to 1.
		/// </summary>
		private void LoadLocalizeKeyList<T>(string[] localizeKeyList)
		{
			int counter = 0;
			counter = 0;
			foreach (string localizeKey in localizeKeyList)
			{
				this.localizeKeyListMap [typeof(T)] [localizeKey] = counter++;
			}
		}

		private void LoadAllLocalizeValueList()
		{
			this.LoadLocalizeValueList<string>();
			this.LoadLocalizeValueList<int>();
			this.LoadLocalizeValueList<float>();
			this.LoadLocalizeValueList<bool>();
		}

		private void LoadLocalizeValueList<T>()
		{
			string valueTypeName = string.Empty;
			
			// Maps the CLR type name to the file suffix, so for int the resource path is
			// Localizations/<language>.int.
			switch (typeof(T).ToString())
			{
			case "System.String":
				valueTypeName = "string";
				break;
			case "System.Int32":
				valueTypeName = "int";
				break;
			case "System.Single":
				valueTypeName = "float";
				break;
			case "System.Boolean":
				valueTypeName = "bool";
				break;
			}
			
			TextAsset bytesText = Resources.Load<TextAsset>(string.Format("Localizations/{0}.{1}", I18N.currentLanguage.ToString(), valueTypeName));
			
			// A missing or empty file leaves that type's list empty, and every key of that type
			// then fails when its value is read.
			if (null == bytesText || string.IsNullOrEmpty(bytesText.text))
			{
				return;
			}
			
			string text = bytesText.text.Replace("\r", string.Empty);
			// Each line appends exactly one value, including a trailing empty line or a line that
			// doesn't match the KEY pattern, so the n-th line supplies the value for position n.
			// The ten-digit number after KEY is not used.
			string[] lines = text.Split(new string[] {"\n"}, StringSplitOptions.None);
			foreach (string line in lines)
			{
				Match match = Regex.Match(line, "^KEY([0-9]{10}) = (.*)$");
				string value = match.Groups[2].Value;
				
				switch (typeof(T).ToString())
				{
				case "System.String":
					// Turns a literal backslash followed by n into a real line break, so
					// Line1\nLine2 written in the file becomes two lines.
					this.localizeStringList.Add(Regex.Replace(value, @"\\n", "\n"));
					break;
				case "System.Int32":
					int intValue = 0;
					// Parse failures leave 0 rather than throwing; float and bool below behave the
					// same, and float parsing uses the invariant culture.
					int.TryParse(value, out intValue);
					this.localizeIntList.Add(intValue);
					break;
				case "System.Single":
					float floatValue = 0.0f;
					float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue);
					this.localizeFloatList.Add(floatValue);
					break;
				case "System.Boolean":
					bool boolValue = false;
					bool.TryParse(value, out boolValue);
					this.localizeBoolList.Add(boolValue);
					break;
				}
			}
		}
	}
}
