/*
 * Domain model carrying one voice clip, set once in the constructor and read-only afterwards.
 */
using UnityEngine;
using CAFU.Core.Domain.Model;
using JalsaTia.Life.Application.Enumerate;


namespace JalsaTia.Life.Domain.Model
{
    public class FoodCategoryVoiceModel : IFoodCategoryVoiceModel
    {
        public AudioClip Voice { get;}

        public FoodCategoryVoiceModel( AudioClip voice)
        {

            this.Voice = voice;
        }
    }
}
