/*
 * Serializable entity that holds one public string field, PlayedGame, and no logic.
 */
namespace JalsaTia.Galrodex.Data.Entity
{
    using CAFU.Core.Data.Entity;

    /// <summary>
    /// プレイ済みゲームエンティティクラス
    /// </summary>
    [System.Serializable]
    public class PlayedGameEntity : IEntity
    {
        public string PlayedGame;
    }
}
