/*
 * One served customer on the result panel, built from a model customer, placed by its index and
 * given one smile per completed item.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using Models.Pavilion06.Entity;
using DAO.Prefs;
using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion06.SellResult
{
	public class Customer : Image, IAssemblySprite
	{
		public Models.Pavilion06.Entity.Customer customerData;
		public int index = -1;



		public Customer ()
		{}



		// 読み込み
		public override void Prepare ()
		{
			base.Prepare ();

			onPrepareDelegateList.Add ( () =>
				{
					// Reports not ready while index or data is unset; CustomerPanel assigns both
					// right after Instantiate.
					if (index == -1 || customerData == null)
					{
						return false;
					}

					// Random.Range excludes its upper bound for ints, so the body is body_01,
					// body_02 or body_03.
					imageName = ZennoVik.StringExtension.Sprintf ("body_{0:D2}", UnityEngine.Random.Range (1, 4));
					
					// Customers sit 600 apart; for example, index 2 is shifted 1200 along X from
					// its prepared position.
					position += new Vector2 (600f * index, 0f);

					return true;
				});
		}



		// 初期化と演出
		public override IEnumerator Perform ()
		{
			yield return base.Perform ();

			CustomerFace customerFace = Instantiate<CustomerFace> ();
			customerFace.face = customerData.face;

			CustomerCloth customerCloth = Instantiate<CustomerCloth> ();
			customerCloth.cloth = customerData.cloth;

			CustomerHair1 customerHair = Instantiate<CustomerHair1> ();
			customerHair.hairColor = customerData.hairColor;
			customerHair.hairType = customerData.hair;

			// Smiles are numbered from 1 to the item count; for example, 3 items give indexes 1, 2
			// and 3, each with total 3.
			for (int i = 1; i<= customerData.completedItemNoList.Count; i++)
			{
				ImgSmile item = Instantiate<ImgSmile>();
				item.total = customerData.completedItemNoList.Count;
				item.index = i;
			}
		}
	}
}
