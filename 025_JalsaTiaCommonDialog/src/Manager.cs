using System;
using UnityEngine.SceneManagement;

namespace JalsaTia.Common.Dialog
{
	public enum Type
	{
		Normal,
		YesOnly,
		Error,
		Small,
		TwoButtons,
	}

	public class Manager
	{
		public const string SCENE_NAME = "Common_Dialog_Legacy";
		private static Manager instance;

		public Manager()
		{
			// Any new Manager replaces the shared instance, so callers holding an older one
			// configure a dialog that will not be read.
			Instance = this;
		}

		public static Manager Instance
		{
			get
			{
				if(instance == null)
				{
					instance = new Manager();
				}

				return instance;
			}
			private set => instance = value;
		}

		/// <summary>
		/// ダイアログ種別
		/// </summary>
		public Type Type { set; get; }

		/// <summary>
		/// ダイアログタイトル
		/// </summary>
		public string Title { set; get; }

		/// <summary>
		/// ダイアログメッセージ
		/// </summary>
		public string Message { set; get; }

		/// <summary>
		/// はいボタンラベル
		/// </summary>
		public string LabelButtonYes { set; get; }

		/// <summary>
		/// いいえボタンラベル
		/// </summary>
		public string LabelButtonNo { set; get; }

		/// <summary>
		/// ダイアログ表示アニメーション開始時に呼ばれる.
		/// </summary>
		public Action OnBeforeShow { set; get; }

		/// <summary>
		/// ダイアログ表示アニメーション完了時に呼ばれる.
		/// </summary>
		public Action OnAfterShow { set; get; }

		/// <summary>
		/// ダイアログ非表示アニメーション開始時に呼ばれる
		/// </summary>
		public Action OnBeforeHide { set; get; }

		/// <summary>
		/// ダイアログ非表示アニメーション完了時に呼ばれる.
		/// </summary>
		public Action OnAfterHide { set; get; }

		/// <summary>
		/// はいボタン押下時に呼ばれる.
		/// </summary>
		public Action OnClickButtonYes { set; get; }

		/// <summary>
		/// いいえボタン押下時に呼ばれる.
		/// </summary>
		public Action OnClickButtonNo { set; get; }
		
		/// <summary>
		/// 閉じるボタン押下時に呼ばれる.
		/// </summary>
		public Action OnClickButtonClose { set; get; }

		/// <summary>
		/// ダイアログを表示する.
		/// </summary>
		/// <param name="type"></param>
		public void Show(Type type = Type.Normal)
		{
			// Type must be set before the scene loads because Dialog.Start reads it once; titles,
			// labels and hooks must likewise be set beforehand.
			this.Type = type;
			// Loaded additively so the caller's scene stays underneath the overlay. Nothing
			// prevents a second load while one dialog is open.
			SceneManager.LoadSceneAsync(
				sceneName: SCENE_NAME,
				mode: LoadSceneMode.Additive);
		}

		/// <summary>
		/// ダイアログを非表示する.
		/// </summary>
		public void Hide()
		{
			// Only the scene is unloaded; titles, labels and hooks stay on the shared instance and
			// carry over to the next Show unless reset.
			SceneManager.UnloadSceneAsync(SCENE_NAME);
		}
	}
}
