/*
 * Builds a side-menu model whose image and stock getters call entity2 again on each read. The
 * entity is looked up at access time, not at translation.
 */
using CAFU.Core.Domain.Translator;
using JalsaTia.PribeTia.Application.Enumerate;
using JalsaTia.PribeTia.Data.Entity.Udon;
using JalsaTia.PribeTia.Domain.Model;

namespace JalsaTia.PribeTia.Domain.Translator
{
	public class SideMenuTranslator : IModelTranslator<SideMenu, System.Func<SideMenuImageEntity>, ISideMenuModel>
	{
		public ISideMenuModel Translate(SideMenu entity1, System.Func<SideMenuImageEntity> entity2)
		{
			return new SideMenuModel(
				entity1,
				() => entity2().Value.SideMenuImage,
				() => entity2().Value.MaxStock
			);
		}
	}
}
