/*
 * List of voice entries, each tagging an inspector-set audio clip with a rack-select voice type.
 * Unlike the pair lists, these entries are not keyed, so the type is carried as a field on each
 * entry.
 */
using UnityEngine;
using CAFU.Generics.Data.Entity;


namespace JalsaTia.Life.Data.Entity
{
    public class RackVoiceEntityList : ScriptableObjectGenericEntityList<RackVoiceEntity>
    {

    }

    [System.Serializable]
    public class RackVoiceEntity : GenericEntity
    {
        [SerializeField] Application.Enumerate.RackSelectVoiceType type;

        [SerializeField] AudioClip audioClip;

        public Application.Enumerate.RackSelectVoiceType Type
        {
            get
            {
                return type;
            }
        }

        public AudioClip AudioClip
        {
            get
            {
                return audioClip;
            }
        }
    }
}
