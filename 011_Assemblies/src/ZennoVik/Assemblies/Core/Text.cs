/*
 * Text wraps a Unity UI Text on the same GameObject and copies its own serialized settings onto
 * it. Setters store the new value and push it through ApplyText or ApplyProperties. Until Prepare
 * has attached the UI Text those calls return with no effect, and the second prepare step then
 * applies text, color and properties together. With no area size set, the UI Text takes its
 * preferred size, clamped by the canvas reference resolution and the parent's size.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using ZennoVik.Libraries;
using ZennoVik.Utilities;

namespace ZennoVik.Assemblies.Core
{
	public class Text: Graphic
	{
		#region - Private Field
		[SerializeField] private UnityEngine.Font _fontFamily;
		[SerializeField, Multiline()] private string _text = string.Empty;
		[SerializeField] private TextAnchor _textAlignment = TextAnchor.MiddleCenter;
		/// <summary>
		/// When true, _text is used as a key for I18N.GetString instead of being shown as written.
		/// </summary>
		[SerializeField] private bool _isLocalizationKey = false;
		[SerializeField] private bool _isRitchText = false;
		[SerializeField] private int _fontSize = 14;
		/// <summary>
		/// (0, 0) means size from the content; any other value is used as the exact sizeDelta.
		/// </summary>
		[SerializeField] private Vector2 _areaSize = Vector2.zero;
		private UnityEngine.UI.Text _uiText;
		#endregion - Private Field

		#region - Public Field


		public UnityEngine.UI.Text uiText
		{
			get { return _uiText; }
			set
			{
				if (_uiText != value)
				{
					_uiText = value;
				}
			}
		}

		public string text
		{
			get { return _text; }
			set
			{
				if (_text != value)
				{
					_text = value;
					// The properties are reapplied as well, so an automatic size follows the new
					// content.
					ApplyText();
					ApplyProperties();
				}
			}
		}

		public bool isLocalizationKey
		{
			get { return _isLocalizationKey; }
			set
			{
				if (_isLocalizationKey != value)
				{
					_isLocalizationKey = value;
					ApplyText();
				}
			}
		}

		/// <summary>
		/// Only stores the flag; it reaches uiText.supportRichText on the next ApplyProperties
		/// call.
		/// </summary>
		public bool isRitchText
		{
			get { return _isRitchText; }
			set
			{
				if (_isRitchText != value)
				{
					_isRitchText = value;
				}
			}
		}

		public TextAnchor textAlignment
		{
			get { return _textAlignment; }
			set
			{
				if (_textAlignment != value)
				{
					_textAlignment = value;
					ApplyProperties();
				}
			}
		}

		public UnityEngine.Font fontFamily
		{
			get
			{
				return _fontFamily;
			}

			set
			{
				if (_fontFamily != value)
				{
					_fontFamily = value;
					ApplyProperties();
				}
			}
		}

		public int fontSize
		{
			get { return _fontSize; }
			set
			{
				if (_fontSize != value)
				{
					_fontSize = value;
					ApplyProperties();
				}
			}
		}

		public Vector2 areaSize
		{
			get { return _areaSize; }
			set
			{
				if (_areaSize != value)
				{
					_areaSize = value;
					ApplyProperties();
				}
			}
		}
		#endregion - Public Field


		#region - Construction

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(delegate
			{
				InitializeTextComponent();
				return true;
			});
			onPrepareDelegateList.Add(delegate
			{
				// Reports false until InitializeTextComponent has attached the UI Text.
				if (null == uiText)
				{
					return false;
				}
				ApplyText();
				ApplyColor();
				ApplyProperties();
				return true;
			});
		}

		private void InitializeTextComponent()
		{
			uiText = gameObject.AddComponentOnce<UnityEngine.UI.Text>();
		}
		#endregion - Construction


		#region - Private Method
		#endregion - Private Method
		#region - Protected Internal Method
		protected internal void ApplyText()
		{
			if (null == uiText)
			{
				return;
			}
			if (isLocalizationKey)
			{
				uiText.text = I18N.GetString(text);
			}
			else
			{
				uiText.text = text;
			}
		}

		protected internal override void ApplyColor()
		{
			if (null == uiText)
			{
				return;
			}
			uiText.color = color;
		}

		protected internal void ApplyProperties()
		{
			const string DEFAULT_FONT_FAMILY = "rounded-x-mplus-1p-heavy";

			if (null == uiText)
			{
				return;
			}

			// A missing font is replaced by one loaded from Resources under Fonts/ and stored back
			// in the field, so later calls skip the load unless it returned null.
			if (null == fontFamily)
			{
				Font defaultFont = Resources.Load<Font>("Fonts/{0}".Sprintf(DEFAULT_FONT_FAMILY));
				this._fontFamily = defaultFont;
			}
			uiText.alignment		= textAlignment;
			uiText.font				= fontFamily;
			uiText.fontSize			= fontSize;
			uiText.supportRichText	= isRitchText;

			if (Vector2.zero != areaSize)
			{
				uiText.rectTransform.sizeDelta = areaSize;
			}
			else
			{
				// Example: a preferred size of 900 x 40, a reference resolution of 640 x 960 and a
				// parent of 600 x 100 give a width clamped to 640 and then to 600, with the height
				// kept at 40, for 600 x 40. The overflow modes let text draw past a clamped
				// rectangle.
				Vector2 textSize = new Vector2(uiText.preferredWidth, uiText.preferredHeight);
				if (Root.currentRoot.canvasResizer.canvasScaler.referenceResolution.x < textSize.x) { textSize.x = Root.currentRoot.canvasResizer.canvasScaler.referenceResolution.x; }
				if (Root.currentRoot.canvasResizer.canvasScaler.referenceResolution.y < textSize.y) { textSize.y = Root.currentRoot.canvasResizer.canvasScaler.referenceResolution.y; }
				if (null != transform.parent.gameObject.GetComponent<RectTransform>())
				{
					RectTransform prt = transform.parent.gameObject.GetComponent<RectTransform>();
					if (prt.sizeDelta.x < textSize.x) { textSize.x = prt.sizeDelta.x; }
					if (prt.sizeDelta.y < textSize.y) { textSize.y = prt.sizeDelta.y; }
				}

				uiText.horizontalOverflow = HorizontalWrapMode.Overflow;
				uiText.verticalOverflow = VerticalWrapMode.Overflow;
				uiText.rectTransform.sizeDelta = textSize;
			}
		}
		#endregion - Protected Internal Method
		#region - Coroutine
		#endregion - Coroutine
		#region - Public Method
		#endregion - Public Method
	}
}
