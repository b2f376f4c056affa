/*
 * Stores three Flurry API keys, for iPhone, iPad and Android, as serialized strings that start
 * empty. Each setter compares the new key with the stored one and, only on a difference, stores it
 * and calls the inherited Apply.
 */
using UnityEngine;

namespace ZennoVik.Settings
{
    public class FlurrySetting : SettingAbstract <FlurrySetting>
    {
        //
        // 各種キー
        //
	    [SerializeField]
        string _apiKey_iPhone = string.Empty;
        public string apiKey_iPhone
        {
            get { return _apiKey_iPhone; }
            set 
            { 
                if (this._apiKey_iPhone != value)
                {
                    this._apiKey_iPhone = value;
                    Apply ();
                }
            }
        }
        
	    /// <summary>
	    /// The iPad key is its own field; nothing here falls back to the iPhone key when it is
	    /// empty.
	    /// </summary>
	    [SerializeField]
        string _apiKey_iPad = string.Empty;
        public string apiKey_iPad
        {
            get { return _apiKey_iPad; }
            set 
            { 
                if (this._apiKey_iPad != value)
                {
                    this._apiKey_iPad = value;
                    Apply ();
                }
            }
        }
        
	    [SerializeField]
        string _apiKey_Android = string.Empty;
        public string apiKey_Android
        {
            get { return _apiKey_Android; }
            set 
            { 
                if (this._apiKey_Android != value)
                {
                    this._apiKey_Android = value;
                    Apply ();
                }
            }
        }
    }
}
