/*
 * Loads and saves the best score as a JSON file under Application.persistentDataPath, using
 * JsonUtility. When no file exists, Load returns a new entity whose score is 0 instead of reading
 * anything.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Evreto.Data.Entity;
using JalsaTia.Evreto.Domain;
using System.IO;
using UnityEngine;

namespace Data.DataStore
{
	public class HighestScoreDataStore
        : IHighestScoreDataStore
	{
		public class Factory : DefaultDataStoreFactory<HighestScoreDataStore>{ }

		public IHighestScoreEntity Load()
		{
			if (!File.Exists(CreatePath()))
			{
				return new HighestScoreEntity();
			}

			return JsonUtility.FromJson<HighestScoreEntity>(File.ReadAllText(CreatePath()));
		}

		/// <summary>
		/// The path is rebuilt on every call from persistentDataPath plus the relative path in
		/// Constants, so Load and Save name the same file.
		/// </summary>
		private static string CreatePath () { return Path.Combine(Application.persistentDataPath, Constants.PATH_HIGHEST_SCORE); }

        public void Save(IHighestScoreEntity entity)
		{
			// WriteAllText does not create folders, so the EVRETO subfolder must exist before
			// writing.
			if (!Directory.Exists(Path.GetDirectoryName(CreatePath())))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(path: CreatePath()));
			}

			File.WriteAllText(path: CreatePath(), contents: JsonUtility.ToJson(entity));
		}
	}
}
