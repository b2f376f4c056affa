namespace JalsaTia.Common.Avatar.Application.Enumerate
{
    /// <summary>
    /// 顔の表情タイプ
    /// </summary>
    public enum FaceType
    {
        /// <summary>
        /// Passed to AvatarModel.GetFace; Normal is the zero value, so it is the default
        /// expression.
        /// </summary>
        Normal,// 通常
        Smile,// 笑顔
        Eat,// 食べる動作
        Trouble,// トラブル
        Happy,
        Stamp,
        PositiveFace
    }
}
