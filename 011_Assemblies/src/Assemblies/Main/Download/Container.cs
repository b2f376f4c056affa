using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Behaviours;
using ZennoVik.Libraries;
using ZennoVik.Settings;
using ZennoVik.UI;
using ZennoVik.UI.Menu;
using ZennoVik.Utilities;
using Models.Main;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Application = UnityEngine.Application;
using Color = UnityEngine.Color;

namespace Assemblies.Main.Download
{
	public class Container : ZennoVik.Assemblies.Core.Container
	{
		/// <summary>
		/// Prepare is blocked until a play area has been selected; its name keys every lookup
		/// below.
		/// </summary>
		static OnPrepareDelegate onPrepareDelegate = delegate
		{
			return !string.IsNullOrEmpty(SingletonMonoBehaviour<Top>.instance.selectedPavilionName);
		};

		private Progress progress;

		private bool loadedPavilion;

		private bool abortDownload;

		private DownloadableAsset.OnSuccessLoadDelegate _onSuccess = null;

		private DownloadableAsset.OnFailureLoadDelegate _onFailure = null;

		/// <summary>
		/// 314572800 bytes = 300 × 1024 × 1024, so 300 MiB must be free before a download starts.
		/// </summary>
		private const long FREE_STORAGE_SIZE_THRESHOLD = 314572800L;

		public Container()
		{
		}

		public override void Prepare()
		{
			// The check is added before base.Prepare, unlike the other components, so it is in
			// place when the base setup runs.
			onPrepareDelegateList.Add(onPrepareDelegate);
			base.Prepare();
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			// In the editor the scene opens directly and nothing is downloaded.
			if (Application.isEditor)
			{
				SceneManager.LoadScene(SingletonMonoBehaviour<Top>.instance.selectedPavilionName);
			}
			else if (Caching.ready)
			{
				var assetArchiveList = ResourceInformationList.instance.Filter(ResourceInformation.LoadType.AssetArchive, SingletonMonoBehaviour<Top>.instance.selectedPavilionName);
				var assetBundleList = ResourceInformationList.instance.Filter(ResourceInformation.LoadType.AssetBundle, SingletonMonoBehaviour<Top>.instance.selectedPavilionName);

				// The scene opens with no download when the area has no packs, or when both stored
				// versions for this area and language are at or above the configured ones.
				if ((assetArchiveList.Count == 0 && assetBundleList.Count == 0) ||
				    (DAO.Prefs.GameDataMain.GetLoadedAssetArchiveVersion(SingletonMonoBehaviour<Top>.instance.selectedPavilionName, I18N.currentLanguage) >=
				     SettingAbstract<JALVIVIASetting>.instance.assetArchiveVersion &&
				     DAO.Prefs.GameDataMain.GetLoadedAssetBundleVersion(SingletonMonoBehaviour<Top>.instance.selectedPavilionName, I18N.currentLanguage) >=
				     SettingAbstract<JALVIVIASetting>.instance.assetBundleVersion))
				{
					SceneManager.LoadScene(SingletonMonoBehaviour<Top>.instance.selectedPavilionName);
				}
				else if (FREE_STORAGE_SIZE_THRESHOLD > NativeDevice.GetAvailableStorageSize())
				{
					var message = I18N.GetString("Dialog.StorageMinimizationError.Message");
					var title = I18N.GetString("Dialog.StorageMinimizationError.Title");
					var btnPositive = I18N.GetString("Dialog.StorageMinimizationError.ButtonPositive");
					ZennoVik.UI.Dialog.Container.OnSingleTapButtonDelegate onSingleTapButtonDelegate = delegate
					{
						// The only way out is to close this screen; nothing is downloaded.
						Root.instance.HideContainer<Container>();
						return true;
					};
					Vector2? btnPositiveSize = new Vector2(60, 30);
					Color? bgColor = Color.black;
					ZennoVik.Utilities.UI.ShowDialog(message, title, btnPositive, "", onSingleTapButtonDelegate, null, null, bgColor, 0.75f,
						60, 75, 60, btnPositiveSize);
				}
				else
				{
					Instantiate<Background>();
					progress = Instantiate<Progress>();
					// One step per pack of either type, so the bar fills only after every archive
					// and bundle succeeds.
					progress.InitializeCount(assetArchiveList.Count + assetBundleList.Count);
					Instantiate<Character>();
					Instantiate<NowLoading>();

					while (null == progress || !progress.performed) yield return new WaitForSeconds(0.1f);
					InitializeDownloadableAssetDelegate();
					// Both coroutines run side by side and share the same success and failure
					// callbacks.
					StartCoroutine(DownloadAssetArchiveCoroutine(assetArchiveList));
					StartCoroutine(DownloadAssetBundleCoroutine(assetBundleList));
				}
			}
		}

		private void InitializeDownloadableAssetDelegate()
		{
			_onSuccess = delegate
			{
				// Once a failure is seen, late successes neither move the bar nor open the scene.
				if (abortDownload) return;

				progress.Proceed();
				// loadedPavilion keeps the versions from being written and the scene from loading
				// twice if extra callbacks arrive.
				if (progress.hasFinished && !loadedPavilion)
				{
					loadedPavilion = true;
					FlurryManager.logEvent("Download:" + SingletonMonoBehaviour<Top>.instance.selectedPavilionName + ":Success");
					// Versions are stored only after every pack has succeeded, so an interrupted
					// download is fully retried next time.
					DAO.Prefs.GameDataMain.PutLoadedAssetArchiveVersion(SingletonMonoBehaviour<Top>.instance.selectedPavilionName, I18N.currentLanguage,
						SettingAbstract<JALVIVIASetting>.instance.assetArchiveVersion);
					DAO.Prefs.GameDataMain.PutLoadedAssetBundleVersion(SingletonMonoBehaviour<Top>.instance.selectedPavilionName, I18N.currentLanguage,
						SettingAbstract<JALVIVIASetting>.instance.assetBundleVersion);
					SceneManager.LoadScene(SingletonMonoBehaviour<Top>.instance.selectedPavilionName);
				}
			};
			_onFailure = delegate(DownloadableAsset da, string errorMessage)
			{
				// Only the first failure logs and shows a dialog; abortDownload then stops both
				// coroutines from starting further loads.
				if (abortDownload) return;

				abortDownload = true;
				FlurryManager.logEvent("Download:" + SingletonMonoBehaviour<Top>.instance.selectedPavilionName + ":Failure", new Hashtable { { "errorMessage", errorMessage } });
				string title = I18N.GetString("Download.Error.Title");
				ZennoVik.Utilities.UI.ShowDialog(I18N.GetString("Download.Error.Message"), title, I18N.GetString("Download.Error.ButtonPositive"), string.Empty,
				(delegate
				{
					// The menu is reactivated before this screen is hidden, so it takes input
					// again once the dialog closes.
					ZennoVik.UI.Menu.Container.instance.Reactivate();
					Root.instance.HideContainer<Container>();
					return true;
				}));
			};
		}

		private IEnumerator DownloadAssetArchiveCoroutine(
			System.Collections.Generic.List<ResourceInformation> assetArchiveList)
		{
			foreach (var ri in assetArchiveList)
			{
				var assetArchive = new AssetArchive(ri);
				// The abort flag is checked before each load, so packs queued after a failure are
				// skipped.
				if (abortDownload)
				{
					Root.instance.HideContainer<Container>();
					yield break;
				}
				assetArchive.Load(_onSuccess, _onFailure);
				yield return new WaitForSeconds(0.001f); // 先に Progress を表示してもらう為
			}
		}

		private IEnumerator DownloadAssetBundleCoroutine(
			System.Collections.Generic.List<ResourceInformation> assetBundleList)
		{
			foreach (var ri in assetBundleList)
			{
				var assetBundle = new ZennoVik.Libraries.AssetBundle(ri);
				if (abortDownload)
				{
					Root.instance.HideContainer<Container>();
					yield break;
				}
				assetBundle.Load(_onSuccess, _onFailure);
				yield return new WaitForSeconds(0.001f); // 先に Progress を表示してもらう為
			}
		}
	}
}
