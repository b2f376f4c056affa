/*
 * Builds a text input on top of Image. The inherited Prepare steps attach and load the background;
 * then two more steps create the text child from _textAssemblyPrefab, add a uGUI InputField, and
 * copy the serialized input, line and content types onto it before linking its text component. The
 * added steps return false while the prefab is unset or while the input field, the text assembly
 * or its uiText is missing.
 */
using UnityEngine;
using UnityEngine.UI;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;

namespace ZennoVik.Assemblies.Core
{
    public class InputField : Image
    {
		private UnityEngine.UI.InputField _uiInputField = null;
		private Text _textAssembly = null;

		/// <summary>
		/// Required: the first added Prepare step returns false and creates nothing while this is
		/// null.
		/// </summary>
		[SerializeField] private GameObject _textAssemblyPrefab = null;
		[SerializeField] private UnityEngine.UI.InputField.InputType _inputType = UnityEngine.UI.InputField.InputType.Standard;
		[SerializeField] private UnityEngine.UI.InputField.ContentType _contentType = UnityEngine.UI.InputField.ContentType.Standard;
		[SerializeField] private UnityEngine.UI.InputField.LineType _lineType = UnityEngine.UI.InputField.LineType.SingleLine;

		public UnityEngine.UI.InputField uiInputField 
		{ 
			get { return _uiInputField; } 
			set { if (_uiInputField != value) { _uiInputField = value; } } 
		}
		public GameObject textAssemblyPrefab 
		{ 
			get { return _textAssemblyPrefab; } 
			set { if (_textAssemblyPrefab != value) { _textAssemblyPrefab = value; } } 
		}
		public UnityEngine.UI.InputField.InputType inputType 
		{ 
			get { return _inputType; } 
			set { if (_inputType != value) { _inputType = value; } } 
		}
		public UnityEngine.UI.InputField.ContentType contentType 
		{ 
			get { return _contentType; } 
			set { if (_contentType != value) { _contentType = value; } } 
		}
		public UnityEngine.UI.InputField.LineType lineType 
		{ 
			get { return _lineType; } 
			set { if (_lineType != value) { _lineType = value; } } 
		}

		/// <summary>起動前処理.
		/// 
		/// </summary>
		public override void Prepare()
		{
			// base.Prepare runs first, so the image steps sit ahead of the text steps in
			// onPrepareDelegateList and the background component exists before the text is built.
			base.Prepare();

			this.onPrepareDelegateList.Add( () => 
				{
					if (null == _textAssemblyPrefab)
					{
						return false;
					}

					// itemにコンポーネントをアタッチする
					this.InitializeTextFieldComponent();

					return true;
				}
			);

			this.onPrepareDelegateList.Add( () =>
				{
					if ( null == _uiInputField
					 || null == _textAssembly
					 || null == _textAssembly.uiText
					)
					{
						return false;
					}

					// TextFieldのプロパティを変更
					this.ApplyInputFieldProperties();

					return true;
				}
			);
		}

		/// <summary>itemにコンポーネントをアタッチする.
		/// 
		/// </summary>
		private void InitializeTextFieldComponent()
		{
			// textAssemblyの作成
			this._textAssembly = this.Instantiate<Text>(this._textAssemblyPrefab);
			// inputFieldの作成
			this.uiInputField = this.gameObject.AddComponentOnce< UnityEngine.UI.InputField >();
		}

		/// <summary>TextFieldのプロパティを変更する.
		/// 
		/// </summary>
		private void ApplyInputFieldProperties()
		{
			this.uiInputField.inputType = this.inputType;
			this.uiInputField.lineType = this.lineType;
			// The content type comes last: an input or line type set after it can turn it to
			// Custom, and a password field would then stop masking its text.
			this.uiInputField.contentType = this.contentType;

			// The input field shows and edits its text through the instantiated Text's uiText,
			// which the second Prepare step has already checked for null.
			this.uiInputField.textComponent = _textAssembly.uiText;
		}
	}
}
