namespace JalsaTia.Dalrevel.Application.Enumerate { public static partial class TimelineName
{
    /// <summary> タイムラインの名前 </summary>
    public enum Coat
    {
        /// <summary> 表示する </summary>
        Show,
        /// <summary> 表示する_bowl1ループ </summary>
        Show_Bowl1Loop,
        /// <summary> bowl1を落とす </summary>
        DropBowl1,
        /// <summary> bowl1を落とす_bat1ループ </summary>
        DropBowl1_Bat1Loop,
        /// <summary> bowl2を落とす </summary>
        DropBowl2,
        /// <summary> bowl2を落とす_bat2ループ </summary>
        DropBowl2_Bat2Loop,
        /// <summary> bowl3を落とす </summary>
        DropBowl3,
        /// <summary> bowl3を落とす_bat3ループ </summary>
        DropBowl3_Bat3Loop,
        /// <summary> bat1を落とす </summary>
        PutBat1,
        /// <summary> bat1を落とす_bowl2ループ </summary>
        PutBat1_Bowl2Loop,
        /// <summary> bat2を落とす </summary>
        PutBat2,
        /// <summary> bat2を落とす_bowl3ループ </summary>
        PutBat2_Bowl3Loop,
        /// <summary> bat3を落とす </summary>
        PutBat3,
    }
} }
