/*
 * Abstract base for downloadable resources. It holds the ResourceInformation that describes one
 * resource and string-keyed maps of the Unity objects loaded for it: generic objects, materials,
 * textures, audio clips and animation GameObjects. LoadByLoadType picks the concrete loader from
 * ri.loadType and hands it the callbacks. InitializeExtensionList derives the file suffixes to
 * fetch from ri.resourceType. Dispose destroys every Unity object still held in the maps and then
 * drops the maps, so the instance cannot be reused afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UniRx;

namespace ZennoVik.Libraries
{
	/// <summary>
	/// 素材のダウンロードを扱う抽象クラス
	/// </summary>
	public abstract class DownloadableAsset : IDisposable
	{
		#region Declaration

		/// <summary>
		/// Limits shared with derived loaders: 3 attempts, at most 5 simultaneous connections, and
		/// a 30-second timeout.
		/// </summary>
		protected const int		 RETRY_COUNT = 3;					// リトライ回数
		protected const int		 MAXIMUM_PARALLEL_CONNECTION = 5;	// 並列接続最大数
		protected const float	 TIMEOUT_THRESHOLD = 30f;			// タイムアウト秒数

		protected ResourceInformation _ri;		// リソース情報
		
		public ResourceInformation ri
		{
			get { return this._ri; }
			set
			{
				if (this._ri != value) {
					this._ri = value;
				}
			}
		}
		
		protected Dictionary<string, UnityEngine.Object>	_objectMap = new Dictionary<string, UnityEngine.Object>();	// オブジェクトマップ
		public Dictionary<string, UnityEngine.Object> objectMap
		{
			get { return this._objectMap; }
			set
			{
				if (this._objectMap != value) {
					this._objectMap = value;
				}
			}
		}

		protected Dictionary<string, Material>	_materialMap = new Dictionary<string, Material>();	// Materialマップ
		public Dictionary<string, Material> materialMap
		{
			get { return this._materialMap; }
			set
			{
				if (this._materialMap != value) {
					this._materialMap = value;
				}
			}
		}
		
		protected Dictionary<string, Texture2D>	_textureMap = new Dictionary<string, Texture2D>();	// テクスチャマップ
		public Dictionary<string, Texture2D> textureMap
		{
			get { return this._textureMap; }
			set
			{
				if (this._textureMap != value) {
					this._textureMap = value;
				}
			}
		}
		
		protected Dictionary<string, AudioClip>	_audioClipMap = new Dictionary<string, AudioClip>();	// 音声クリップマップ
		public Dictionary<string, AudioClip> audioClipMap
		{
			get { return this._audioClipMap; }
			set
			{
				if (this._audioClipMap != value) {
					this._audioClipMap = value;
				}
			}
		}
		
		protected Dictionary<string, GameObject>	_goSSAnimeMap = new Dictionary<string, GameObject>();	// SSアニメン情報マップ
		public Dictionary<string, GameObject> goSSAnimeMap
		{
			get { return this._goSSAnimeMap; }
			set
			{
				if (this._goSSAnimeMap != value) {
					this._goSSAnimeMap = value;
				}
			}
		}

		protected List<string>	_extensionList = new List<string>();		// 拡張子リスト

		#endregion // Declaration
		
		#region コンストラクタ/デストラクタ
		
		protected DownloadableAsset() {}

		#endregion

		#region Method
		
		/// <summary>
		/// Requires ri to be set first. It appends rather than replacing, so a second call would
		/// list each extension twice. Example: a RawImage with hasMask true yields ".png" and
		/// ".mask.png". Resource types not listed in the switch add nothing.
		/// </summary>
		protected void InitializeExtensionList() {
			if (this._extensionList == null) {
				this._extensionList = new List<string>();
			}
			
			switch(this.ri.resourceType) {
				case ResourceInformation.ResourceType.SpriteSheet:
				case ResourceInformation.ResourceType.RawImage:
					this._extensionList.Add(".png");
					if (this.ri.hasMask) { this._extensionList.Add(".mask.png"); }
					break;
				case ResourceInformation.ResourceType.AudioItem:
					this._extensionList.Add(".mp3");
					break;
				case ResourceInformation.ResourceType.Animation:
					this._extensionList.Add(".prefab");
					break;
			}
		}
		
		public static void LoadByLoadType(ResourceInformation ri,
			OnSuccessLoadDelegate onSuccess,
			OnFailureLoadDelegate onFailure = null,
			bool downloadOnly = false,
			bool force = false
		) {
			// Builds the loader matching the load type and passes all four arguments through
			// unchanged. Any other loadType falls through, and neither callback is invoked.
			switch (ri.loadType) {
				case ResourceInformation.LoadType.AssetArchive:
					AssetArchive aa = new AssetArchive (ri);
					aa.Load (onSuccess, onFailure, downloadOnly, force);
					break;
				case ResourceInformation.LoadType.AssetBundle:
					AssetBundle ab = new AssetBundle (ri);
					ab.Load (onSuccess, onFailure, downloadOnly, force);
					break;
			}
		}
		
		/// <summary>
		/// Polls once per frame until Caching.ready becomes true. It then emits that frame's count
		/// once and completes, so subscribers can defer work until the cache is usable.
		/// </summary>
		public static IObservable<long> IsReadyCacheAsObservable() {
			return Observable
				.EveryUpdate()
				.Where<long> (_ => Caching.ready)
				.Take<long>(1)
				.AsObservable<long>();
		}

		#endregion // Method
        
		#region インターフェース:IDisposable
		public virtual void Dispose() {
			// UIのマネージャーなどでアセットを開放すると元に戻らない不具合への対処の為、オブジェクトの開放を行う。
			
			if (this.objectMap != null) {
				// The keys are copied first because writing map[key] while enumerating the
				// dictionary itself would invalidate the enumeration.
				List<string> keys = new List<string>(this.objectMap.Keys);
				foreach (string key in keys) {
					UnityEngine.Object.Destroy (this.objectMap[key]);
					this.objectMap[key] = null;
				}
				// Nulling the map means later reads of objectMap return null. Any code touching
				// the maps after Dispose must therefore check for null.
				this.objectMap = null;
			}
			
			if (this.textureMap != null) {
				List<string> keys = new List<string>(this.textureMap.Keys);
				foreach (string key in keys) {
					UnityEngine.Object.Destroy (this.textureMap[key]);
					this.textureMap[key] = null;
				}
				this.textureMap = null;
			}
			
			if (this.materialMap != null) {
				List<string> keys = new List<string>(this.materialMap.Keys);
				foreach (string key in keys) {
					UnityEngine.Object.Destroy (this.materialMap[key]);
					this.materialMap[key] = null;
				}
				this.materialMap = null;
			}

			if (this.audioClipMap != null) {
				List<string> keys = new List<string>(this.audioClipMap.Keys);
				foreach (string key in keys) {
					UnityEngine.Object.Destroy (this.audioClipMap[key]);
					this.audioClipMap[key] = null;
				}
				this.audioClipMap = null;
			}
			
			if (this.goSSAnimeMap != null) {
				List<string> keys = new List<string>(this.goSSAnimeMap.Keys);
				foreach (string key in keys) {
					UnityEngine.Object.Destroy (this.goSSAnimeMap[key]);
					this.goSSAnimeMap[key] = null;
				}
				this.goSSAnimeMap = null;
			}
		}
		#endregion

		#region 列挙体/デリゲート

		/// <summary>
		/// ダウンロード結果
		/// </summary>
		protected enum DownloadStatus {
			Success = 1,	// 成功
			Failure = 2,	// 失敗
			Timeout = 3,	// タイムアウト
			Exists = 4		// 既存
		}

		/// <summary>
		/// ダウンロード完了時のデリゲート
		/// </summary>
		protected delegate void OnDownloadCompleteDelegate(DownloadStatus downloadStatus, string errorMessage);

		/// <summary>
		/// 読み込み失敗時のデリゲート
		/// </summary>
		public delegate void OnFailureLoadDelegate(DownloadableAsset da, string errorMessage);

		/// <summary>
		/// 読み込み成功時のデリゲート
		/// </summary>
		public delegate void OnSuccessLoadDelegate(DownloadableAsset da);

		#endregion
	}
}
