/*
 * Holds the selected game type in memory. SetGameType stores it and GetGameType returns it, and
 * the value stays at the enum's zero value until it is set.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Elnotra.Domain.Enumerates;

namespace JalsaTia.Elnotra.Domain.UseCase
{
    public class GameTypeUseCase : IGameTypeUseCase
    {
        #region プロパティ

        private GameType GameType { get; set; }

        #endregion

        public void SetGameType(GameType gameType)
        {
            GameType = gameType;
        }

        public GameType GetGameType()
        {
            return GameType;
        }

        #region Factory

        public class Factory : DefaultUseCaseFactory<GameTypeUseCase>
        {
            protected override void Initialize(GameTypeUseCase instance)
            {
                base.Initialize(instance);
                instance.Initialize();
            }
        }

        #endregion

        /// <summary>
        /// Empty, so creation leaves GameType at its default.
        /// </summary>
        private void Initialize()
        {            
        }
    }
}
