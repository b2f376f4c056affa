/*
 * Hands out GameType values in random order without repeats until every enum value has been used
 * once, then starts a new cycle. Initialize, run by the Factory at creation, stores the full list
 * and a copy of it as the remaining pool. Each Rewind draws one value from the pool and removes
 * it.
 */
using System;
using System.Linq;
using CAFU.Core.Domain.Repository;
using ExtraLinq;
using JalsaTia.Evreto.Application.Enumerate;
using System.Collections.Generic;

namespace JalsaTia.Evreto.Domain.Repository
{
    public class GameRepository : IGameRepository
    {
        //===================================================
        // 割り当てられたゲームの種類
        //---------------------------------------------------
        public GameType GameType { get; set; }

        //===================================================
        // ゲームの種類リスト
        //---------------------------------------------------
        private List<GameType> GameTypeList
        {
            get;
            set;
        }

        //===================================================
        // 一巡するまでに使用した残りの数
        //---------------------------------------------------
        private List<GameType> LeftGameTypeList
        {
            get;
            set;
        }

        //===================================================
        // Reset
        //---------------------------------------------------
        public void Rewind()
        {
            // The pool is refilled only once it is empty. With three game types, the first three
            // Rewinds give each type once and the fourth starts a fresh cycle.
            if (this.LeftGameTypeList.Count == 0)
            {
                // A copy, so removals from the pool leave GameTypeList intact for later refills.
                this.LeftGameTypeList = new List<GameType>(GameTypeList);
            }

            GameType = LeftGameTypeList.Random();
            // Removing the drawn value is what prevents it from repeating within the current
            // cycle.
            this.LeftGameTypeList.Remove(GameType);
        }

        //===================================================
        // Init
        //---------------------------------------------------
        private void Initialize()
        {
            GameTypeList = Enum.GetValues(typeof(GameType)).Cast<GameType> ().ToList();
            this.LeftGameTypeList = new List<GameType>(GameTypeList);
        }

        //===================================================
        // DefaultRepositoryFactryの継承
        //---------------------------------------------------
        public class Factory : DefaultRepositoryFactory<GameRepository>
        {
            //===================================================
            // 初期化
            //---------------------------------------------------
            protected override void Initialize(GameRepository instance)
            {
                base.Initialize(instance);
                instance.Initialize();
            }
        }
    }
}
