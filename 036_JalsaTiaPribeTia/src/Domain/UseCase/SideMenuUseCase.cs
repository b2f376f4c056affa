/*
 * Keeps the live side-dish counters for a session. Each dish has a reactive stock that starts at
 * its MaxStock and stays between zero and that cap, a plain cooking-table count, and an entry in
 * one of two maps from cooking slot index to dish, one for tempura and one for rice balls. Limits
 * come from models the translator builds on every lookup. Stock changes are published to
 * subscribers, and two subjects pass clone and target requests from callers to listeners. The
 * factory must assign the translator and repository before Initialize runs, because Initialize
 * reads each dish's MaxStock.
 */
using System;
using UniRx;
using System.Linq;
using CAFU.Core;
using CAFU.Core.Domain.Repository;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Utility;
using CAFU.Core.Data.Entity;
using CAFU.Generics;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Data;
using CAFU.Generics.Data.Entity;
using CAFU.Generics.Data.DataStore;
using System.Collections.Generic;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Domain.Model;
using JalsaTia.PribeTia.Data;
using JalsaTia.PribeTia.Data.Entity.Udon;
using JalsaTia.PribeTia.Domain.Translator;
using UnityEngine;

namespace JalsaTia.PribeTia.Domain.UseCase
{
    public class SideMenuUseCase : IUseCase
    {
        #region  Default Factory
        /// <summary>
        /// The order matters here: Initialize below calls GetSideMenuModel, which needs the
        /// translator and repository to be assigned first.
        /// </summary>
        public class Factory : DefaultUseCaseFactory<SideMenuUseCase>
        {
            protected override void Initialize (SideMenuUseCase instance)
            {
                base.Initialize (instance);
                instance.SideMenuTranslator = new DefaultTranslatorFactory<SideMenuTranslator>().Create();
                instance.SideMenuImageRepository = new GenericRepository<SideMenuImageEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
                instance.OnOrderSidemenuClone = new Subject<SideMenuUseCase.SideMenuClone>();
                instance.OnOrderSidemenuGetStart = new Subject<SideMenuUseCase.SideMenuTarget>();
                instance.Initialize();
            }
        }
        #endregion
        
        public struct SideMenuClone
        {
            public SideMenu sideMenu;
            public int count;
            public SideMenuClone(SideMenu _menu, int _count)
            {
                sideMenu = _menu;
                count = _count;
            }
        }

        public struct SideMenuTarget
        {
            public SideMenu sideMenu;
            public Transform transform;
            public SideMenuTarget(SideMenu _menu, Transform _transform)
            {
                sideMenu = _menu;
                transform = _transform;
            }
        }

        private SideMenuTranslator SideMenuTranslator { get; set; }
        private IGenericRepository<SideMenuImageEntityList> SideMenuImageRepository { get; set; }
        private ReactiveDictionary<SideMenu, int> sideMenuStock;
        private Dictionary<SideMenu, int> cookingTableStock;
        private Dictionary<int, SideMenu> cookingTempuraPosList;
        private Dictionary<int, SideMenu> cookingRiceBallPosIndexList;

        private Subject<SideMenuClone> OnOrderSidemenuClone;
        private Subject<SideMenuTarget> OnOrderSidemenuGetStart;

        private void Initialize ()
        {
            // Only these four dishes are keys, so the count methods throw KeyNotFoundException for
            // any other SideMenu value. Each stock starts full at its MaxStock.
            sideMenuStock = new ReactiveDictionary<SideMenu, int>
            {
                {SideMenu.Kakiage, GetSideMenuModel (SideMenu.Kakiage).MaxStock},
                {SideMenu.KashiwaTen, GetSideMenuModel (SideMenu.KashiwaTen).MaxStock},
                {SideMenu.Shrimp, GetSideMenuModel (SideMenu.Shrimp).MaxStock},
                {SideMenu.RiceBall, GetSideMenuModel (SideMenu.RiceBall).MaxStock},
            };

            // Cooking-table counts start at zero for the same four dishes.
            cookingTableStock = new Dictionary<SideMenu, int>
            {
                {SideMenu.Kakiage, 0},
                {SideMenu.KashiwaTen, 0},
                {SideMenu.Shrimp, 0},
                {SideMenu.RiceBall, 0},
            };

            cookingTempuraPosList = new Dictionary<int, SideMenu>();
            cookingRiceBallPosIndexList = new Dictionary<int, SideMenu>();
        }

        /// <summary>
        /// Builds a fresh model on every call. The repository lookup for this dish is passed to the
        /// translator as a delegate rather than read up front.
        /// </summary>
        public ISideMenuModel GetSideMenuModel (SideMenu sideMenu)
        {
            return SideMenuTranslator.Translate(sideMenu, () =>
            {
                return SideMenuImageRepository.GetEntity().GetChildEntity(sideMenu);
            });
        }

        public IObservable<int> OnSideMenuStockAsObservable(SideMenu menu)
        {
            // Emits only when an existing entry's value is replaced, which happens through the
            // indexer writes in stockCheckAndAdd. The starting value is not sent, so a subscriber
            // that needs it reads GetStockCount.
            return sideMenuStock.ObserveReplace().Where (a => a.Key == menu).Select (a => a.NewValue).AsObservable();
        }

        public void AddStockCount (SideMenu menu)
        {
            stockCheckAndAdd(menu, 1);
        }

        public int GetStockCount(SideMenu menu)
        {
            return sideMenuStock[menu];
        }

        public void MinusStockCount (SideMenu menu)
        {
            stockCheckAndAdd(menu, -1);
        }

        /// <summary>
        /// Keeps stock inside 0..MaxStock by checking before adding. With MaxStock 3, adding to 3
        /// leaves 3 and subtracting from 0 leaves 0, while 2 plus 1 becomes 3. An addValue of zero
        /// changes nothing, and the public callers only pass 1 or -1.
        /// </summary>
        private void stockCheckAndAdd(SideMenu menu, int addValue)
        {
            int stock = GetStockCount(menu);
            ISideMenuModel sidemenuModel = GetSideMenuModel(menu);

            if (addValue > 0 && stock < sidemenuModel.MaxStock)
            {
                sideMenuStock[menu] += addValue;
            }
            else if (addValue < 0 && stock > 0)
            {
                sideMenuStock[menu] += addValue;
            }
        }

        /// <summary>
        /// No range check is made here, unlike stockCheckAndAdd. GetMaxCookingTableCount gives the
        /// limit to compare against.
        /// </summary>
        public void AddCookingTableCount (SideMenu menu)
        {
            cookingTableStock[menu]++;
        }

        public void MinusCookingTableCount (SideMenu menu)
        {
            cookingTableStock[menu]--;
        }

        public int GetCookingTableCount (SideMenu menu)
        {
            return cookingTableStock[menu];
        }

        /// <summary>
        /// The table limit is the same MaxStock value that caps the stock.
        /// </summary>
        public int GetMaxCookingTableCount(SideMenu menu)
        {
            return GetSideMenuModel(menu).MaxStock;
        }
        
        /// <summary>
        /// An index that is already taken keeps its first dish, and the call is ignored, which also
        /// avoids the exception Dictionary.Add throws on a duplicate key.
        /// </summary>
        public void AddTempuraPosIndex (int index, SideMenu menu)
        {
            if (CheckTempuraPosIndex(index) == false)
            {
                cookingTempuraPosList.Add(index, menu);
            }
        }

        public void RemoveTempuraPosIndex (int index)
        {
            if (CheckTempuraPosIndex(index))
            {
                cookingTempuraPosList.Remove(index);
            }
        }

        /// <summary>
        /// Searches by value linearly. Returns -1 when no slot holds the dish, and if several do,
        /// returns whichever one the dictionary enumerates first.
        /// </summary>
        public int GetTempuraPosIndex (SideMenu menu)
        {
            if (cookingTempuraPosList.ContainsValue(menu))
            {
                return cookingTempuraPosList.Where(a=> a.Value == menu).First().Key;
            }
            else
            {
                return -1;
            }
        }

        public bool CheckTempuraPosIndex (int index)
        {
            return cookingTempuraPosList.ContainsKey(index);
        }
        
        /// <summary>
        /// Uses the same slot bookkeeping as the tempura methods, kept in a separate map so tempura
        /// and rice-ball indexes can overlap.
        /// </summary>
        public void AddRiceBallPosIndex (int index, SideMenu menu)
        {
            if (CheckRiceBallPosIndex(index) == false)
            {
                cookingRiceBallPosIndexList.Add(index, menu);
            }
        }

        public void RemoveRiceBallPosIndex (int index)
        {
            if (CheckRiceBallPosIndex(index))
            {
                cookingRiceBallPosIndexList.Remove(index);
            }
        }

        public int GetRiceBallPosIndex (SideMenu menu)
        {
            if (cookingRiceBallPosIndexList.ContainsValue(menu))
            {
                return cookingRiceBallPosIndexList.Where(a=> a.Value == menu).First().Key;
            }
            else
            {
                return -1;
            }
        }

        public bool CheckRiceBallPosIndex (int index)
        {
            return cookingRiceBallPosIndexList.ContainsKey(index);
        }
        
        /// <summary>
        /// Copies the current stock into the event, so listeners see the count as it was at the
        /// moment of the push.
        /// </summary>
        public void PushOrderSideMenuClone(SideMenu menu)
        {
            SideMenuClone clone = new SideMenuClone(menu, GetStockCount(menu));
            OnOrderSidemenuClone.OnNext(clone);
        }

        /// <summary>
        /// AsObservable hides the Subject, so subscribers can listen but cannot push events
        /// themselves.
        /// </summary>
        public IObservable<SideMenuClone> OnOrderSideMenuCloneAsObservable()
        {
            return OnOrderSidemenuClone.AsObservable();
        }

        /// <summary>
        /// Sends the dish together with a scene Transform to listeners of the target stream.
        /// </summary>
        public void PushOrderSideMenuTarget (SideMenu menu, Transform transform)
        {
            SideMenuTarget target = new SideMenuTarget(menu, transform);
            OnOrderSidemenuGetStart.OnNext(target);
        }

        public IObservable<SideMenuTarget> OnOrderSideMenuTargetAsObservable()
        {
            return OnOrderSidemenuGetStart.AsObservable();
        }
    }
}
