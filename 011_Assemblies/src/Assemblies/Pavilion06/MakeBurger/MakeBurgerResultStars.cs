/*
 * Shows the result stars and animates them by score. The star created first waits in Prepare until
 * starNum is set. Its Perform then spawns two smaller, tilted side stars with doAnim off and runs
 * a sequence: wait for any voice, play the finish sound, then, by starNum, play a voice, animate
 * itself and switch on the side stars on a timer. Each side star's own Perform waits on its doAnim
 * flag and starts its sprite animation once the flag turns true.
 */
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using static ZennoVik.Utilities.Sequence;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Assemblies.Pavilion06.MakeBurger
{
	public class MakeBurgerResultStars : global::ZennoVik.Assemblies.Core.Image, IAssemblySprite
	{
		public enum StarNum
		{
			Zero,
			One,
			Two,
			Three,
			Unknown
		}

		public bool isBestScore;

		public StarNum starNum = StarNum.Unknown;

		/// <summary>
		/// True only on the star placed directly; the copies made in Perform clear it, so they take
		/// the else branch and spawn no further stars.
		/// </summary>
		private bool isBaseStar = true;

		/// <summary>
		/// Copies start with this false and wait on it; the base star never reads it, because its
		/// Perform takes the other branch.
		/// </summary>
		private bool doAnim = true;

		public override void Prepare()
		{
			base.Prepare();
			base.onPrepareDelegateList.Add(delegate
			{
				// Keeps the star unprepared until starNum has been moved off Unknown.
				if (starNum == StarNum.Unknown)
				{
					return false;
				}
				return true;
			});
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			if (isBaseStar)
			{
				// Side stars are offset 256 left or right and 72 down, tilted by ±10 degrees and
				// scaled to 0.8. Setting starNum to Two lets their own Prepare check pass; the
				// copies' Perform never reads the value.
				MakeBurgerResultStars star2 = Instantiate<MakeBurgerResultStars>();
				star2.isBaseStar = false;
				star2.doAnim = false;
				star2.position += new Vector2(-256f, -72f);
				star2.rotation = new Vector3(0f, 0f, 10f);
				star2.scale *= 0.8f;
				star2.starNum = StarNum.Two;
				MakeBurgerResultStars star3 = Instantiate<MakeBurgerResultStars>();
				star3.isBaseStar = false;
				star3.doAnim = false;
				star3.position += new Vector2(256f, -72f);
				star3.rotation = new Vector3(0f, 0f, -10f);
				star3.scale *= 0.8f;
				star3.starNum = StarNum.Two;
				sequence.InitOrLoad("Init").WaitForFinishPlayVoice().PlaySE("Pavilion06/MakeBurger/SE_mc_hamburger_workfinish")
					.Wait(0.25f)
					.Add(delegate
					{
						// Zero plays a voice with no animation; One also animates the base star;
						// Two animates it and lights the left star after 0.5 s; Three lights left
						// then right 0.5 s apart and skips its voice when isBestScore is true.
						// Unknown matches no case.
						switch (starNum)
						{
						case StarNum.Zero:
							ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_game_end_1star01");
							break;
						case StarNum.One:
							ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_game_end_1star02");
							SpriteAnimation.AddComponentTo(this, "star_anime_", 25);
							break;
						case StarNum.Two:
							SpriteAnimation.AddComponentTo(this, "star_anime_", 25);
							sequence.InitOrLoad("AddStar").Wait(0.5f).Add(delegate
							{
								star2.doAnim = true;
							})
								.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_game_end_2star")
								.Run();
							break;
						case StarNum.Three:
							SpriteAnimation.AddComponentTo(this, "star_anime_", 25);
							sequence.InitOrLoad("AddStar").Wait(0.5f).Add(delegate
							{
								star2.doAnim = true;
							})
								.Wait(0.5f)
								.Add(delegate
								{
									star3.doAnim = true;
								})
								.Add(delegate
								{
									if (!isBestScore)
									{
										ResourceLoader.instance.PlayVoice("Pavilion06/MakeBurger/VO_mc_hamburger_game_end_3star");
									}
								})
								.Run();
							break;
						}
					})
					.Run();
			}
			else
			{
				// Waits until doAnim turns true. A side star stays still until the base star's
				// AddStar sequence sets the flag, so with Zero or One it never animates.
				sequence.InitOrLoad("DoAnim").WaitForResult(() => doAnim).Add(delegate
				{
					SpriteAnimation.AddComponentTo(this, "star_anime_", 25);
				})
					.Run();
			}
		}
	}
}
