/*
 * Stores Google Analytics configuration: per-platform property ids, timing and sampling numbers, a
 * log level from GoogleAnalyticsV3.DebugMode, and several on/off flags. Unlike the other setting
 * classes, none of these setters calls Apply; each only writes the field when the new value
 * differs. The three numbers default to 5, 100 and 1800, the log level to WARNING, and only dryRun
 * defaults to true.
 */
using UnityEngine;

namespace ZennoVik.Settings
{
    public class GoogleAnalyticsSetting : SettingAbstract <GoogleAnalyticsSetting>
    {
        [SerializeField]
        string _propertyId_iOS = string.Empty;
        public string propertyId_iOS
        {
            get { return _propertyId_iOS; }
            set 
            { 
                if (this._propertyId_iOS != value)
                {
                    this._propertyId_iOS = value;
                }
            }
        }
	 
        [SerializeField]
        string _propertyId_Android = string.Empty;
        public string propertyId_Android
        {
            get { return _propertyId_Android; }
            set 
            { 
                if (this._propertyId_Android != value)
                {
                    this._propertyId_Android = value;
                }
            }
        }
        
        /// <summary>
        /// Range limits only the inspector slider to 0-3600; the property setter does not clamp, so
        /// code can store 5000 or -1.
        /// </summary>
        [SerializeField, Range(0, 3600)]
        int _dispatchPeriod = 5;
        public int dispatchPeriod
        {
            get { return _dispatchPeriod; }
            set 
            { 
                if (this._dispatchPeriod != value)
                {
                    this._dispatchPeriod = value;
                }
            }
        }
        
        /// <summary>
        /// Inspector range 0-100 with a default of 100; as above, values set through the property
        /// are not clamped.
        /// </summary>
        [SerializeField, Range(0, 100)]
        int _sampleFrequency = 100;
        public int sampleFrequency
        {
            get { return _sampleFrequency; }
            set 
            { 
                if (this._sampleFrequency != value)
                {
                    this._sampleFrequency = value;
                }
            }
        }
        
        /// <summary>
        /// Has no Range attribute, so neither the inspector nor the setter bounds it; 1800 is only
        /// the initial value.
        /// </summary>
        [SerializeField]
        int _sessionTimeout = 1800;
        public int sessionTimeout
        {
            get { return _sessionTimeout; }
            set 
            { 
                if (this._sessionTimeout != value)
                {
                    this._sessionTimeout = value;
                }
            }
        }
        
        /// <summary>
        /// Starts at WARNING; any DebugMode value can be stored, and an equal value is ignored.
        /// </summary>
        [SerializeField]
        GoogleAnalyticsV3.DebugMode _logLevel = GoogleAnalyticsV3.DebugMode.WARNING;
        public GoogleAnalyticsV3.DebugMode logLevel
        {
            get { return _logLevel; }
            set 
            { 
                if (this._logLevel != value)
                {
                    this._logLevel = value;
                }
            }
        }
        
        /// <summary>
        /// This flag and the two below it default to false in a fresh asset.
        /// </summary>
        [SerializeField]
        bool _anonymizeIP;
        public bool anonymizeIP
        {
            get { return _anonymizeIP; }
            set 
            { 
                if (this._anonymizeIP != value)
                {
                    this._anonymizeIP = value;
                }
            }
        }

        [SerializeField]
        bool _reportUncaughtException;
        public bool reportUncaughtException
        {
            get { return _reportUncaughtException; }
            set 
            { 
                if (this._reportUncaughtException != value)
                {
                    this._reportUncaughtException = value;
                }
            }
        }

        [SerializeField]
        bool _sendLaunchEvent;
        public bool sendLaunchEvent
        {
            get { return _sendLaunchEvent; }
            set 
            { 
                if (this._sendLaunchEvent != value)
                {
                    this._sendLaunchEvent = value;
                }
            }
        }

        /// <summary>
        /// The only flag here that starts true.
        /// </summary>
        [SerializeField]
        bool _dryRun = true;
        public bool dryRun
        {
            get { return _dryRun; }
            set 
            { 
                if (this._dryRun != value)
                {
                    this._dryRun = value;
                }
            }
        }
        
    }
}
