/*
 * Combines a role, a gender, a face type and three lazy image entity suppliers into a person
 * model. Each image is exposed as a lambda, so the head, face and body entities are only resolved
 * when the model asks for them. The face lambda uses the face type to choose among the face
 * entity's good, normal and bad images.
 */
using System;
using UnityEngine;
using CAFU.Core.Domain.Translator;
using CAFU.Generics.Data.Entity;
using JalsaTia.SolraRio.Data.Entity;
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Translator
{
    /// <summary>
    /// 人物のトランスレーターです。
    /// </summary>
    public class PersonTranslator : IModelTranslator<PersonType, GenderType, FaceType, System.Func<PersonHeadImageEntity>, System.Func<PersonFaceImageEntity>, System.Func<PersonBodyImageEntity>, IPersonModel>
    {
        public IPersonModel Translate(
            PersonType entity1,
            GenderType entity2,
            FaceType entity3,
            System.Func<PersonHeadImageEntity> entity4,
            System.Func<PersonFaceImageEntity> entity5,
            System.Func<PersonBodyImageEntity> entity6
        )
        {
            // The arguments are passed on in order, and each supplier is wrapped so that it yields
            // only the image field the model needs.
            return new PersonModel(
                entity1,
                entity2,
                entity3,
                () => entity4().HeadImage,
                () =>
                {
                    // The choice is made inside the lambda, so an undeclared FaceType is not
                    // rejected at Translate time. It throws ArgumentOutOfRangeException only when
                    // the face image is requested. For example, FaceType.Bad returns BadFaceImage.
                    switch (entity3)
                    {
                        case FaceType.Good:
                            {
                                return entity5().GoodFaceImage;
                            }
                        case FaceType.Normal:
                            {
                                return entity5().NormalFaceImage;
                            }
                        case FaceType.Bad:
                            {
                                return entity5().BadFaceImage;
                            }
                        default:
                            throw new ArgumentOutOfRangeException("entity3", entity3, null);
                    }
                },
                () => entity6().BodyImage
            );
        }
    }
}
