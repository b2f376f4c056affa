/*
 * Root of the Pavilion03 screens. It keeps a static reference to itself and forwards key events
 * every frame. On Perform it records a play count and shows the title container. Containers
 * register ConfirmBackToTitle as their Escape handler, which asks through a localized dialog
 * whether to return to the title. PerformBackToMainScene leaves this pavilion for the main menu.
 */
using System.Collections;
using Assemblies.Common.Transition;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.UI.Dialog;
using ZennoVik.Utilities;
using ZennoVik.Utilities.Extensions;
using static ZennoVik.Utilities.Sequence;
using Models.Main;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Legacy.Common;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assemblies.Pavilion03
{
  public class Root : TransitionRoot<Assemblies.Common.Transition.Container>
  {
	/*** constants ***/
	public const string COMMON_RESOURCE_PREFIX = "Pavilion03/Common/";

	/*** variables ***/
	private static Root _instance = null;

	/***********************************************************************/
	/*                                                                     */
	/*  Instance methods                                                   */
	/*                                                                     */
	/***********************************************************************/
	public static Root instance
	{
	  get{ return _instance; }
	}

	public void Update()
	{
	  // Registered key handlers, such as each container's Escape handler, are invoked from here
	  // once per frame.
	  keyEventManager.InvokeKeyEvent();
	}

	public override void Awake()
	{
	  base.Awake();

	  // This is set after base.Awake, so instance is null until this Awake has run.
	  _instance = this;

	  FlurryManager.logEvent("Launch:Pavilion:03");
	}

	public override void Prepare()
	{
	  base.Prepare();
	}

	public override IEnumerator Perform()
	{
	  yield return StartCoroutine(base.Perform());

	  Utility.API.SendCountPlay(515);

	  ShowContainer<Title.Container>();
	}

	// タイトルに戻るかどうかを確認する.
	public bool ConfirmBackToTitle<T>() where T : ZennoVik.Assemblies.Core.Container
	{
	  FlurryManager.logEvent("View:Pavilion03:Pause");

	  var message = I18N.GetString("Dialog.BackToTitle.Message");
	  var title = I18N.GetString("Dialog.BackToTitle.Title");
	  var positiveLabel = I18N.GetString("Dialog.BackToTitle.ButtonPositive");
	  var negativeLabel = I18N.GetString("Dialog.BackToTitle.ButtonNegative");

	  ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate onSingleTapPositive = () => {
		FlurryManager.logEvent("Action:Tap:Pavilion03:Pause:Positive");

		ToggleContainer<Title.Container, T>();

		return true;
	  };

	  ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate onSingleTapNegative = () => {
		FlurryManager.logEvent("Action:Tap:Pavilion03:Pause:Negative");
		
		// ダイアログを削除する.
		HideContainer<ZennoVik.UI.Dialog.Container>();

		return true;
	  };

	  ZennoVik.Utilities.UI.ShowDialog(
		textMessage: message,
		textTitle: title,
		textButtonPositive: positiveLabel,
		textButtonNegative: negativeLabel,
		onSingleTapButtonPositive: onSingleTapPositive,
		onSingleTapButtonNegative: onSingleTapNegative,
		onSingleTapButtonClose: null,
		backgroundColor: Color.black,
		backgroundAlpha: .75f
	  );

	  return true;
	}

	// シーンを呼び出す.
	public bool PerformBackToMainScene()
	{
	  // Sets the main scene's launch mode to Menu before loading the PretendPrefecture project;
	  // the method always returns true.
	  Top.instance.launchMode = Top.LaunchMode.Menu;

	  PavilionLoader.Load(ProjectName.PretendPrefecture);

	  return true;
	}
  }
}
