/*
 * Exposes connection credentials and job names as getter-only string properties, so callers can
 * read these values but cannot assign them through these members.
 */
using UnityEngine;

namespace UnityModule.Settings
{
	public partial class JenkinsSetting : Setting<JenkinsSetting>
	{
		/// <summary>
		/// Takes no arguments and adds no setup of its own.
		/// </summary>
		public JenkinsSetting()
		{

		}

		public string SlackUserName{ get { return slackUserName; } }
		public string UserId{ get { return userId; } }
		public string Password{ get { return password; } }
		public string BaseURL{ get { return baseURL; } }
		public string JobNameForPlayer{ get { return jobNameForPlayer; } }
		public string JobNameForAssetBunde{ get { return jobNameForAssetBunde; } }

	}
}
