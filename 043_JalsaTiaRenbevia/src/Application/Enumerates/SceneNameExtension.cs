using System;

namespace JalsaTia.Renbevia.Application.Enumerates
{
	public static class SceneNameExtension
	{
		private const String SCENE_NAME_PREFIX = "Renbevia";
		
		/// <summary>
		/// Builds the scene name by prefixing the enum name, so SceneName.TransportGas gives
		/// "Renbevia_TransportGas".
		/// </summary>
		public static String GetFullQualifiedSceneName(this SceneName sceneName)
		{
			return $"{SCENE_NAME_PREFIX}_{sceneName.ToString()}";
		}
	}
}
