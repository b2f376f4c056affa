/*
 * Remembers which game the player picked, in a model held by this singleton use case. It maps that
 * choice to the scene to load and to a string code for the finish point. SelectGame must be called
 * before either lookup, because both read the stored game type.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Torvivan.Data.AssetReader.Resources;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.Enumerates.Menu;
using JalsaTia.Torvivan.Domain.Model;
using UniRx;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class MenuUseCase : ISingletonUseCase
    {
        /// <summary>
        /// Only these three game types have entries. The indexer throws KeyNotFoundException for
        /// any game type not listed.
        /// </summary>
        private static readonly Dictionary<GameType, SceneName> GameType2SceneNameMap = new Dictionary<GameType, SceneName>
            {
                { GameType.JumpCircle, SceneName.JumpCircle },
                { GameType.Silhouette, SceneName.SilhouetteMenu }, 
                { GameType.KickShoe, SceneName.KickShoeMenu }
            };

        /// <summary>
        /// This map has the same three keys as the scene map. A game added to one map needs an
        /// entry in the other, or GetFinishPlaceCode throws for it.
        /// </summary>
        private static readonly Dictionary<GameType, string> GameType2FinishPlaceCodeMap = new Dictionary<GameType, string>
        {
            { GameType.JumpCircle, "torvivan_jump_circle_finish" },
            { GameType.Silhouette, "torvivan_silhouette_finish" },
            { GameType.KickShoe, "torvivan_kick_shoe_finish" }
        };

        MenuModel MenuModel { get; set; }

        public class Factory : DefaultUseCaseFactory<MenuUseCase>
        {
            protected override void Initialize(MenuUseCase instance)
            {
                base.Initialize(instance);
                instance.MenuModel = (new DefaultModelFactory<MenuModel>()).Create();
            }
        }

        public void SelectGame(GameType gameType)
        {
            MenuModel.SelectedGameType = gameType;
        }
        
        public SceneName GetSelectedSceneName()
        {
            return GameType2SceneNameMap[GetSelectedGameType()];
        }

        private GameType GetSelectedGameType()
        {
            return MenuModel.SelectedGameType;
        }

        public string GetFinishPlaceCode()
        {
            return GameType2FinishPlaceCodeMap[GetSelectedGameType()];
        }
    }
}
