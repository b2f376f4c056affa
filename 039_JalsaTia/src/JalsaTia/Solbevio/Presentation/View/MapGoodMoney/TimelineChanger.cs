/*
 * Fills the good-money timeline's Money and Character tracks and plays the matching voice. Each
 * money change stores the amount and binds the 100, 200 or 300 object to the Money track. After
 * the presenter starts, the current square's person picks the grandfather or grandmother object
 * for the Character track. Every behaviour play in that timeline then plays the voice for that
 * person and the stored amount.
 */
using JalsaTia.Solbevio.Application.Enumerates;
using JalsaTia.Solbevio.Domain.Model.Masu;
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

namespace JalsaTia.Solbevio.Presentation.View.MapGoodMoney
{
	[RequireComponent(typeof(AudioSource))]
	public class TimelineChanger : ObservableLifecycleMonoBehaviour, IView
	{
		[SerializeField]
		private GameObject grandFatherGO;

		[SerializeField]
		private GameObject grandMotherGO;

		[SerializeField]
		private GameObject money100GO;

		[SerializeField]
		private GameObject money200GO;

		[SerializeField]
		private GameObject money300GO;

		private GameObject GrandFatherGO => grandFatherGO;
		private GameObject GrandMotherGO => grandMotherGO;
		private GameObject Money100GO => money100GO;
		private GameObject Money200GO => money200GO;
		private GameObject Money300GO => money300GO;

		private AudioSource AudioSource { get; set; }

		/// <summary>
		/// Last amount from PlayerMoneyChangedAsObservable; it is 0 until the first change and is
		/// read by the voice callback at play time.
		/// </summary>
		private int AddedMoney { get; set; }

		protected override void Start()
		{
			AudioSource = GetComponent<AudioSource>();

			this.GetPresenter<IPlayerInventoryPresenter>().PlayerMoneyChangedAsObservable
				.Subscribe(money =>
				{
					AddedMoney = money;

					// 100 selects Money100GO and 200 selects Money200GO; any other amount, such as
					// 300 or 50, falls through to Money300GO.
					this.GetPresenter().GetPlayableDirector(TimelineName.MapGoodMoney.GoodMoney)
				.SetReferenceValueByPlayableAssetName("Money", AddedMoney == 100 ? Money100GO :
				AddedMoney == 200 ? Money200GO : Money300GO);
				})
				.AddTo(this);

			this.GetPresenter()
				.StartedAsObservable
				.Subscribe(_ => OnStarted())
				.AddTo(this);

			base.Start();
		}

		private void OnStarted()
		{
			var personType = this.GetPresenter<IPlayerMasuMapPresenter>().GetCurrentPlayerMasuModel().GetAttribute<MasuAttributePerson>().Person;
			var playableDirector = this.GetPresenter()
				.GetPlayableDirector(TimelineName.MapGoodMoney.GoodMoney);
			// Any person other than GrandFather, not only a grandmother, binds GrandMotherGO.
			playableDirector.SetReferenceValueByPlayableAssetName("Character",
				personType == PersonType.GrandFather ? GrandFatherGO : GrandMotherGO);

			// Playable Played
			playableDirector.OnBehaviourPlayAsObservable()
				.Subscribe(_ => AudioSource.PlayOneShot(this.GetPresenter().GetMoneyVoice(personType, AddedMoney)));
		}
	}
}
