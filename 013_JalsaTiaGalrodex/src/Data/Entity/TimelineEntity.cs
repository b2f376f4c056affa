namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Timeline.Data.Entity;
    using JalsaTia.Galrodex.Domain.Enumerates;

    /// <summary>
    /// タイムラインエンティティ
    /// </summary>
    public static class TimelineEntity
    {
        /// <summary>
        /// タイトルシーンのみに存在するタイムラインエンティティ
        /// </summary>
        [System.Serializable]
        public class Title : TimelineEntity<TimelineName.Title>
        {
        }

        /// <summary>
        /// タイトル親シーンのみに存在するタイムラインエンティティ
        /// </summary>
        [System.Serializable]
        public class TitleParent : TimelineEntity<TimelineName.TitleParent>
        {
        }

        /// <summary>
        /// 共通シーンのみに存在するタイムラインエンティティ
        /// </summary>
        [System.Serializable]
        public class Menu : TimelineEntity<TimelineName.Menu>
        {
        }

        /// <summary>
        /// ラップシーンのみに存在するタイムラインエンティティ
        /// </summary>
        [System.Serializable]
        public class Wrap : TimelineEntity<TimelineName.Wrap>
        {
        }

        /// <summary>
        /// ラップチュートリアルシーンのみに存在するタイムラインエンティティ
        /// </summary>
        [System.Serializable]
        public class WrapTutorial : TimelineEntity<TimelineName.WrapTutorial>
        {
        }

        /// <summary>
        /// ラップリザルトシーンのみに存在するタイムラインエンティティ
        /// </summary>
        [System.Serializable]
        public class WrapResult : TimelineEntity<TimelineName.WrapResult>
        {
        }

        /// <summary>
        /// ジップロックシーンのみに存在するタイムラインエンティティ
        /// </summary>
        [System.Serializable]
        public class Ziploc : TimelineEntity<TimelineName.Ziploc>
        {
        }

        /// <summary>
        /// ジップロックチュートリアルシーンのみに存在するタイムラインエンティティ
        /// </summary>
        [System.Serializable]
        public class ZiplocTutorial : TimelineEntity<TimelineName.ZiplocTutorial>
        {
        }

        /// <summary>
        /// ジップロックリザルトシーンのみに存在するタイムラインエンティティ
        /// </summary>
        [System.Serializable]
        public class ZiplocResult : TimelineEntity<TimelineName.ZiplocResult>
        {
        }
    }
}
