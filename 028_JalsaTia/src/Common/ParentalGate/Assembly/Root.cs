/*
 * Central state of one gate session, reached by other components through the static Instance set
 * in Awake. Show picks a random target colour, puts it on the label and shows mask and dialog.
 * Each star tap is scored by Judge, and IsFinish and IsCorrect decide when and how the session
 * ends. Counters start at zero on a fresh instance and nothing here resets them.
 */
using System;
using UnityEngine;

// ReSharper disable CheckNamespace
namespace JalsaTia.Common.ParentalGate.Assembly
{
	public class Root : MonoBehaviour
	{
		// ========================================
		// Constant
		// ----------------------------------------
		private const int MAX_TAP_COUNT = 3;

		// ========================================
		// Fields
		// ----------------------------------------
		[SerializeField]
		private BlockingMask blockingMask;

		[SerializeField]
		private Dialog dialog;

		[SerializeField]
		private LabelColor labelColor;

		private ButtonStar.Color correctColorType;

		private int correctCount;

		private int incorrectCount;

		// ========================================
		// Properties
		// ----------------------------------------
		public BlockingMask BlockingMask => blockingMask;

		public Dialog Dialog => dialog;

		public LabelColor LabelColor => labelColor;

		public static Root Instance { get; private set; }

		// ========================================
		// Lifecycle
		// ----------------------------------------

		private void Awake()
		{
			Instance = this;

			// 同時押しさせない.
			Input.multiTouchEnabled = false;
		}

		private void OnDestroy()
		{
			// Cleared on destroy so later callers see null rather than a destroyed object.
			Instance = null;
		}

		// ========================================
		// Public methods
		// ----------------------------------------

		public void Show()
		{
			correctColorType = SampleColorType();
			LabelColor.SetCorrectColorLabel(correctColorType);
			BlockingMask.Show();
			Dialog.Show();
		}

		public void Hide()
		{
			Dialog.Hide();
			BlockingMask.Hide();
		}

		public void Judge(ButtonStar.Color colorType)
		{
			if (colorType == correctColorType)
			{
				correctCount++;
			}
			else
			{
				incorrectCount++;
			}
		}

		public bool IsFinish()
		{
			// Equality makes this true exactly when the third tap has been judged.
			return correctCount + incorrectCount == MAX_TAP_COUNT;
		}

		public bool IsCorrect()
		{
			return correctCount == MAX_TAP_COUNT;
		}

		// ========================================
		// Private methods
		// ----------------------------------------

		private ButtonStar.Color SampleColorType()
		{
			// Range with int arguments excludes the upper bound, giving 0 to 2, so one of the
			// three colours.
			return (ButtonStar.Color)Enum.ToObject(typeof(ButtonStar.Color), UnityEngine.Random.Range(0, 3));
		}
	}
}
