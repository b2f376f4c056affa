/*
 * Gathers one empty serializable entity class per timeline name, each closing the generic timeline
 * entity over its own TimelineName type argument. The data stores pick their entity by the same
 * name, so MapDataStore pairs TimelineName.Map with TimelineEntity.Map; a new timeline needs a
 * matching class here.
 */
using System;
using CAFU.Timeline.Data.Entity;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Data.Entity
{
    /// <summary>
    /// As a static class it has no instances and only groups the nested types, which are referenced
    /// as TimelineEntity.Title and so on.
    /// </summary>
    public static class TimelineEntity
    {
        /// <summary>
        /// Inside this class, TimelineEntity with one type argument resolves to the generic base
        /// from CAFU.Timeline.Data.Entity, since this static class takes no type parameters and so
        /// has a different arity.
        /// </summary>
        [Serializable]
        public class Title : TimelineEntity<TimelineName.Title>
        {
        }

        [Serializable]
        public class TitleParents : TimelineEntity<TimelineName.TitleParents>
        {
        }

        [Serializable]
        public class PlayerSelect : TimelineEntity<TimelineName.PlayerSelect>
        {
        }

        [Serializable]
        public class CharacterSelect : TimelineEntity<TimelineName.CharacterSelect>
        {
        }

        [Serializable]
        public class Map : TimelineEntity<TimelineName.Map>
        {
        }

        [Serializable]
        public class MapTutorial : TimelineEntity<TimelineName.MapTutorial>
        {
        }

        [Serializable]
        public class MapTurn : TimelineEntity<TimelineName.MapTurn>
        {
        }

        [Serializable]
        public class MapDice : TimelineEntity<TimelineName.MapDice>
        {
        }

        [Serializable]
        public class MapGoodItem : TimelineEntity<TimelineName.MapGoodItem>
        {
        }

        [Serializable]
        public class MapGoodMoney : TimelineEntity<TimelineName.MapGoodMoney>
        {
        }

        [Serializable]
        public class MapBadItem : TimelineEntity<TimelineName.MapBadItem>
        {
        }

        [Serializable]
        public class MapBadMoney : TimelineEntity<TimelineName.MapBadMoney>
        {
        }

        [Serializable]
        public class MapBadRest : TimelineEntity<TimelineName.MapBadRest>
        {
        }

        [Serializable]
        public class MapBadBack : TimelineEntity<TimelineName.MapBadBack>
        {
        }

        [Serializable]
        public class Shop : TimelineEntity<TimelineName.Shop>
        {
        }

        [Serializable]
        public class Faker : TimelineEntity<TimelineName.Faker>
        {
        }

        [Serializable]
        public class Grading : TimelineEntity<TimelineName.Grading>
        {
        }

        [Serializable]
        public class Finish : TimelineEntity<TimelineName.Finish>
        {
        }
    }
}
