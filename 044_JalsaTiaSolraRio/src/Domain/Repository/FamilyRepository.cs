/*
 * Holds one randomly chosen gender and one head, face and body image entity for a parent and for a
 * child, and hands them out by role through the getters. Rewind fixes the parent's gender to
 * Female and draws the child's gender from every GenderType member. For each image kind it then
 * filters the entity list of the matching generic repository by role and by that role's gender,
 * and picks one entry at random. The nested Factory must build the instance first, since only it
 * creates the three image repositories. Its Initialize step is empty, so until Rewind is called
 * the getters return the enum default gender and null images.
 */
using System;
using UnityEngine;
using System.Linq;
using CAFU.Core.Utility;
using ExtraLinq;
using System.Collections.Generic;
using CAFU.Core.Domain.Repository;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Repository
{
    /// <summary>
    /// 家族のリポジトリです。
    /// </summary>
    public class FamilyRepository : ISingletonRepository
    {
        public FamilyRepository()
        {
        }

        /// <summary>
        /// Set only by Factory; Rewind dereferences all three, so an instance created with the
        /// plain constructor throws NullReferenceException on Rewind.
        /// </summary>
        IGenericRepository<PersonHeadImageEntityList> PersonHeadImageRepository { get; set; }
        IGenericRepository<PersonFaceImageEntityList> PersonFaceImageRepository { get; set; }
        IGenericRepository<PersonBodyImageEntityList> PersonBodyImageRepository { get; set; }

        /// <summary>
        /// Written by Rewind before any image is picked; these values decide which image entities
        /// are eligible.
        /// </summary>
        GenderType ParentGenderType { get; set; }
        GenderType ChildGenderType { get; set; }

        /// <summary>
        /// The image fields are replaced as a set on each Rewind, so the parent and child images
        /// always come from the same draw.
        /// </summary>
        PersonHeadImageEntity ParentHeadImage { get; set; }
        PersonHeadImageEntity ChildHeadImage { get; set; }

        PersonFaceImageEntity ParentFaceImage { get; set; }
        PersonFaceImageEntity ChildFaceImage { get; set; }

        PersonBodyImageEntity ParentBodyImage { get; set; }
        PersonBodyImageEntity ChildBodyImage { get; set; }


        /// <summary>
        /// ランダムに生成した性別を返します。
        /// </summary>
        /// <returns>性別</returns>
        /// <param name="personType">人物</param>
        public GenderType GetGenderType(PersonType personType)
        {
            // Only Parent and Child are handled; any other PersonType value, including an
            // undeclared cast integer, throws ArgumentOutOfRangeException, and the other getters
            // do the same.
            switch (personType)
            {
                case PersonType.Parent:
                    {
                        return ParentGenderType;
                    }
                case PersonType.Child:
                    {
                        return ChildGenderType;
                    }
                default:
                    throw new ArgumentOutOfRangeException("personType", personType, null);
            }
        }

        /// <summary>
        /// ランダムに生成した頭の画像を返します。
        /// </summary>
        /// <returns>頭の画像</returns>
        /// <param name="personType">人物</param>
        public PersonHeadImageEntity GetHeadImage(PersonType personType)
        {
            switch (personType)
            {
                case PersonType.Parent:
                    {
                        return ParentHeadImage;
                    }
                case PersonType.Child:
                    {
                        return ChildHeadImage;
                    }
                default:
                    throw new ArgumentOutOfRangeException("personType", personType, null);
            }
        }

        /// <summary>
        /// ランダムに生成した顔の画像を返します。
        /// </summary>
        /// <returns>顔の画像</returns>
        /// <param name="personType">人物</param>
        public PersonFaceImageEntity GetFaceImage(PersonType personType)
        {
            switch (personType)
            {
                case PersonType.Parent:
                    {
                        return ParentFaceImage;
                    }
                case PersonType.Child:
                    {
                        return ChildFaceImage;
                    }
                default:
                    throw new ArgumentOutOfRangeException("personType", personType, null);
            }
        }

        /// <summary>
        /// ランダムに生成した体の画像を返します。
        /// </summary>
        /// <returns>体の画像</returns>
        /// <param name="personType">人物</param>
        public PersonBodyImageEntity GetBodyImage(PersonType personType)
        {
            switch (personType)
            {
                case PersonType.Parent:
                    {
                        return ParentBodyImage;
                    }
                case PersonType.Child:
                    {
                        return ChildBodyImage;
                    }
                default:
                    throw new ArgumentOutOfRangeException("personType", personType, null);
            }
        }

        /// <summary>
        /// ランダムに生成します。
        /// </summary>
        public void Rewind()
        {
            // The parent's gender never varies; only the child's gender is drawn.
            ParentGenderType = GenderType.Female;
            // Enum.GetValues lists every declared GenderType member, and Random() picks one of
            // them, so each member is a possible child gender.
            ChildGenderType = Enum.GetValues(typeof(GenderType)).Cast<GenderType>().ToList().Random();
            // Each line re-reads the entity list through GetEntity and keeps only entries whose
            // role and gender both match. The data therefore needs at least one entity for every
            // role and gender pair that can be drawn, or there is nothing to pick.
            ParentHeadImage = PersonHeadImageRepository.GetEntity().List.Where(entity => entity.PersonType == PersonType.Parent && entity.GenderType == ParentGenderType).Random();
            ChildHeadImage = PersonHeadImageRepository.GetEntity().List.Where(entity => entity.PersonType == PersonType.Child && entity.GenderType == ChildGenderType).Random();
            ParentFaceImage = PersonFaceImageRepository.GetEntity().List.Where(entity => entity.PersonType == PersonType.Parent && entity.GenderType == ParentGenderType).Random();
            ChildFaceImage = PersonFaceImageRepository.GetEntity().List.Where(entity => entity.PersonType == PersonType.Child && entity.GenderType == ChildGenderType).Random();
            ParentBodyImage = PersonBodyImageRepository.GetEntity().List.Where(entity => entity.PersonType == PersonType.Parent && entity.GenderType == ParentGenderType).Random();
            ChildBodyImage = PersonBodyImageRepository.GetEntity().List.Where(entity => entity.PersonType == PersonType.Child && entity.GenderType == ChildGenderType).Random();
        }

        /// <summary>
        /// 初期化をします。
        /// </summary>
        void Initialize()
        {
        }


        /// <summary>
        /// FamilyRepositoryのファクトリです。
        /// </summary>
        public class Factory : DefaultRepositoryFactory<FamilyRepository>
        {
            /// <summary>
            /// The three repositories are assigned before instance.Initialize, and base.Initialize
            /// runs first of all. Rewind is not called here, so callers must call it before reading
            /// images.
            /// </summary>
            protected override void Initialize(FamilyRepository instance)
            {
                base.Initialize(instance);
                instance.PersonHeadImageRepository = new GenericRepository<PersonHeadImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.PersonFaceImageRepository = new GenericRepository<PersonFaceImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.PersonBodyImageRepository = new GenericRepository<PersonBodyImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.Initialize();
            }
        }
    }
}
