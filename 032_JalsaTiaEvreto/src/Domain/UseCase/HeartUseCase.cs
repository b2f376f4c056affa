/*
 * Holds heart models and a count of moving hearts. SetHeartModelList appends freshly created
 * models, and GetHeartModelList hands out the live list. IncrementMovingHeartCount raises a count
 * that starts at zero.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Evreto.Domain.Model;
using UnityEngine;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class HeartUseCase : IUseCase
    {
        /// <summary>
        /// Initialized inline, so GetHeartModelList returns an empty list rather than null before
        /// SetHeartModelList runs.
        /// </summary>
        private List<IHeartModel> HeartModelList { get; set; } = new List<IHeartModel>();

        public class Factory : DefaultUseCaseFactory<HeartUseCase>
        {
            protected override void Initialize(HeartUseCase instance)
            {
                base.Initialize(instance);
            }
        }

        private int MovingHeartCount { get; set; }

        public void SetHeartModelList(int size)
        {
            // Appends without clearing, so calling it with 3 twice leaves 6 models. A size of zero
            // or less adds none.
            for (var i = 0; i < size; i++)
            {
                HeartModelList.Add(new DefaultModelFactory<HeartModel>().Create());
            }
        }

        public List<IHeartModel> GetHeartModelList()
        {
            // Returns the internal list itself, so changes made by callers are kept here.
            return HeartModelList;
        }

        public int GetMovingHeartCount()
        {
            return MovingHeartCount;
        }

        public void IncrementMovingHeartCount()
        {
            // Nothing in this class lowers or resets the count.
            MovingHeartCount++;
        }
    }
}
