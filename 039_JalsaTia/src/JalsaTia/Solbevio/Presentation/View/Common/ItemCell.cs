/*
 * Shows an item by copying the model's sprite into the Image assigned in the inspector.
 */
using JalsaTia.Solbevio.Domain.Model;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Solbevio.Presentation.View.Common
{
	public class ItemCell : MonoBehaviour
	{
		public Image Image;

		public void Render(ItemModel model)
		{
			Image.sprite = model.Sprite;
		}
	}
}
