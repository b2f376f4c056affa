/*
 * Builds a MenuModel from the caller's menu type and the scene name, timeline name and
 * finished-bento Sprite copied from a MenuEntity.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.Obdara.Application.Enumerate;
using JalsaTia.Obdara.Data.Entity.ScriptableObject;
using JalsaTia.Obdara.Domain.Model;

namespace JalsaTia.Obdara.Domain.Translator
{
	public class MenuModelTranslator : IModelTranslator<Application.Enumerate.Menu.MenuType, MenuEntity, IMenuModel>
	{
		public IMenuModel Translate(Application.Enumerate.Menu.MenuType menuType, MenuEntity menuEntity)
			=> new MenuModel(menuType, menuEntity.SceneName, menuEntity.TimelineName, menuEntity.FinishBentoSprite);
	}
}
