/*
 * Asset listing trophies, each with an image, the play count required to earn it and a praise
 * voice clip. Entries are plain entities rather than key–value pairs, so they are kept in list
 * order.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Brinenex.Domain;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  public class TrophyListEntity : ScriptableObjectGenericEntityList<TrophyEntity>
  {
  }

  [Serializable] public class TrophyEntity : GenericEntity
  {
    [SerializeField] private Sprite image;
    /// <summary>
    /// A plain int with no range check; the inspector value is used as it is.
    /// </summary>
    [SerializeField] private int    requiredPlayCount;
    [SerializeField] private AudioClip praiseVoice;


    public Sprite Image
    {
      get { return image; }
      set { image = value; }
    }
    public int RequiredPlayCount
    {
      get { return requiredPlayCount; }
      set { requiredPlayCount = value; }
    }
    public AudioClip PraiseVoice
    {
      get { return praiseVoice; }
      set { praiseVoice = value; }
    }
  }
}
