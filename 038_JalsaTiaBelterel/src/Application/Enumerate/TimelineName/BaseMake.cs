namespace JalsaTia.Belterel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary>
    /// baseMakeシーンで使うTimelineName
    /// </summary>
    public enum BaseMake
    {
        /// <summary>
        /// 化粧水の選択肢画面を出す
        /// </summary>
        ShowSkin,
        
        /// <summary>
        /// 化粧水を付ける
        /// </summary>
        SkinLotion,
        
        /// <summary>
        /// 乳液の選択肢画面を出す
        /// </summary>
        ShowMilk,
        
        /// <summary>
        /// 乳液を付ける
        /// </summary>
        MilkLotion,
        
        /// <summary>
        /// 化粧水と乳液の入っていたボトルを片付ける
        /// </summary>
        ClearLotion,
        
        /// <summary>
        /// 保湿カバーの選択肢画面を出す
        /// </summary>
        ShowMoist,
        
        /// <summary>
        /// 保湿カバーの正解
        /// </summary>
        MoistCorrect,
        
        /// <summary>
        /// 保湿カバーの不正解
        /// </summary>
        MoistIncorrect,
        
        /// <summary>
        /// 保湿カバーを付ける
        /// </summary>
        Moist,
        
        /// <summary>
        /// 保湿カバーを消す
        /// </summary>
        ClearMoist
    }
} }
