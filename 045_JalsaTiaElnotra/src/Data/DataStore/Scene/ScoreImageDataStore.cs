/*
 * Maps a number to its sprite by indexing a list held in a serialized ScoreImages asset. The
 * shared Instance is found in the scene on first access and is cached once it has been found.
 */
using CAFU.Core.Data.DataStore;
using JalsaTia.Elnotra.Data.Entity.ScriptableObject;
using UnityEngine;
using UniRx;

namespace JalsaTia.Elnotra.Data.DataStore.Scene
{
    public class ScoreImageDataStore : ObservableLifecycleMonoBehaviour, IScoreImageDataStore
    {
        static ScoreImageDataStore instance;

        [SerializeField]
        ScoreImages scoreImages = null;

        //================================================================================
        // Property
        //================================================================================
        public static ScoreImageDataStore Instance
        {
            get
            {
                if (instance == null)
                {
                    // Stays null while no ScoreImageDataStore is active in the scene, so every
                    // access searches again until one appears.
                    instance = GameObject.FindObjectOfType<ScoreImageDataStore>();
                }
                return instance;
            }
        }

        Entity.IScoreImageEntity ScoreImageEntity
        {
            get
            {
                return scoreImages.ScoreImageEntity;
            }
        }

        //================================================================================
        // Method
        //================================================================================
        public Sprite GetNumberImage(int number)
        {
            // The list is indexed directly, so number must lie between 0 and Count-1. With ten
            // sprites, 7 returns the eighth sprite and 10 throws an out-of-range exception.
            return ScoreImageEntity.ScoreImageList[number];
        }
    }
}
