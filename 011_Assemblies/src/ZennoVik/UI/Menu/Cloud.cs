/*
 * Drifting background cloud. Callers set generateType, plus index for BeforeRender, before
 * Prepare. The prepare check fails for None, places BeforeRender clouds from the shared position
 * lists, and places AfterRender clouds off to the right at x 1500 with a random height between 100
 * and 650. Each cloud gets a random scale and speed. Perform then pumps it between its scale and
 * 1.2 times that, moves it 3000 units left, and destroys it when the move ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace ZennoVik.UI.Menu
{
	public class Cloud : Image, IAssemblySprite
	{
		// ------------------------------
		//  Enum, Union
		// ------------------------------

		public enum GenerateType
		{
			None,
			BeforeRender,
			AfterRender
		}

		// ------------------------------
		//  Field
		// ------------------------------

		private const float MOVE_DURATION = 50f;

		/**
		 * 雲のpositionの配列
		 * 密集しないようにするため、あえてX軸、Y軸のみ指定して、組み合わせた場所に出すようにしています。
		 */

		/// <summary>
		/// 雲の配置するX軸情報
		/// </summary>
		private static List<float> _initialPositionXList = new List<float>()
		{
			-700f,
			-300f,
			 250f,
			 800f
		};

		/// <summary>
		/// 雲の配置するY軸情報
		/// </summary>
		private static List<float> _initialPositionYList = new List<float>()
		{
			100f,
			250f,
			450f,
			650f
		};

		private GenerateType _generateType;
		private int _index = -1;
		private float _speed = 1f;
		private float _originalScaleRatio = 1f;

		// ------------------------------
		//  Accessor
		// ------------------------------

		public int index
		{
			get
			{
				return _index;
			}
			set
			{
				if (_index != value)
				{
					_index = value;
				}
			}
		}

		public GenerateType generateType
		{
			get
			{
				return _generateType;
			}
			set
			{
				if (_generateType != value)
				{
					_generateType = value;
				}
			}
		}

		// ------------------------------
		//  Method
		// ------------------------------

		#region public

		public override void Prepare()
		{
			base.Prepare();
			onPrepareDelegateList.Add(
				delegate
				{
					if (generateType == GenerateType.None)
					{
						return false;
					}
					switch(generateType)
					{
						case GenerateType.BeforeRender:
							// The same index reads both lists, but ShufflePositionList shuffles
							// them independently, so index 0 might pair X 250 with Y 650. Indices
							// 0 to 3 each give a distinct X and a distinct Y, which keeps up to
							// four initial clouds apart.
							position = new Vector2(_initialPositionXList[index], _initialPositionYList[index]);
							break;
						case GenerateType.AfterRender:
							position = new Vector2(1500f, Random.Range(100f, 650f));
							break;
					}
					// With MOVE_DURATION 50 and _speed between 0.75 and 1.25, a trip lasts 37.5 to
					// 62.5 s; a larger _speed makes the cloud slower, because it multiplies the
					// duration.
					_originalScaleRatio = Random.Range(0.5f, 1.5f);
					scale = Vector3.one * _originalScaleRatio;
					_speed = Random.Range(0.75f, 1.25f);
					return true;
				}
			);
		}

		public override IEnumerator Perform()
		{
			yield return StartCoroutine(base.Perform());
			Pump();
			Move();
		}

		#endregion

		#region private

		private void Pump()
		{
			sequence
				.Init("Pump", true)
				.ScaleToWithWait(this, _originalScaleRatio * 1.2f, _originalScaleRatio * 1.2f, 2f, EaseType.easeInOutSine)
				.ScaleToWithWait(this, _originalScaleRatio * 1.0f, _originalScaleRatio * 1.0f, 2f, EaseType.easeInOutSine)
				.Run();
		}

		private void Move()
		{
			sequence
				.InitOrLoad("Move")
				.Add(delegate
				{
					MoveByX(-3000f, MOVE_DURATION * _speed, EaseType.linear);
				})
				.Wait(MOVE_DURATION * _speed)
				.Add(delegate
				{
					Destroy(gameObject);
				})
				.Run();
		}

		#endregion

		#region public

		/// <summary>
		/// Reorders the shared static lists, so the positions of every BeforeRender cloud prepared
		/// afterwards change.
		/// </summary>
		public static void ShufflePositionList()
		{
			_initialPositionXList.Shuffle();
			_initialPositionYList.Shuffle();
		}

		#endregion
	}
}
