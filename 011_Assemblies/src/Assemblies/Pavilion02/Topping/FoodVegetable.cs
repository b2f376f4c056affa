using UnityEngine;
using UnityEngine.EventSystems;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Utilities;
using ZennoVik.Libraries;

namespace Assemblies.Pavilion02.Topping
{
	/// <summary>
	/// A vegetable already placed on the plate, one for each of the three serve positions; it only
	/// accepts a drop of the matching ingredient when the process step matches its position.
	/// </summary>
	public class FoodVegetable : Image, IAssemblySprite
	{
		private Ingredient.Type _type;
		private ServePosition _servePosition;

		public enum ServePosition
		{
			Unknown = -1,
			Left = 0,
			Center,
			Right,
			Count,
		}

		public Ingredient.Type type
		{
			get { return _type; }
			set
			{
				if (_type != value)
				{
					_type = value;
				}
			}
		}

		public ServePosition servePosition
		{
			get { return _servePosition; }
			set
			{
				if (_servePosition != value)
				{
					_servePosition = value;
				}
			}
		}

		private string typeLowerString
		{
			get
			{
				return type.ToString().Replace("Vegetable", string.Empty).ToLower();
			}
		}

		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
			{
				// Returning false holds back preparation until both type and serve position have
				// been assigned.
				if (type == Ingredient.Type.Unknown) { return false; }
				if (servePosition == ServePosition.Unknown) { return false; }

				// The enum name without its "Vegetable" prefix, lowercased, so VegetableGreenBean
				// gives "vegetable_greenbean".
				imageName = "vegetable_{0}".Sprintf(typeLowerString);

				// Left and right mirror each other in x and collider offset; depth falls from 3 to
				// 1 so the left piece draws in front.
				switch (servePosition)
				{
					case ServePosition.Left:
						position = new Vector2(-300, position.y);
						colliderCenter = new Vector2(300, -140);
						depth = 3;
						break;
					case ServePosition.Center:
						position = new Vector2(position.x, 40);
						colliderCenter = new Vector2(0, -180);
						depth = 2;
						break;
					case ServePosition.Right:
						position = new Vector2(300, position.y);
						colliderCenter = new Vector2(-300, -140);
						depth = 1;
						break;
				}

				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			AddEventHandler(EventTriggerType.PointerUp, OnPointerUp);
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			// Ignores pointer-ups that do not end a drag of an ingredient.
			if (Container.instance.draggingIngredientType == Ingredient.Type.Unknown) { return; }

			if (IsCorrectServeOrder() && Container.instance.draggingIngredientType == type)
			{
				// Set before ShowNextProcess so the ingredient's end-drag handler sees a correct
				// drop and skips the buzzer.
				Container.instance.isPlayedVoiceOfServedIngredient = true;
				Container.instance.ShowNextProcess();
			}
		}

		#region Sound

		public void Show()
		{
			alpha = 1.0f;
		}

		public void PlayVoice()
		{
			sequence.InitOrLoad("PlayVoiceOfNextVegetable")
				.PlayVoice("Pavilion02/Topping/" + "VO_58_{0}".Sprintf(typeLowerString))
				.Wait(0.1f)
				.Add(() => { Container.instance.isPlayedVoiceOfServedIngredient = false; })
				.Run();
		}

		/// <summary>
		/// Step n+1 must be served at position n: the first step takes Left, the second Center, the
		/// third Right.
		/// </summary>
		private bool IsCorrectServeOrder()
		{
			if ((int)Container.instance.currentProccess + 1 == 1 && (int)servePosition == 0)
			{
				return true;
			}
			if ((int)Container.instance.currentProccess + 1 == 2 && servePosition == ServePosition.Center)
			{
				return true;
			}
			if ((int)Container.instance.currentProccess + 1 == 3 && servePosition == ServePosition.Right)
			{
				return true;
			}

			return false;
		}

		#endregion Sound

		/// <summary>
		/// Sample order of the three vegetables for each hamburg type; the index lines up with the
		/// Left, Center, Right serve positions.
		/// </summary>
		public static Ingredient.Type[] GetTypes()
		{
			var hamburgType = Models.Pavilion02.Hamburg.instance.type;
			switch (hamburgType)
			{
				case Models.Pavilion02.Hamburg.Type.Cheese:
					return new Ingredient.Type[] { Ingredient.Type.VegetableBroccoli, Ingredient.Type.VegetableCarrot, Ingredient.Type.VegetableCorn };
				case Models.Pavilion02.Hamburg.Type.Demiglace:
					return new Ingredient.Type[] { Ingredient.Type.VegetableCarrot, Ingredient.Type.VegetableGreenBean, Ingredient.Type.VegetablePotato };
				case Models.Pavilion02.Hamburg.Type.Egg:
					return new Ingredient.Type[] { Ingredient.Type.VegetablePotato, Ingredient.Type.VegetableGreenBean, Ingredient.Type.VegetableCarrot };
				case Models.Pavilion02.Hamburg.Type.JapaneseStyle:
					return new Ingredient.Type[] { Ingredient.Type.VegetableGreenBean, Ingredient.Type.VegetablePotato, Ingredient.Type.VegetableCarrot };
				case Models.Pavilion02.Hamburg.Type.Tomato:
					return new Ingredient.Type[] { Ingredient.Type.VegetableCorn, Ingredient.Type.VegetableBroccoli, Ingredient.Type.VegetableCarrot };
				case Models.Pavilion02.Hamburg.Type.White:
					return new Ingredient.Type[] { Ingredient.Type.VegetableCarrot, Ingredient.Type.VegetableBroccoli, Ingredient.Type.VegetableCorn };
			}

			// An unlisted hamburg type gives an empty array.
			return new Ingredient.Type[0];
		}

		public void Deactivate()
		{
			eventReceivable = false;
		}
	}
}
