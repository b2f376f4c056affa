/*
 * Side-menu model whose image and stock are read through delegates on every access. Results
 * therefore always reflect the source entity at the moment of reading.
 */
using System;
using CAFU.Core.Domain.Model;
using JalsaTia.PribeTia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.PribeTia.Domain.Model
{
	public class SideMenuModel : ISideMenuModel
	{
		/// <summary>
		/// The delegates are not invoked here. Any failure in the source surfaces only when the
		/// property is read.
		/// </summary>
		private readonly Func<Sprite> getSideMenuImage;
		private readonly Func<int> getMaxStock;

		public SideMenuModel(SideMenu sideMen, Func<Sprite> getSideMenuImage, Func<int> getMaxStock)
		{
			SideMenu = sideMen;
			this.getSideMenuImage = getSideMenuImage;
			this.getMaxStock = getMaxStock;
		}
		/// <summary>
		/// サイドメニュー名
		/// </summary>
		public SideMenu SideMenu { get; }
		/// <summary>
		/// サイドメニュー画像
		/// </summary>
		public Sprite SideMenuImage => getSideMenuImage();
		/// <summary>
		/// サイドメニューの最大ストック数
		/// </summary>
		public int MaxStock => getMaxStock();
	}
}
