/*
 * A drifting cloud sprite whose starting point depends on generateType, which must be set after
 * Instantiate. BeforeRender takes a preset slot chosen by index from two static coordinate lists
 * shared by all clouds. AfterRender starts at x = 1500 with a random height. Each cloud then draws
 * a random scale and speed and pulses its size in a loop. It also slides 3000 units left and
 * destroys itself when that slide's time is up.
 */
using System.Collections.Generic;
using ZennoVik;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using UnityEngine;
using UnityEngine.EventSystems;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Main.Top
{
	public class Cloud : Image, IAssemblySprite
	{
		#region Enum

		public enum GenerateType
		{
			None,
			BeforeRender,
			AfterRender,
		}

		#endregion

		#region Exposed variables

		/// <summary>
		/// Base travel time in seconds, multiplied by each cloud's _speed; for example, a speed of
		/// 1.2 gives 60 seconds.
		/// </summary>
		private const float MOVE_DURATION = 50f;

		#endregion

		#region

		private int _index = -1;
		private GenerateType _generateType;
		private float _speed = 1f;
		/// <summary>
		/// There are four slots, read by index in the BeforeRender case, so index must be 0–3. The
		/// X and Y lists are shuffled separately, so coordinates are re-paired on each shuffle.
		/// </summary>
		private static List<float> _initialPositionXList = new List<float>() {
			-700f,
			-300f,
			 250f,
			 800f,
		};
		private static List<float> _initialPositionYList = new List<float>() {
			100f,
			250f,
			450f,
			650f,
		};
		/// <summary>
		/// Picked in Prepare; Pump scales relative to it so the pulse keeps each cloud's own size.
		/// </summary>
		private float _originalScaleRatio = 1f;

		#endregion

		#region Properties

		public int index {
			get {
				return _index;
			}

			set {
				if (_index != value) {
					_index = value;
				}
			}
		}

		public GenerateType generateType {
			get {
				return _generateType;
			}

			set {
				if (_generateType != value) {
					_generateType = value;
				}
			}
		}

		#endregion

		#region Lifecycle

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(() => {
				// While generateType is still the default None, the delegate returns false and no
				// position is chosen.
				if (generateType == GenerateType.None) {
					return false;
				}

				switch (generateType) {
				case GenerateType.BeforeRender:
					// index must be 0–3 here; the default -1, or any value of 4 or more, makes the
					// List indexer throw.
					position = new Vector2(
						_initialPositionXList[index],
						_initialPositionYList[index]
					);
					break;

				case GenerateType.AfterRender:
					// x = 1500 places new clouds to the right of the preset slots, and the y range
					// 100–650 spans the same heights as the preset Y list.
					position = new Vector2(1500f, Random.Range(100f, 650f));
					break;
				}

				_originalScaleRatio = Random.Range(0.5f, 1.5f);
				scale = Vector3.one * _originalScaleRatio;
				_speed = Random.Range(0.75f, 1.25f);
				return true;
			});
		}

		public override System.Collections.IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());

			Pump();
			Move();
		}

		#endregion

		#region Animation

		private void Pump()
		{
			// Each half takes 2 seconds, so one loop lasts 4 seconds; for example, a ratio of 0.8
			// pulses between 0.8 and 0.96.
			sequence.Init("Pump", loop: true)
				.ScaleToWithWait(this, _originalScaleRatio * 1.20f, _originalScaleRatio * 1.20f, 2f)
				.ScaleToWithWait(this, _originalScaleRatio * 1.00f, _originalScaleRatio * 1.00f, 2f)
				.Run();
		}

		private void Move()
		{
			sequence.InitOrLoad("Move").Add(() => {
				// The wait uses the same duration as the move, so Destroy runs as the slide ends;
				// for example, a speed of 0.75 gives 37.5 seconds, or 80 units per second.
				MoveByX(-3000f, MOVE_DURATION * _speed);
			}).Wait(MOVE_DURATION * _speed).Add(() => {
				Destroy(gameObject);
			}).Run();
		}

		#endregion

		/// <summary>
		/// Container calls this before creating the four preset clouds, so their slots differ
		/// between visits.
		/// </summary>
		public static void ShufflePositionList()
		{
			_initialPositionXList.Shuffle();
			_initialPositionYList.Shuffle();
		}
	}
}
