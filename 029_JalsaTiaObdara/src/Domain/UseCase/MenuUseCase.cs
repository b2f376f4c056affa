/*
 * Stores the menu type the player selected and looks up per-menu data: a timeline name, a scene
 * name and a finished-bento sprite. The factory creates only the translator and the repository of
 * menu-type/entity pairs. Unlike the avatar and clerk use cases, it makes no initial choice. Every
 * lookup searches the repository list for the requested type and translates that entry into a
 * fresh model. Callers should call SetSelectedMenuType before the sprite or special-bento queries,
 * because those read the stored selection.
 */
using System.Linq;
using CAFU.Core.Domain.Translator;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using UniRx;
using UnityEngine;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;
using JalsaTia.Obdara.Domain.Translator;
using SceneName = JalsaTia.Obdara.Application.Enumerate.SceneName;
using Enumerate = JalsaTia.Obdara.Application.Enumerate;

namespace JalsaTia.Obdara.Domain.UseCase
{
    public class MenuUseCase : ISingletonUseCase
    {
        #region ISingletonUseCase implementation

        public class Factory : DefaultUseCaseFactory<MenuUseCase>
        {
            #region AbstractUseCaseFactory implementation

            protected override void Initialize(MenuUseCase instance)
            {
                base.Initialize(instance);

                instance.MenuModelTranslator = new DefaultTranslatorFactory<MenuModelTranslator>().Create();
                
                instance.MenuRepository = new GenericRepository<MenuPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
            }

            #endregion
        }

        #endregion

        #region IGenericRepository implementation

        IGenericRepository<MenuPairEntityList> MenuRepository { get; set; }

        #endregion

        #region ITranslator implementation

        MenuModelTranslator MenuModelTranslator { get; set; }

        #endregion

        #region MenuType implementation

        /// <summary>
        /// Holds the enum's default value until SetSelectedMenuType is called, so early queries
        /// report that default menu.
        /// </summary>
        Enumerate.Menu.MenuType SelectedMenuType { get; set; }

        #endregion

        #region Public method

        // 選択されたMenuTypeをセットする。
        public void SetSelectedMenuType(Enumerate.Menu.MenuType menuType)
        {
            SelectedMenuType = menuType;
        }

        public bool IsSelectedSpecialBento()
        {
            // Only SpecialBento returns true. The avatar use case can pass this result to
            // GetFinishTimelineName to pick the special finish timeline.
            return this.SelectedMenuType == Enumerate.Menu.MenuType.SpecialBento;
        }
        
        // 選択されたメニューに応じた完成したお弁当の絵を返す
        public Sprite GetFinishBentoSpriteBySelectedMenuType()
        {
            // Goes through GetSelectedMenuType, so the sprite always matches the latest stored
            // selection.
            return GetFinishBentoSpriteByMenuType(GetSelectedMenuType());
        }
        
        // 指定された「MenuType」に応じたタイムラインの名前を返す。
        public Enumerate.TimelineName.Menu GetTimelineNameByMenuType(Enumerate.Menu.MenuType menuType)
        {
            // 例外処理でnullとかemptyもあるけど、Enumだから大丈夫と判断して省く。
            return GetMenuModelByMenuType(menuType).TimelineName;
        }
        
        // 指定された「MenuType」に応じたシーンの名前を返す
        public SceneName GetSceneNameByMenuType(Enumerate.Menu.MenuType menuType)
        {
            return GetMenuModelByMenuType(menuType).SceneName;
        }

        #endregion

        #region Private method

        Sprite GetFinishBentoSpriteByMenuType(Enumerate.Menu.MenuType menuType)
        {
            return GetMenuModelByMenuType(menuType).FinishBentoSprite;
        }

        IMenuModel GetMenuModelByMenuType(Enumerate.Menu.MenuType menuType)
        {
            // The list is searched and translated again on every query, with nothing cached. First
            // throws if the requested MenuType has no entry.
            var Entity = MenuRepository.GetEntity().List.First(x => x.Key == menuType).Value;

            return MenuModelTranslator.Translate(menuType, Entity);
        }

        Enumerate.Menu.MenuType GetSelectedMenuType()
        {
            return SelectedMenuType;
        }

        #endregion
    }
}
