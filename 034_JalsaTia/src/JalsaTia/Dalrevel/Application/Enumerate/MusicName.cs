/*
 * Names the three background music tracks: main, frying and result.
 */
namespace JalsaTia.Dalrevel.Application.Enumerate
{
    /// <summary>
    /// 音楽型判定用の列挙型
    /// </summary>
    public enum MusicName
    {
        BgmMain,
        BgmFry,
        BgmResult,
    }
}
