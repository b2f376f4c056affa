/*
 * Asset listing packs as PackType-to-PackEntity pairs. Each PackEntity carries a type, a display
 * name, a picture, a name picture and an audio clip. The PackType is stored twice, as the pair key
 * and in the entity's Type field, and these are separate serialized values.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Data.Entity
{
  public class PackListEntity : ScriptableObjectGenericPairEntityList<PackPairEntity>
  {
  }

  [Serializable] public class PackPairEntity : GenericPairEntity<PackType, PackEntity>
  {
  }

  [Serializable] public class PackEntity : GenericEntity
  {
    [SerializeField] private PackType type;
    [SerializeField] private string   name;
    [SerializeField] private Sprite   image;
    [SerializeField] private Sprite   nameImage;
    [SerializeField] private AudioClip audio;


    /// <summary>
    /// The setters let code change values at runtime, in addition to the values set through
    /// serialization.
    /// </summary>
    public PackType Type
    {
      get { return type; }
      set { type = value; }
    }
    public string Name
    {
      get { return name; }
      set { name = value; }
    }
    public Sprite Image
    {
      get { return image; }
      set { image = value; }
    }
    public Sprite NameImage
    {
      get { return nameImage; }
      set { nameImage = value; }
    }
    public AudioClip Audio
    {
      get { return audio; }
      set { audio = value; }
    }
  }
}
