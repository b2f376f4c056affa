/*
 * Keeps the highest score as JSON in a file found by joining Unity's persistent data path with
 * Constants.PATH_HIGHEST_SCORE; the path is rebuilt on each call. Load falls back to a new entity,
 * whose score is 0, when no file exists yet. Save creates the parent folder first, since
 * File.WriteAllText fails if the folder is missing.
 */
using System.IO;
using CAFU.Core.Data.DataStore;
using JalsaTia.Renbevia.Data.Entity;
using JalsaTia.Renbevia.Domain;
using UnityEngine;

namespace JalsaTia.Renbevia.Data.DataStore
{
    public class HighestScoreDataStore : IHighestScoreDataStore
    {
        public class Factory : DefaultDataStoreFactory<HighestScoreDataStore>
        {
        }

        public IHighestScoreEntity Load()
        {
            Debug.Log(CreatPath());
            if (File.Exists(CreatPath()))
            {
                // JsonUtility fills the concrete HighestScoreEntity through its SerializeField
                // score field.
                return JsonUtility.FromJson<HighestScoreEntity>(File.ReadAllText(CreatPath()));
            }
            return new HighestScoreEntity();
        }

        public void Save(IHighestScoreEntity entity)
        {
            if (!Directory.Exists(Path.GetDirectoryName(CreatPath())))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(CreatPath()));
            }
            File.WriteAllText(CreatPath(),JsonUtility.ToJson(entity));
        }

        private static string CreatPath()
        {
            return Path.Combine(UnityEngine.Application.persistentDataPath, Constants.PATH_HIGHEST_SCORE);
        }
    }
}
