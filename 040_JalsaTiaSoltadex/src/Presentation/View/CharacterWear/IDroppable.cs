namespace JalsaTia.Soltadex.Presentation.View.CharacterWear
{
    /// <summary>
    /// Dropイベントインターフェース
    /// </summary>
    public interface IDroppable
    {
        /// <summary>
        /// Droppableかどうか
        /// </summary>
        /// <value><c>true</c> if this instance can drop; otherwise, <c>false</c>.</value>
        bool CanDrop
        {
            // Settable by callers, so any code holding the piece can enable or disable dropping.
            get;
            set;
        }

        /// <summary>
        /// Dropイベント
        /// </summary>
        void OnDrop();
    }
}
