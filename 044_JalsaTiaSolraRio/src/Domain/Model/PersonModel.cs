/*
 * Domain model for a person: the person type, gender and face type are fixed at construction. The
 * head, face and body sprites come from three delegates passed in.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;
using System;
using UnityEngine;

namespace JalsaTia.SolraRio.Domain.Model
{
    public class PersonModel : IPersonModel
    {
        public PersonType PersonType { get; }

        public GenderType GenderType { get; }

        public FaceType FaceType { get; }

        /// <summary>
        /// Each image property calls its delegate again on every read, so the results are not
        /// cached. A null delegate throws NullReferenceException only when its property is read.
        /// </summary>
        public Sprite HeadImage => this.getHeadImage();

        /// <summary>
        /// FaceType is stored but not used here; which face sprite is returned depends on the
        /// getFaceImage delegate.
        /// </summary>
        public Sprite FaceImage => this.getFaceImage();

        public Sprite BodyImage => this.getBodyImage();

        private readonly Func<Sprite> getHeadImage;

        private readonly Func<Sprite> getFaceImage;

        private readonly Func<Sprite> getBodyImage;

        public PersonModel(PersonType personType, GenderType genderType, FaceType faceType, Func<Sprite> getHeadImage, Func<Sprite> getFaceImage, Func<Sprite> getBodyImage)
        {
            this.PersonType = personType;
            this.GenderType = genderType;
            this.FaceType = faceType;
            this.getHeadImage = getHeadImage;
            this.getFaceImage = getFaceImage;
            this.getBodyImage = getBodyImage;
        }
    }
}
