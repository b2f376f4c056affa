/*
 * Drives the smile-count result screen. It plays an intro, slides the served customers past,
 * tallies smiles and picks sounds by score. It then saves the best score and either moves to the
 * reward screen or shows the end buttons. Control runs Perform → DoCount → CustomerPanel.Slide →
 * EndCount → EndResult, and the static instance lets child parts call back into it. smileList and
 * result collect the counted smiles, which EndCount later lifts and scores.
 */
using ZennoVik.Assemblies.Core;
using ZennoVik.Utilities;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using Models.Pavilion06.Entity;
using Models.Pavilion06;
using DAO.Prefs;
using UnityEngine;
using System.Collections;
using static ZennoVik.Assemblies.Base;
using System.Collections.Generic;

namespace Assemblies.Pavilion06.SellResult
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Set in Awake, so instance is null until a container has awoken and afterwards points at
		/// the latest one.
		/// </summary>
		static Container _instance = null;

		CustomerPanel customerPanel;
		SmileResult result;
		ButtonHome buttonHome;
		ButtonEnd buttonEnd;
		ButtonReplay buttonReplay;
		AdvertiseParent advertise;
		List<ImgSmile> smileList = new List<ImgSmile> ();


		public new static Container instance
		{
			get
			{
				return _instance;
			}
		}



		// 読み込み前の初期化
		public override void Awake ()
		{
			_instance = this;
		}



		// 読み込み
		public override void Prepare ()
		{
			AddPrepareSpriteSheet ("Pavilion06/SellOrder/Customer");
			AddPrepareSpriteSheet ("Pavilion06/SellResult/Parts01");

			base.Prepare ();
			
			onPrepareDelegateList.Add (() =>
 				{
					// Escape asks the root to confirm a return to the title, the same call the
					// home button makes.
					Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);
					return true;
				});
		}



		// 初期化と演出
		public override IEnumerator Perform ()
		{
			yield return base.Perform ();

			SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent (GoogleAnalyticsManager.EventAction.View, "Pavilion:06:Crew:GameResult", 0);

			// Only the home button exists during counting. The end and replay buttons are created
			// later in EndResult, so ActivateEndButtons and DeactivateEndButtons must not run
			// before then.
			buttonHome = Instantiate<ButtonHome> ();
			Instantiate<Background> ();
			customerPanel = Instantiate<CustomerPanel>();
            result = Instantiate<SmileResult>();
			Instantiate<SmileCountStartText>();
			SmileCountStartText2 countStartText = Instantiate<SmileCountStartText2>();

			// Intro order: first voice, then the counts and start text, second voice, hide the
			// text, whistle, and DoCount once the whistle ends. Each voice and sound is awaited
			// before the next step.
			sequence
				.InitOrLoad ("Init")
				.Wait (1f)
				.PlayVoice ("Pavilion06/SellResult/VO_mc_smile_start")
				.Wait (1f)
				.WaitForFinishPlayVoice ()
				.Wait (1f)
				.Add (() =>
					{
						result.ShowCounts ();

						countStartText.Show();
					})
				.Wait (1f)
				.PlayVoice ("Pavilion06/SellResult/VO_mc_smile_start02")
				.Wait (1f)
				.WaitForFinishPlayVoice ()
				.Add (() =>
					{
						countStartText.Hide();
					})
				.PlaySE ("Pavilion06/SellResult/SE_whistle")
				.Wait (1f)
				.WaitForFinishPlaySE ()
				.Add (() =>
					{
						DoCount ();
					})
				.Run ();
		}



		public void DoCount ()
		{
			// Slides only if some customer completed an item, which is the same filter
			// CustomerPanel uses to create customers; with none, scoring goes straight to
			// EndCount.
			foreach (Models.Pavilion06.Entity.Customer _customer in Models.Pavilion06.SellOrder.instance.customerList)
			{
				if (_customer.completedItemNoList.Count > 0)
				{
					customerPanel.Slide ();
					return;
				}
			}

			EndCount ();
		}



		/// <summary>
		/// Keeps the smile for EndCount's lift and returns whatever result.Add returns.
		/// </summary>
		public int DoSmileAdd (ImgSmile smile)
		{
			smileList.Add (smile);

			return result.Add ();
		}



		public void EndCount ()
		{
			sequence
				.InitOrLoad ("EndCount")
				.Wait (1f)
				.Add (() =>
					{
						// Every smile recorded through DoSmileAdd moves 150 on Y over 0.5 s.
						foreach (ImgSmile smile in smileList)
						{
							smile.MoveByY (150f, 0.5f, EaseType.easeOutSine);
						}

						result.Show ();

						// Sound choice, checked in order: 0 smiles gives nosmile, beating a stored
						// best that is not -1 gives cheer_03, under 10 gives cheer_01, and
						// anything else gives cheer_02. For example, 12 smiles against a best of
						// 15 gives cheer_02, and 5 against a best of 3 gives cheer_03.
						if (result.smileNum == 0)
						{
							ResourceLoader.instance.PlaySE ("Pavilion06/SellResult/SE_nosmile");
						}
						else if (GameDataPavilion06.GetMaxSmileNum () != -1 && result.smileNum > GameDataPavilion06.GetMaxSmileNum ())
						{
							ResourceLoader.instance.PlaySE ("Pavilion06/SellResult/SE_cheer_03");
						}
						else if (result.smileNum < 10)
						{
							ResourceLoader.instance.PlaySE ("Pavilion06/SellResult/SE_cheer_01");
						}
						else
						{
							ResourceLoader.instance.PlaySE ("Pavilion06/SellResult/SE_cheer_02");
						}

						// Confetti and the result voice appear only when at least one smile was
						// counted.
						if (result.smileNum > 0)
						{
							Instantiate<ParticleConfetti>();

							ResourceLoader.instance.PlayVoice ("Pavilion06/SellResult/VO_mc_smile_result");
						}
					})
				.Wait (1f)
				.WaitForFinishPlayVoice ()
				.Add (() =>
					{
						// The wait that follows is sized when the chain is built, not when this
						// step runs: 1 s with smiles, 0.1 s without.
						if (result.smileNum > 0)
						{
							// BGM is silenced while the jingle plays, and the next step sets it
							// back to full.
							AudioSource bgm = ResourceLoader.instance.GetAudioSource ("BGM");
							bgm.volume = 0f;
							ResourceLoader.instance.PlaySE ("Pavilion06/Common/SE_jingle_take01");
						}
					})
				.Wait(result.smileNum > 0 ? 1f : 0.1f)
				.WaitForFinishPlaySE ()
				.Add (() =>
					{
						AudioSource bgm = ResourceLoader.instance.GetAudioSource ("BGM");
						// Volume returns to 1 on every path, even when it was never lowered.
						bgm.volume = 1f;

						// The best is compared before EndResult stores the new score, so a stored
						// -1 never produces the record notice.
						if (GameDataPavilion06.GetMaxSmileNum () != -1 && result.smileNum > GameDataPavilion06.GetMaxSmileNum ())
						{
							SmileUpdateNotice notice = Instantiate<SmileUpdateNotice>();

							sequence
								.InitOrLoad ("MaxSmileUpdate")
								.PlayVoice ("Pavilion06/SellResult/VO_mc_smile_end_newrecord")
								.Wait (1f)
								.WaitForFinishPlayVoice ()
								.Add (() =>
									{
										notice.Hide ();
									})
								.Wait (1f)
								.Add (() =>
									{
										EndResult ();
									})
								.Run ();
						}
						else if (result.smileNum == 0)
						{
							sequence
								.InitOrLoad ("NoSmile")
								.PlayVoice ("Pavilion06/SellResult/VO_mc_smile_end_nosmile")
								.Wait (1f)
								.WaitForFinishPlayVoice ()
								.Add (() =>
									{
										EndResult ();
									})
								.Run ();
						}
						else
						{
							EndResult ();	
						}
					})
				.Run ();
		}



		void EndResult()
		{
			sequence
				.InitOrLoad("EndResult")
				.Wait(1.5f)
				.WaitForFinishPlaySE()
				.Wait(1.5f)
				.Add(() =>
					{
						// The score is saved only here, after EndCount's record comparison has
						// already used the previous best.
						GameDataPavilion06.PutMaxSmileNum(result.smileNum);

						// If the stamp call returns true, play moves to the reward screen with its
						// get animation flagged; otherwise the end voice plays and the advert, end
						// and replay buttons appear.
						if (GameDataPavilion06.AddStamp())
						{
							Models.Pavilion06.Reward.instance.isPlayGetAnimation = true;
							Root.instance.ToggleContainer<Assemblies.Pavilion06.Reward.Container, Container>();
						}
						else
						{
							ResourceLoader.instance.PlayVoice ("Pavilion06/Reward/VO_mc_gameend_macadventure");
					
							// advertise stays null until this point, which is why both advertise
							// toggles check for null.
							advertise = Instantiate<AdvertiseParent>();
							buttonEnd = Instantiate<ButtonEnd>();
							buttonReplay = Instantiate<ButtonReplay>();
						}
					})
				.Run ();
		}



		public void ActivateAdvertise()
		{
			if (advertise != null)
			{
				advertise.ActivateAdvertise();
			}
		}



		public void DeactivateAdvertise()
		{
			if (advertise != null)
			{
				advertise.DeactivateAdvertise();
			}
		}



		public void ActivateEndButtons()
		{
			// There are no null checks here: buttonEnd and buttonReplay stay null until
			// EndResult's else branch creates them.
			buttonHome.eventReceivable = true;
			buttonEnd.eventReceivable = true;
			buttonReplay.eventReceivable = true;
		}



		public void DeactivateEndButtons()
		{
			buttonHome.eventReceivable = false;
			buttonEnd.eventReceivable = false;
			buttonReplay.eventReceivable = false;
		}



		public void ToggleTitle()
		{
			Root.instance.ToggleContainer<Assemblies.Pavilion06.Title.Container, Container>();
		}



		public void ToggleSellOrder()
		{
			// Restarts the selling game by swapping back to the SellOrder container through the
			// root.
			Root.instance.ToggleContainer<Assemblies.Pavilion06.SellOrder.Container, Container>();
		}
	}
}
