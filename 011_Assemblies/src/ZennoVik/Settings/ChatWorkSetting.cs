/*
 * Stores a ChatWork API token and the id of the room used for builds as serialized fields. Each
 * setter writes the value and calls the inherited Apply only when the value changes.
 */
using UnityEngine;

namespace ZennoVik.Settings
{
    public class ChatWorkSetting : SettingAbstract <ChatWorkSetting>
    {
        //
        // 各種キー
        //
        [SerializeField]
        string _apiToken = string.Empty;
        public string apiToken
        {
            get { return _apiToken; }
            set 
            { 
                if (this._apiToken != value)
                {
                    this._apiToken = value;
                    Apply ();
                }
            }
        }
        //
        // ビルド処理のルームのidを取得
        //
		[SerializeField] int _roomIdForBuild;
		/// <summary>
		/// An unset field is 0; no range check is made, so zero or negative ids are stored as
		/// given.
		/// </summary>
		public int roomIdForBuild
        {
            get { return this._roomIdForBuild; }
            set 
            { 
                if (this._roomIdForBuild != value)
                {
                    this._roomIdForBuild = value;
                    Apply ();
                }
            }
        }
    }
}
