/*
 * Tracks which of the makeup areas Cheeks, Eyeblows, Eyes and Lips have been applied. Every area
 * starts as Nonmake, Maked flips one to Maked, and GetMakedPlaces counts how many are done.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using UniRx;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Domain.Model
{
    public class MakeStatusModel : IMakeStatusModel
    {
        private Dictionary<MakeType, MakeStatusType> MakedDictionary { get; set; }

        public MakeStatusModel()
        {
            MakedDictionary = new Dictionary<MakeType, MakeStatusType>()
            {
                {MakeType.Cheeks, MakeStatusType.Nonmake},
                {MakeType.Eyeblows, MakeStatusType.Nonmake},
                {MakeType.Eyes, MakeStatusType.Nonmake},
                {MakeType.Lips, MakeStatusType.Nonmake},
            };
        }

        /// <summary>
        /// Marking an area twice leaves the count unchanged, and a MakeType outside the four seeded
        /// keys is added as a new entry.
        /// </summary>
        public void Maked(MakeType makeType)
        {
            MakedDictionary[makeType] = MakeStatusType.Maked;
        }

        /// <summary>
        /// Counts entries set to Maked; for example, after Maked(Eyes) and Maked(Lips), it returns
        /// 2.
        /// </summary>
        public int GetMakedPlaces()
        {
            return MakedDictionary.Count(x => x.Value == MakeStatusType.Maked);
        }
    }
}
