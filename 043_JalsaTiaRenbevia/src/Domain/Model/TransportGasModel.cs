/*
 * Lays out randomized rows of houses on top and bottom and tracks a gas-delivered flag for each
 * slot. The constructor calls GeneratorHouse, which draws each row with GetRandomHouseType(count)
 * so that neighbouring houses never share a gas tank under gasTankMap. It then fills
 * transportGasState with one entry per slot, top slots first. Calling GeneratorHouse again
 * replaces both lists and all flags, so subscribers to the old ReactiveProperty objects see no
 * later changes. Completion is judged by CountHouseCorrect being a multiple of the total house
 * count, which is also true at 0 and throws DivideByZeroException when both counts are 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExtraLinq;
using JalsaTia.Renbevia.Application.Enumerates;
using UniRx;

#nullable enable

namespace JalsaTia.Renbevia.Domain.Model
{
    public class TransportGasModel : ITransportGasModel
    {
        /// <summary>
        /// Keyed by slot index across both rows. Each value is a one-entry dictionary from that
        /// slot's HouseType to its flag, which is created false.
        /// </summary>
        private Dictionary<int, Dictionary<HouseType, ReactiveProperty<bool>>>? transportGasState;
        
        private readonly Dictionary<HouseType, GasTankType> gasTankMap = new Dictionary<HouseType, GasTankType>
        {
            { HouseType.HouseA, GasTankType.TankA },
            { HouseType.HouseB, GasTankType.TankA },
            { HouseType.HouseC, GasTankType.TankA },
            { HouseType.HouseD, GasTankType.TankB },
            { HouseType.HouseE, GasTankType.TankB },
            { HouseType.HouseF, GasTankType.TankB },
            { HouseType.HouseG, GasTankType.TankC },
            { HouseType.HouseH, GasTankType.TankC },
            { HouseType.HouseI, GasTankType.TankC },
        };
        
        private List<HouseType>? houseListTop;
        
        private List<HouseType>? houseListBottom;
        
        public TransportGasModel(int countHouseTop, int countHouseBottom, int firstViewHouseCount)
        {
            CountHouseTop = countHouseTop;
            CountHouseBottom = countHouseBottom;
            FirstViewHouseCount = firstViewHouseCount;

            GeneratorHouse();
        }
        
        public int CountHouseTop { get; }
        
        public int CountHouseBottom { get; }
        
        public int FirstViewHouseCount { get; }

        public int CountHouseCorrect { get; set; }

        /// <summary>
        /// Non-null after construction, because the constructor always runs GeneratorHouse.
        /// </summary>
        public Dictionary<int, Dictionary<HouseType, ReactiveProperty<bool>>> TransportGasState => transportGasState;
        
        public Dictionary<HouseType, GasTankType> GasTankMap => gasTankMap;
        
        public List<HouseType> HouseListTop => houseListTop;
        
        public List<HouseType> HouseListBottom => houseListBottom;

        /// <summary>
        /// Builds count random houses where each house maps to a different tank than the one before
        /// it. Only houses from other tank groups are appended until the list holds count houses;
        /// the result is cut to count, so a count of 0 or 1 gives that many houses.
        /// </summary>
        private List<HouseType> GetRandomHouseType(int count)
        {
            var houseTypes = new List<HouseType> {
                GetRandomHouseType(),
            };
            // i always points at the last house added, so each candidate is compared with its
            // immediate predecessor.
            var i = 0;
            while (houseTypes.Count < count)
            {
                var nextHouseType = GetRandomHouseType();
                // A candidate from the same tank is dropped and another is drawn. For example,
                // after HouseA (TankA), a HouseC is rejected and a HouseE (TankB) is accepted.
                if (gasTankMap[houseTypes[i]] != GasTankMap[nextHouseType])
                {
                    ++i;
                    houseTypes.Add(nextHouseType);
                    if (houseTypes.Count == count)
                    {
                        break;
                    }
                }
            }

            return houseTypes.Take(count).ToList();
        }

        public void GeneratorHouse()
        {
            // A fresh dictionary on each call, so no flags carry over from a previous layout.
            transportGasState = new Dictionary<int, Dictionary<HouseType, ReactiveProperty<bool>>>();
            
            var keyIndexTop = 0;
            houseListTop = GetRandomHouseType(CountHouseTop);
            houseListTop.ForEach(houseType =>
            {
                transportGasState.Add(keyIndexTop, new Dictionary<HouseType, ReactiveProperty<bool>>
                {
                    {
                        houseType, new ReactiveProperty<bool>(false)
                    }
                });
                keyIndexTop++;
            });

            // Bottom keys continue after the top ones. With 3 top and 2 bottom houses, the top
            // slots use keys 0–2 and the bottom slots use 3–4.
            var keyIndexBottom = CountHouseTop;
            houseListBottom = GetRandomHouseType(CountHouseBottom);
            houseListBottom.ForEach(houseType =>
            {
                transportGasState.Add(keyIndexBottom, new Dictionary<HouseType, ReactiveProperty<bool>>
                {
                    {
                        houseType, new ReactiveProperty<bool>(false)
                    }
                });
                keyIndexBottom++;
            });
        }

        /**
         * ガス供給設備のHouseTypeをランダムで1つ取得する
         */
        private HouseType GetRandomHouseType() =>
            Enum.GetValues(typeof(HouseType))
                .Cast<HouseType>()
                .Shuffle()
                .First();

        /**
         * ガス供給設備の数を取得する
         */
        public int CountTotalHouse() => CountHouseBottom + CountHouseTop;

        /**
         * ガス供給設備のセットが完了しているか
         */
        public bool IsDoneSet() => (CountHouseCorrect % CountTotalHouse()) == 0;
    }
}
