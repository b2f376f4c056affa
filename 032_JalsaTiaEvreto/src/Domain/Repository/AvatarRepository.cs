namespace Domain.Repository
{
  using CAFU.Core.Utility;
  using CAFU.Generics.Domain.Repository;
  using static CAFU.Generics.Data.DataStore.GenericEntityContainerDataStore;
  using UnityEngine;
  using CAFU.Generics.Domain.Repository.Extensions;
  using System.Linq;
  using JalsaTia.Evreto.Application.Enumerate;
  using ExtraLinq;
  using CAFU.Core.Domain.Repository;
  using JalsaTia.Evreto.Data.Entity;

  /// <summary>
  /// Resolves avatar prefabs, sprites and image sets from a single AvatarEntity loaded through a
  /// generic repository, and picks random avatar attributes by shuffling enum values. Lookup
  /// methods scan key/value lists, first by gender and then by face, glass or avatar type. The
  /// random methods combine those lookups with randomly chosen keys. Instances should come from the
  /// nested Factory, because that is where the backing repository is assigned.
  /// </summary>
  public class AvatarRepository : IAvatarRepository
  {
    private IGenericRepository<AvatarEntity> AvatarGenericRepository { get; set; }

    public class Factory : DefaultRepositoryFactory<AvatarRepository>
    {
      /// <summary>
      /// Without this assignment AvatarGenericRepository stays null, and every lookup method would
      /// fail.
      /// </summary>
      protected override void Initialize(AvatarRepository instance)
      {
        base.Initialize(instance);

        instance.AvatarGenericRepository = new GenericRepository<AvatarEntity, DefaultResolver>.Factory().Create();
      }
    }

    public GameObject GetPrefab(GenderType gender)
    {
      // First throws InvalidOperationException if no entry matches the gender; the same holds for
      // each keyed lookup below.
      return this.AvatarGenericRepository.GetEntity().PrefabList.List.First((x) => x.Key == gender).Value;
    }

    public Sprite GetFaceSprite(GenderType gender, FaceType face)
    {
      return this.AvatarGenericRepository.GetEntity().FaceList.List.First((x) => x.Key == gender).Value.List.First((x) => x.Key == face).Value;
    }

    public Sprite GetGlassSprite(GenderType gender, GlassType glass)
    {
      return this.AvatarGenericRepository.GetEntity().GlassList.List.First((x) => x.Key == gender).Value.List.First((x) => x.Key == glass).Value;
    }

    public IAvatarImage GetAvatarImage(GenderType gender, AvatarType type)
    {
      return this.AvatarGenericRepository.GetEntity().AvatarList.List.First((x) => x.Key == gender).Value.List.First((x) => x.Key == type).Value;
    }

    public Sprite GetFaceRandomly()
    {
      // Gender and face are chosen independently, so any gender can pair with any face type,
      // provided the entity contains that combination.
      return this.GetFaceSprite(this.GetGenderTypeRandomly(),this.GetFaceTypeRandomly());
    }

    public Sprite GetGlassRandomly(GenderType gender)
    {
      // Selects the gender's entry, then a random glass sprite from that gender's list, using
      // ExtraLinq's Random.
      return this.AvatarGenericRepository.GetEntity().GlassList.List.First((x) => x.Key == gender).Value.List.Random().Value;
    }

    public IAvatarImage GetAvatarImageRandomly()
    {
      // Gender and avatar type are chosen independently before the two-level lookup in
      // GetAvatarImage.
      return this.GetAvatarImage(this.GetGenderTypeRandomly(), this.GetAvatarTypeRandomly());
    }

    public GenderType GetGenderTypeRandomly()
    {
      // Shuffles every defined GenderType and takes the first one. FirstOrDefault returns the
      // default enum value only if the enum has no members. The three methods below use the same
      // pattern.
      return System.Enum.GetValues(typeof(GenderType))
                        .Cast<GenderType>()
                        .ToList()
                        .Shuffle()
                        .FirstOrDefault();
    }

    public FaceType GetFaceTypeRandomly()
    {
      return System.Enum.GetValues(typeof(FaceType))
                        .Cast<FaceType>()
                        .ToList()
                        .Shuffle()
                        .FirstOrDefault();
    }

    public GlassType GetGlassTypeRandomly()
    {
      return System.Enum.GetValues(typeof(GlassType))
                        .Cast<GlassType>()
                        .ToList()
                        .Shuffle()
                        .FirstOrDefault();
    }

    public AvatarType GetAvatarTypeRandomly()
    {
      return System.Enum.GetValues(typeof(AvatarType))
                        .Cast<AvatarType>()
                        .ToList()
                        .Shuffle()
                        .FirstOrDefault();
    }
  }
}
