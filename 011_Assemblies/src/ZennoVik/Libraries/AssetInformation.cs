/*
 * Plain data holders: a named asset base with the ".info" extension, and texture and audio
 * subclasses carrying their metrics.
 */
namespace ZennoVik.Libraries
{
	using UnityEngine;

	public class AssetInformation
	{
		public const string EXTENSION = ".info";

		public string name = string.Empty;
	}

	public class TextureInformation : AssetInformation
	{
		public int width;
		public int height;

		/// <summary>
		/// RGBA32 is used unless another format is set.
		/// </summary>
		public TextureFormat textureFormat = TextureFormat.RGBA32;
	}

	public class AudioInformation : AssetInformation
	{
		public float length;
		public int sampleLength;
		public int channelCount;
		public int frequency;
		public bool isStreaming;
	}
}
