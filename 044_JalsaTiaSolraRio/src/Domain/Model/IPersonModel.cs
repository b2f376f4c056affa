/*
 * Read-only person description: role, gender and face type, plus the head, face and body sprites
 * that the Person view copies into its images.
 */
using CAFU.Core.Domain.Model;
using UnityEngine;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Model
{
    public interface IPersonModel :IModel
    {
        PersonType PersonType { get; }
        GenderType GenderType { get; }
        FaceType FaceType{get;}
        Sprite HeadImage{get;}
        Sprite FaceImage{get;}
        Sprite BodyImage{get;}
    }
}
