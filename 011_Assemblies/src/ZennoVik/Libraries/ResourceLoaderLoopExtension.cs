using ZennoVik.Settings;

namespace ZennoVik.Libraries
{
	/// <summary>
	/// The looping forms of PlaySE and PlayVoice that Pavilion01's screens call by name. A volume of
	/// 0 or less takes the setting's; a negative sameFileBehaviour leaves a clip already playing on
	/// that source alone instead of starting over.
	/// </summary>
	public static class ResourceLoaderLoopExtension
	{
		public static void PlaySE(this ResourceLoader loader, string audioItemName, bool loop, float volume, float sameFileBehaviour)
		{
			Play(loader, audioItemName, "SE", loop, volume > 0f ? volume : SettingAbstract<VolumeSetting>.instance.volumeSE, sameFileBehaviour);
		}

		public static void PlayVoice(this ResourceLoader loader, string audioItemName, bool loop, float volume, float sameFileBehaviour)
		{
			Play(loader, audioItemName, "Voice", loop, volume > 0f ? volume : SettingAbstract<VolumeSetting>.instance.volumeVoice, sameFileBehaviour);
		}

		/// <summary>
		/// A negative loopCount repeats the voice until it is stopped.
		/// </summary>
		public static void PlayVoice(this ResourceLoader loader, string audioItemName, bool removeAudioItemOnFinish, int loopCount)
		{
			loader.Play(audioItemName, "Voice", removeAudioItemOnFinish, loopCount < 0, 0f, SettingAbstract<VolumeSetting>.instance.volumeVoice);
		}

		private static void Play(ResourceLoader loader, string audioItemName, string source, bool loop, float volume, float sameFileBehaviour)
		{
			if (sameFileBehaviour < 0f && loader.IsPlaying(source)) {
				return;
			}
			loader.Play(audioItemName, source, true, loop, 0f, volume);
		}
	}
}
