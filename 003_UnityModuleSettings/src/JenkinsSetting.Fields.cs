/*
 * Inspector-set fields of JenkinsSetting.
 */
namespace UnityModule.Settings
{
    using UnityEngine;

    public partial class JenkinsSetting
    {
        /// <summary>
        /// Unity matches saved values by field name, so renaming any of these fields drops what was
        /// stored.
        /// </summary>
        [SerializeField]
        string slackUserName;

        [SerializeField]
        string userId;

        [SerializeField]
        string password;

        [SerializeField]
        string baseURL;

        [SerializeField]
        string jobNameForPlayer;

        [SerializeField]
        string jobNameForAssetBunde;
    }
}
