/*
 * Domain model for one food item: the category, name, season and audio are fixed at construction,
 * while the three sprites are fetched through delegates supplied by the caller. Each read of a
 * sprite property runs its delegate again, so the returned sprite can differ between reads without
 * rebuilding the model.
 */
using System;
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Domain.Model
{
    public class FoodModel : IFoodModel
    {
        public FoodCategoryName FoodCategory { get; }
        /// <summary>
        /// Typed as System.Enum so that one model type can hold any food name enum; reading the
        /// specific name back needs a cast.
        /// </summary>
        public Enum Name { get; }
        public SeasonName Season { get; }
        public Sprite Image
        {
            get
            {
                return getImage();
            }
        }
        public Sprite SetImage
        {
            get
            {
                return getSetImage();
            }
        }
        public Sprite PlateImage
        {
            get
            {
                return getPlateImage();
            }
        }
        public AudioClip Audio { get; }

        /// <summary>
        /// None of the three delegates is checked in the constructor, so a null delegate only
        /// throws when its property is read.
        /// </summary>
        readonly Func<Sprite> getImage;
        readonly Func<Sprite> getSetImage;
        readonly Func<Sprite> getPlateImage;

        public FoodModel(FoodCategoryName foodCategory, Enum name, SeasonName season, Func<Sprite> getImage, Func<Sprite> getSetImage, Func<Sprite> getPlateImage, AudioClip audio)
        {
            this.FoodCategory = foodCategory;
            this.Name = name;
            this.Season = season;
            this.getImage = getImage;
            this.getSetImage = getSetImage;
            this.getPlateImage = getPlateImage;
            this.Audio = audio;
        }
    }
}
