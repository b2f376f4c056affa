/*
 * Displays one item's sprite and score, and plays a score-up animation only for items that scored.
 * Render must run before Show, since Show reads the stored model.
 */
using UnityEngine;
using UnityEngine.UI;
using JalsaTia.Solbevio.Domain.Model;
using TMPro;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
	[RequireComponent(typeof(Animator))]
	public class ScoredItemCell : MonoBehaviour
	{

		public Image Image;

		public TextMeshProUGUI ScoreText;

		[SerializeField]
		Animator Animator { get; set; }

		ItemModel Model { get; set; }

		void Start ()
		{
			Animator = GetComponent<Animator> ();
		}
			
		public void Render(ItemModel model) {
			Model = model;
			Image.sprite = model.Sprite;
			// A score of 3 shows "+3"; zero or a negative score shows nothing.
			ScoreText.text = model.Score > 0 ? string.Format("+{0}", model.Score) : string.Empty;
		}

		public void Show() {
			if (Model != null && Model.Score > 0) {
				Animator.SetTrigger ("ScoreUp");
			}
		}

	}
}
