/*
 * Runs a child-lock dialog: the singleton container picks one target star colour, builds content
 * that names it with one star button per colour, and counts taps in correctCount and
 * incorrectCount. Content reads the chosen colour back through Container.instance. Three correct
 * taps run DidUnlock, which calls onUnlock and hides the container; three incorrect taps close it
 * through the content's close button.
 */
using UnityEngine;
using System.Collections.Generic;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik
{
	namespace UI
	{
		namespace ChildLock
		{
			public class Container : Assemblies.Core.Container
			{
				/// <summary>
				/// NONE (0) is left out of starColorList, so it is never picked; TextColor's
				/// prepare check rejects it.
				/// </summary>
				public enum StarColor
				{
					NONE = 0,
					Pink = 1,
					Blue = 2,
					Yellow = 3
				};

				/// <summary>
				/// Shared by every instance and reshuffled on each prepare, so its current order
				/// also decides which colour each ButtonStar gets in Content.
				/// </summary>
				public static List<StarColor> starColorList = new List<StarColor>{
					StarColor.Pink,
					StarColor.Blue,
					StarColor.Yellow
				};

				public delegate void OnShowDelegate();
				public delegate void OnUnlockDelegate();
				public delegate void OnHideDelegate();

				public OnShowDelegate onShow = null;
				public OnUnlockDelegate onUnlock = null;
				public OnHideDelegate onHide = null;

				const int CORRECT_COUNT_THRESHOLD = 3;
				const int INCORRECT_COUNT_THRESHOLD = 3;

				int _correctCount = 0;
				public int correctCount
				{
					get { return _correctCount; }
					// Every assignment of 3 or more calls DidUnlock again.
					set
					{
						_correctCount = value;
						if(Container.CORRECT_COUNT_THRESHOLD <= _correctCount)
						{
							DidUnlock();
						}
					}
				}

				int _incorrectCount = 0;
				public int incorrectCount
				{
					get { return _incorrectCount; }
					// Reaching 3 closes the dialog through the close button created in
					// Content.Perform, so content must already exist when this is set.
					set
					{
						_incorrectCount = value;
						if(Container.INCORRECT_COUNT_THRESHOLD <= _incorrectCount)
						{
							content.buttonClose.DoClose();
						}
					}
				}

				public StarColor starColor = StarColor.Pink;

				/// <summary>
				/// Set in Awake, so it holds the most recently awakened ChildLock container.
				/// </summary>
				static Container _instance = null;
				public static Container instance
				{
					get { return _instance; }
				}

				Content content = null;

				public override void Awake()
				{
					Container._instance = this;
				}

				public override void Prepare()
				{
					Assemblies.Core.Root.currentRoot.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, () =>
					{
						Assemblies.Core.Root.currentRoot.HideContainer<Container>();
						return true;
					});

					base.Prepare();

					// A false result holds preparation back while onUnlock is unset; otherwise the
					// target colour is chosen here.
					onPrepareDelegateList.Add(() =>
					{
						if(null == onUnlock)
						{
							return false;
						}
						
						DeterminateStarColor();
						
						return true;
					});
				}

				public override System.Collections.IEnumerator Perform()
				{

					// Perform builds the content once the base Perform finishes. Unlocking is left
					// to the star taps.
					yield return StartCoroutine(base.Perform());
					
					content = Instantiate<Content>();
				}

				/// <summary>
				/// Runs an "Unlock" sequence: wait 0.5 s, call onUnlock, then hide this container.
				/// </summary>
				public void DidUnlock()
				{
					FlurryManager.logEvent("ChildLock:Correct");
					
					sequence.InitOrLoad("Unlock", false, -1).Wait(0.5f).Add(() =>
					{
						onUnlock();
					}).Add(() =>
					{
						Assemblies.Core.Root.currentRoot.HideContainer<Container>();
					}).Run();
				}
				
				void DeterminateStarColor()
				{
					// Shuffling also reorders the buttons Content builds; e.g. Yellow, Pink, Blue
					// gives Yellow index 0.
					starColorList.Shuffle();
					
					starColor = starColorList.GetRandom();
				}
			}

			public class Content : Image, IAssemblySprite
			{
				ButtonClose _buttonClose = null;
				public ButtonClose buttonClose
				{
					get { return _buttonClose; }
				}

				public override void Prepare()
				{
					base.Prepare();

					onPrepareDelegateList.Add(() =>
					{
						return true;
					});
				}

				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());

					FlurryManager.logEvent("ChildLock:View");

					// Kept so the incorrectCount setter can close the dialog.
					_buttonClose = Instantiate<ButtonClose>();

					Instantiate<ContentTitle>();

					Instantiate<TextTap>();

					TextColor textColor = Instantiate<TextColor>();
					// Copies the target colour chosen in DeterminateStarColor into the label.
					textColor.starColor = Container.instance.starColor;

					int index = 0;
					// One ButtonStar per listed colour in the list's current shuffled order, with
					// index 0, 1, 2 in that order.
					foreach(var starColor in Container.starColorList)
					{
						ButtonStar buttonStar = Instantiate<ButtonStar>();
						buttonStar.index = index;
						buttonStar.starColor = starColor;

						index++;
					}
				}
			}

			public class ContentTitle : Image, IAssemblySprite
			{
				public override void Prepare()
				{
					base.Prepare();
					
					onPrepareDelegateList.Add(() =>
					{
						return true;
					});
				}
				
				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());
				}
			}

			public class TextColor : Image, IAssemblySprite
			{
				public Container.StarColor starColor = Container.StarColor.Pink;

				public TextColor()
				{
				}

				public override void Prepare()
				{
					base.Prepare();

					onPrepareDelegateList.Add(() =>
					{
						if(0 == (int) starColor)
						{
							return false;
						}

						// Builds the image name from the enum name: Yellow gives text_yellow.
						imageName = "text_{0}".Sprintf(starColor.ToString().ToLower());
						
						return true;
					});
				}

				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());
				}
			}

			public class TextTap : Image, IAssemblySprite
			{
				public override void Prepare()
				{
					base.Prepare();
					
					onPrepareDelegateList.Add(() =>
					{
						return true;
					});
				}
				
				public override System.Collections.IEnumerator Perform()
				{
					yield return StartCoroutine(base.Perform());
				}
			}
		}
	}
}
