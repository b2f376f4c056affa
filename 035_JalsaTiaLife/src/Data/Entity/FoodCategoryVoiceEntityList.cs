/*
 * Links food categories to voice clips: the list holds pairs keyed by food category name, and each
 * pair's value is an entity carrying one inspector-set audio clip read back through Voice.
 */
using UnityEngine;
using CAFU.Generics.Data.Entity;


namespace JalsaTia.Life.Data.Entity
{
    public class FoodCategoryVoiceEntityList : ScriptableObjectGenericPairEntityList<FoodCategoryVoicePairEntity>
    {
    }

    [System.Serializable]
    public class FoodCategoryVoicePairEntity : GenericPairEntity<Application.Enumerate.FoodCategoryName, FoodCategoryVoiceEntity>
    {
    }

    [System.Serializable]
    public class FoodCategoryVoiceEntity : GenericEntity
    {
        [SerializeField] AudioClip voice;

        public AudioClip Voice
        {
            get
            {
                return voice;
            }
        }
    }
}
