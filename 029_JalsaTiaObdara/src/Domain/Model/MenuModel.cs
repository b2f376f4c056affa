/*
 * Immutable record linking a menu type to its scene, menu timeline name and finished-bento Sprite,
 * all set once in the constructor. MenuModelTranslator builds it from a MenuEntity and takes the
 * menu type from the caller.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Obdara.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Obdara.Domain.Model
{
	public class MenuModel : IMenuModel
	{
		public MenuModel(
			Application.Enumerate.Menu.MenuType menuType,
			SceneName sceneName, 
			TimelineName.Menu timelineName, 
			Sprite finishBentoSprite)
		{
			MenuType                 = menuType;
			SceneName                = sceneName;
			TimelineName             = timelineName;
			FinishBentoSprite        = finishBentoSprite;
		}
		
		public Application.Enumerate.Menu.MenuType               MenuType                       { get; }
		public SceneName                   SceneName                      { get; }
		public TimelineName.Menu           TimelineName                   { get; }
		public Sprite                      FinishBentoSprite              { get; }
	}
}
