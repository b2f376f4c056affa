/*
 * Shows a picture on a UI item through uGUI. A type that implements IAssemblySprite gets a
 * UnityEngine.UI.Image filled from a sprite sheet, and one that implements IAssemblyRawImage gets
 * a RawImage filled from a single image; a type with both gets both. Prepare first attaches the
 * components, then hides them with a clear color and asks ResourceLoader for the image.
 * AfterPrepare adds a step that returns false until hasCompleteLoadImage is true, unless
 * skipWaitForLoadImage is set. Changing imageName or spriteSheetName later reloads through
 * LoadImage, which does nothing until the components exist, and OnDestroy frees the sprite or
 * texture itself only when resourceInformation is null.
 */
using UnityEngine;
using UnityEngine.UI;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Components;
using ZennoVik.Libraries;
using System;

namespace ZennoVik.Assemblies.Core
{
	public class Image : Graphic
	{
		private UnityEngine.UI.Image _uiSprite = null;
		private UnityEngine.UI.RawImage _uiRawImage = null;
		private ZennoVik.Assemblies.Components.SpriteSheet _ksSpriteSheet = null;
		private ZennoVik.Assemblies.Components.RawImage _ksRawImage = null;

		[SerializeField] private string _imageName = string.Empty;
		[SerializeField] private string _spriteSheetName = string.Empty;
		[SerializeField] private Vector2 _imageSize = Vector2.zero;
		[SerializeField] private UnityEngine.UI.Image.Type _spriteType = UnityEngine.UI.Image.Type.Simple;
		[SerializeField] private Vector4 _spriteBorder = Vector4.zero;
		[SerializeField] private bool _skipWaitForLoadImage = false;

		/// <summary>
		/// LoadImage sets this to false before each request, and this class never sets it to true,
		/// so it becomes true only through the public setter.
		/// </summary>
		private bool _hasCompleteLoadImage = false;

		public UnityEngine.UI.Image uiSprite 
		{ 
			get { return _uiSprite; } 
			set { if (_uiSprite != value) { _uiSprite = value; } } 
		}
		public UnityEngine.UI.RawImage uiRawImage 
		{ 
			get { return _uiRawImage; } 
			set { if (_uiRawImage != value) { _uiRawImage = value; } } 
		}
		public ZennoVik.Assemblies.Components.SpriteSheet ksSpriteSheet 
		{ 
			get { return _ksSpriteSheet; } 
			set { if (_ksSpriteSheet != value) { _ksSpriteSheet = value; } } 
		}
		public ZennoVik.Assemblies.Components.RawImage ksRawImage 
		{ 
			get { return _ksRawImage; } 
			set { if (_ksRawImage != value) { _ksRawImage = value; } } 
		}
		// 画像名
		public string imageName 
		{ 
			get { return _imageName; } 
			set 
			{
				if (_imageName != value) 
				{ 
					_imageName = value; 

					// Before Prepare has attached the uGUI components, this only stores the name,
					// because LoadImage skips a missing component; the second Prepare step loads
					// it later.
					LoadImage();
				} 
			} 
		}
		// スプライトシート名
		public string spriteSheetName 
		{ 
			get { return _spriteSheetName; } 
			set 
			{
				if (_spriteSheetName != value) 
				{
					_spriteSheetName = value; 

					// A sprite needs both names, so setting only the sheet name while imageName is
					// empty stores it and sends no request.
					LoadImage();
				} 
			} 
		}
		// 画像サイズ
		public Vector2 imageSize 
		{ 
			get { return _imageSize; } 
			set 
			{ 
				if (_imageSize != value) 
				{
					_imageSize = value; 
				} 
			} 
		}
		// 画像のタイプ(UnityEngine.UI.Imageのみ)
		public UnityEngine.UI.Image.Type spriteType 
		{ 
			get { return _spriteType; } 
			set 
			{ 
				if (_spriteType != value) 
				{ 
					_spriteType = value; 
				} 
			} 
		}
		// スプライトの枠線(UnityEngine.UI.Imageのみ)
		public Vector4 spriteBorder 
		{ 
			get { return _spriteBorder; } 
			set 
			{ 
				if (_spriteBorder != value) 
				{ 
					_spriteBorder = value; 
				} 
			} 
		}
		public bool skipWaitForLoadImage 
		{ 
			get { return _skipWaitForLoadImage; } 
			set 
			{ 
				if (_skipWaitForLoadImage != value) 
				{ 
					_skipWaitForLoadImage = value; 
				} 
			} 
		}
		public bool hasCompleteLoadImage 
		{ 
			get { return _hasCompleteLoadImage; } 
			set 
			{ 
				if (_hasCompleteLoadImage != value) 
				{ 
					_hasCompleteLoadImage = value; 
				} 
			} 
		}

		/// <summary>起動前処理.
		/// 
		/// </summary>
		public override void Awake()
		{
			// The check is on the runtime type, so a subclass that implements neither interface is
			// refused: its GameObject is queued for destruction and the exception ends Awake.
			if ( (this is IAssemblySprite) == false
			 &&	 (this is IAssemblyRawImage) == false
			)
			{
				GameObject.Destroy(this.gameObject);

				throw new ZennoVikException("Image 系 Assembly クラスは IAssemblySprite か IAssemblyRawImage を実装してください。");
			}
		}

		/// <summary>準備処理.
		/// 
		/// </summary>
		public override void Prepare()
		{
			base.Prepare();

			// The steps are appended after the ones base.Prepare added, so component attachment
			// runs before the load step below.
			this.onPrepareDelegateList.Add( () => 
				{
					// itemにコンポーネントをアタッチする
					this.InitializeImageComponent();

					return true;
				}
			);

			// Returns false while neither component exists. The color is set to clear so nothing
			// is drawn until ApplyColor writes the real tint. A sprite needs both the sheet and
			// image name, while a raw image needs only the image name.
			this.onPrepareDelegateList.Add( () => 
				{
					if ( null	== this.uiSprite
					 &&  null   == this.uiRawImage
					)
					{
						return false;
					}

					if (this is IAssemblySprite)
					{
						uiSprite.color = Color.clear;

						if (!string.IsNullOrEmpty(this.spriteSheetName) && !string.IsNullOrEmpty(this.imageName) )
						{
							this.LoadImageAsSprite();
						}
					}
					if (this is IAssemblyRawImage)
					{
						uiRawImage.color = Color.clear;

						if (!string.IsNullOrEmpty(this.imageName))
						{
							this.LoadImageAsRawImage();
						}
					}
					return true;
				}
			);
		}

		public override void AfterPrepare()
		{
			base.AfterPrepare();

			this.onAfterPrepareDelegateList.Add(() =>
				{
					// With skipWaitForLoadImage the step returns true at once; otherwise it
					// returns false for as long as hasCompleteLoadImage is false.
					if (true == this.skipWaitForLoadImage)
					{
						// 画像の読み込みをスキップするのでPrepareすぐ終了
						return true;
					}

					if (false == this.hasCompleteLoadImage)
					{
						return false;
					}

					return true;
				}
			);
		}

		/// <summary>イメージをロードする.
		/// 
		/// </summary>
		public void LoadImage()
		{
			// The flag is reset before the requests, so the AfterPrepare step waits again for the
			// new image. The two checks are separate ifs, so a type with both interfaces loads
			// both.
			this.hasCompleteLoadImage = false;

			if (this is IAssemblySprite && null != _uiSprite)
			{
				LoadImageAsSprite();
			}
			if (this is IAssemblyRawImage && null != _uiRawImage)
			{
				LoadImageAsRawImage();
			}
		}

		/// <summary>カラーと透明度の反映.
		/// 
		/// </summary>
		protected internal override void ApplyColor()
		{
			// Builds the tint from color with its alpha replaced by alpha; for example, color (1,
			// 0, 0, 1) and alpha 0.5 give (1, 0, 0, 0.5). A component whose material is null keeps
			// its old color.
			Color color = this.color;
			color.a = alpha;
			if ( this is IAssemblySprite
			 && null != _uiSprite
			 && null != _uiSprite.material
			)
			{
				_uiSprite.color = color;
			}
			if ( this is IAssemblyRawImage
			 && null != _uiRawImage
			 && null != _uiRawImage.material
			)
			{
				_uiRawImage.color = color;
			}
		}

		/// <summary>更改 Image
		/// 
		/// </summary>
		public void ChangeImage(string imageName, string spriteSheetName = null)
		{
			// A null or empty sheet name keeps the current sheet. The backing fields are written
			// directly, so unlike the setters this bypasses LoadImage: hasCompleteLoadImage is not
			// reset and there is no play-mode or component check.
			if (!string.IsNullOrEmpty(spriteSheetName))
			{
				_spriteSheetName = spriteSheetName;
			}
			_imageName = imageName;

			if (this is IAssemblySprite)
			{
				ResourceLoader.instance.LoadImage(this, this.imageName, this.spriteSheetName);
			}
			if (this is IAssemblyRawImage)
			{
				ResourceLoader.instance.LoadImage(this, this.imageName);
			}
		}

		/// <summary>スプライトをロードする.
		/// 
		/// </summary>
		private void LoadImageAsSprite()
		{
			// Runs only in play mode, so name edits in the editor never start a load.
			if ( true == Application.isPlaying
			 && !string.IsNullOrEmpty(_spriteSheetName) 
			 && !string.IsNullOrEmpty(_imageName) 
			)
			{
				ResourceLoader.instance.LoadImage(this, this.imageName, this.spriteSheetName);
			}
		}

		/// <summary>RawImageをロードする.
		/// 
		/// </summary>
		private void LoadImageAsRawImage()
		{
			if ( true == Application.isPlaying
			 && !string.IsNullOrEmpty(_imageName) 
			)
			{
				ResourceLoader.instance.LoadImage(this, this.imageName);
			}
		}

		/// <summary>itemにコンポーネントをアタッチする.
		/// 
		/// </summary>
		private void InitializeImageComponent()
		{
			if (this is IAssemblySprite)
			{
				this.uiSprite = this.gameObject.AddComponentOnce< UnityEngine.UI.Image >();
			}
			if (this is IAssemblyRawImage)
			{
				this.uiRawImage = this.gameObject.AddComponentOnce< UnityEngine.UI.RawImage >();
			}
		}

		public override void OnDestroy()
		{
			// When resourceInformation is set, the image came from the resource loader and is left
			// to it. Otherwise the sprite or texture is destroyed along with its component, and
			// the reference is cleared right after its Destroy call.
			if (null == this.resourceInformation)
			{
				// リソースローダーから取得したImageではない場合はここで解放する
				if (this is IAssemblySprite)
				{
					if (null != this.uiSprite)
					{
						GameObject.Destroy(this.uiSprite.sprite);
						this.uiSprite.sprite = null;
						GameObject.Destroy(this.uiSprite);
					}
				
					if (null != this.ksSpriteSheet)
					{
						GameObject.Destroy(this.ksSpriteSheet);
					}
				}
				if ( this is IAssemblyRawImage)
				{
					if (null != this.uiRawImage)
					{
						GameObject.Destroy(this.uiRawImage.texture);
						this.uiRawImage.texture = null;
						this.uiRawImage.material = null;
						GameObject.Destroy(this.uiRawImage);
					}
				
					if (null != this.ksRawImage)
					{
						GameObject.Destroy(this.ksRawImage);
					}
				}
			}

			// base.OnDestroy runs last in both cases, after the image objects have been handled.
			base.OnDestroy();
		}
    }
}
