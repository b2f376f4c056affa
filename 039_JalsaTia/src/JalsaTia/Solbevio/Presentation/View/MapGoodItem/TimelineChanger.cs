/*
 * Casts the current player's character in the good-item timeline and plays that character's voice
 * for the newest item. After the lazy event hook presenter starts, OnStarted binds the father or
 * grandfather object to the timeline's Character track. It then keeps the Id of the last entry in
 * the player's item list. Each time a behaviour in the timeline starts playing, it plays the voice
 * for that person and that item.
 */
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Model.Masu;
using JalsaTia.Solbevio.Domain.Model;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Solbevio.Data.Entity;
using UniRx;
using UniRx.Triggers;
using UnityEngine.Playables;
using UnityEngine;
using CAFU.Timeline.Presentation.Presenter;
using CAFU.Timeline.Presentation.View;
using CAFU.Core.Presentation.View;
using UnityModule.Playables;
using CAFU.LazyEventHook.Presentation.Presenter;
using System.Linq;

namespace JalsaTia.Solbevio.Presentation.View.MapGoodItem
{
	[RequireComponent(typeof(AudioSource))]
	public class TimelineChanger : MonoBehaviour, IView
	{
		[SerializeField]
		private GameObject fatherGO;

		[SerializeField]
		private GameObject grandFatherGO;

		private GameObject FatherGO => fatherGO;

		private GameObject GrandFatherGO => grandFatherGO;

		private AudioSource AudioSource { get; set; }

		private void Start()
		{
			AudioSource = GetComponent<AudioSource>();

			this.GetPresenter<ILazyEventHookPresenter>()
				.StartedAsObservable
				.Subscribe(_ => OnStarted())
				.AddTo(this);
		}

		private void OnStarted()
		{
			var personType = this.GetPresenter<IPlayerMasuMapPresenter>().GetCurrentPlayerMasuModel().GetAttribute<MasuAttributePerson>().Person;
			var playableDirector = this.GetPresenter()
				.GetPlayableDirector(TimelineName.MapGoodItem.GoodItem);
			// Any person other than Father, not only a grandfather, binds GrandFatherGO.
			playableDirector.SetReferenceValueByPlayableAssetName("Character",
				personType == PersonType.Father ? FatherGO : GrandFatherGO);

			// itemId stays -1 until the item list first emits; the voice callback reads whatever
			// value is current when a behaviour plays.
			var itemId = -1;
			// Each emission replaces itemId with the Id at index Count - 1, the newest entry; an
			// empty list would make that index fail.
			this.GetPresenter<IPlayerItemPresenter>()
				.GetCurrentPlayerItemListAsObservable()
				.Select(itemList => itemList[itemList.Count - 1])
				.Subscribe(item => itemId = item.Id)
				.AddTo(this);

			// Playable Played
			playableDirector
				.OnBehaviourPlayAsObservable()
				.Subscribe(_ => AudioSource.PlayOneShot(this.GetPresenter().GetItemVoice(personType, itemId)));
		}
	}
}
