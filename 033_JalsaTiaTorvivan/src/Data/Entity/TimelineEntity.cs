/*
 * Groups one empty, serializable subclass for each TimelineName enum, each of which closes the
 * generic CAFU TimelineEntity over that scene's enum. Every nested class has a matching
 * TimelineDataStore subclass elsewhere that uses it as its entity type. Each nested class has the
 * same name as the enum it wraps. Inside this class, a plain name such as Title would resolve to
 * the nested class itself rather than the enum. For that reason every type argument is written
 * fully qualified, even though TimelineName is also imported statically.
 */
using System;
using CAFU.Timeline.Data.Entity;
using static JalsaTia.Torvivan.Domain.Enumerates.TimelineName;

namespace JalsaTia.Torvivan.Data.Entity
{
    /// <summary>
    /// This static container is never instantiated and only namespaces the entity classes, which
    /// outside code reaches as TimelineEntity.JumpCircle, TimelineEntity.Title and so on. The
    /// container shares its name with the generic CAFU base TimelineEntity&lt;T&gt;, so the two are
    /// told apart only by the type argument count. Serializable lets Unity store these classes as
    /// fields and list items. They add no members, so all fields and behaviour come from the
    /// generic base. A new scene that follows this pattern needs an enum under TimelineName, a
    /// class here and a TimelineDataStore subclass.
    /// </summary>
    public static class TimelineEntity
    {
        /// <summary>
        /// メインメニューのタイムラインエンティティ.
        /// </summary>
        [Serializable]
        public class Title : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.Title>
        {
        }

        /// <summary>
        /// 親用タイトルのタイムラインエンティティ.
        /// </summary>
        [Serializable]
        public class TitleParent: TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.TitleParent>
        {
        }

        /// <summary>
        /// 紫外線.
        /// </summary>
        [Serializable]
        public class Sunscreen : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.Sunscreen>
        {
        }
        
        /// <summary>
        /// 紫外線ジャンプサークル.
        /// </summary>
        [Serializable]
        public class JumpCircle : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.JumpCircle>
        {
        }

        /// <summary>
        /// 紫外線ジャンプサークルチュートリアル.
        /// </summary>
        [Serializable]
        public class JumpCircleTutorial : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.JumpCircleTutorial>
        {
        }
        
        /// <summary>
        /// 紫外線ジャンプサークルリザルト.
        /// </summary>
        [Serializable]
        public class JumpCircleResult : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.JumpCircleResult>
        {
        }

        /// <summary>
        /// 紫外線シルエットメニュー.
        /// </summary>
        [Serializable]
        public class SilhouetteMenu : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.SilhouetteMenu>
        {
        }
        
        /// <summary>
        /// 紫外線シルエット犬.
        /// </summary>
        [Serializable]
        public class SilhouetteDog : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.SilhouetteDog>
        {
        }
        
        /// <summary>
        /// 紫外線シルエットカニ.
        /// </summary>
        [Serializable]
        public class SilhouetteCrab : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.SilhouetteCrab>
        {
        }
        
        /// <summary>
        /// 紫外線シルエットウサギ.
        /// </summary>
        [Serializable]
        public class SilhouetteRabbit : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.SilhouetteRabbit>
        {
        }
        
        /// <summary>
        /// 紫外線シルエットアヒル.
        /// </summary>
        [Serializable]
        public class SilhouetteDuck : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.SilhouetteDuck>
        {
        }
        
        /// <summary>
        /// 靴とばしメニューのタイムラインエンティティ.
        /// </summary>
        [Serializable]
        public class KickShoeMenu : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.KickShoeMenu>
        {
        }

        /// <summary>
        /// 靴をとばすのタイムラインエンティティ.
        /// </summary>
        [Serializable]
        public class KickShoe : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.KickShoe>
        {
        }

        /// <summary>
        /// 靴をとばすチュートリアルのタイムラインエンティティ.
        /// </summary>
        [Serializable]
        public class KickShoeTutorial : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.KickShoeTutorial>
        {
        }
        
        /// <summary>
        /// 靴をとばすリザルトのタイムラインエンティティ.
        /// </summary>
        [Serializable]
        public class KickShoeResult : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.KickShoeResult>
        {
        }
        
        /// <summary>
        /// 洗濯.
        /// </summary>
        [Serializable]
        public class WashClothes : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.WashClothes>
        {
        }
        
        /// <summary>
        /// 洗髪.
        /// </summary>
        [Serializable]
        public class WashHair : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.WashHair>
        {
        }
        
        /// <summary>
        /// 手洗い.
        /// </summary>
        [Serializable]
        public class WashHands : TimelineEntity<JalsaTia.Torvivan.Domain.Enumerates.TimelineName.WashHands>
        {
        }
    }
}
