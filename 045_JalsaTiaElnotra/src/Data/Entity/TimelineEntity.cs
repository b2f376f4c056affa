using CAFU.Timeline.Data.Entity;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Data.Entity
{
    /// <summary>
    /// タイムラインエンティティ
    /// </summary>
    public static class TimelineEntity
    {
        /// <summary>
        /// タイトルタイムラインエンティティ
        /// </summary>
        [System.Serializable]
        public class Title : TimelineEntity<TimelineName.Title> {}
        /// <summary>
        /// タイトル親タイムラインエンティティ
        /// </summary>
	    [System.Serializable]
        public class TitleParent : TimelineEntity<TimelineName.TitleParent> {}
          
        /// <summary>
        /// メニュータイムラインエンティティ
        /// </summary>
	    [System.Serializable]
        public class Menu : TimelineEntity<TimelineName.Menu> {}

        /// <summary>
        /// 釣りタイムラインエンティティ
        /// </summary>
	    [System.Serializable]
        public class Fishing : TimelineEntity<TimelineName.Fishing> {}
        /// <summary>
        /// 釣りレディータイムラインエンティティ
        /// </summary>
	    [System.Serializable]
        public class FishingReady : TimelineEntity<TimelineName.FishingReady> {}
          
        /// <summary>
        /// 準備タイムラインエンティティ
        /// </summary>
	    [System.Serializable]
        public class Prepare : TimelineEntity<TimelineName.Prepare> {}
        
        /// <summary>
        /// 結果タイムラインエンティティ
        /// </summary>
	    [System.Serializable]
        public class Result : TimelineEntity<TimelineName.Result> {}

        /// <summary>
        /// お寿司タイムラインエンティティ
        /// </summary>
	    [System.Serializable]
        public class Sushi : TimelineEntity<TimelineName.Sushi> {}
          
        /// <summary>
        /// お寿司チュートリアルタイムラインエンティティ
        /// </summary>
	    [System.Serializable]
        public class SushiTutorial : TimelineEntity<TimelineName.SushiTutorial> {}
    }
}
