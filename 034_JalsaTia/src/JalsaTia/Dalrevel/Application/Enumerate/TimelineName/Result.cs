namespace JalsaTia.Dalrevel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary> タイムラインの名前 </summary>
    public enum Result
    {
        /// <summary> ★1を表示 </summary>
        Star1,
        /// <summary> ★2を表示 </summary>
        Star2,
        /// <summary> ★3を表示 </summary>
        Star3,
        /// <summary> 進級を表示する </summary>
        Advance,
        /// <summary> 1111_進級を表示する </summary>
        Advance1111,
        /// <summary> ポップアップを表示する </summary>
        Popup,
    }
} }
