/*
 * Holds two independent webhook URL strings, channelURLBuild and channelURLDeployGate, on a
 * ScriptableObject singleton from SettingAbstract. Both start empty, and each setter calls Apply
 * only when the string value changes.
 */
using UnityEngine;

namespace ZennoVik.Settings
{
    /// <summary>
    /// Slackの設定.
    /// </summary>
    public class SlackSetting : SettingAbstract<SlackSetting>
    {
        // Slack incoming-webhook URL
        [SerializeField]
        private string _channelURLBuild = string.Empty;

        // Slack incoming-webhook URL
        [SerializeField]
        private string _channelURLDeployGate = string.Empty;

        // [Slack incoming-webhook URL], プロパティ.
        public string channelURLBuild {
            get { return _channelURLBuild; }
            set {
                if (_channelURLBuild != value) {
                    _channelURLBuild = value;
                    Apply();
                }
            }
        }

        // [Slack incoming-webhook URL], プロパティ.
        public string channelURLDeployGate {
            get { return _channelURLDeployGate; }
            set {
                // The two URLs are independent; setting one never touches the other.
                if (_channelURLDeployGate != value) {
                    _channelURLDeployGate = value;
                    Apply();
                }
            }
        }
    }
}
