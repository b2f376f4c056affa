/*
 * Holds fixed map layout data and the latest mission result on a lazily created singleton. Static
 * tables give the UI coordinates of eight vending machines. They also give, per mission, the
 * collider size, collider centre, position and state of each event point. The instance fields
 * nowClearedMissonNo and isClearedOperationNow record which mission or operation was just cleared,
 * for later reads.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Models.Pavilion05
{
	public class Map : Base
	{

		// UIの座暙
		public static readonly List<Vector2> vendingMachineList = new List<Vector2>
		{
			new Vector2(-650.0f,  450.0f),
			new Vector2(-150.0f, 1300.0f),
			new Vector2( 850.0f, 1300.0f),
			new Vector2(-1300.0f, -900.0f),
			new Vector2( 800.0f, -450.0f),
			new Vector2(-1580.0f,  400.0f),
			new Vector2(-350.0f, -1250.0f),
			new Vector2(1650.0f, -300.0f),
		};

		public struct EventPointData
		{
			public Vector3 colliderSize;
			public Vector3 colliderCenter;
			public Vector2 position;
			public int state;

			/// <summary>
			/// state is 1 when the argument is left out.
			/// </summary>
			public EventPointData(Vector3 colliderSize, Vector3 colliderCenter, Vector2 position, int state = 1)
			{
				this.colliderSize = colliderSize;
				this.colliderCenter = colliderCenter;
				this.position = position;
				this.state = state;
			}
		}

		/// <summary>
		/// Wallet is pinned to 1 and the rest count on from it, so Transportation is 2 and
		/// FingerBand is 13.
		/// </summary>
		public enum MissionNo
		{
			Unknown = -1,
			Wallet = 1,
			Transportation,
			Recycle,
			Gas,
			Cleaning,
			Cure,
			Operation1,
			Operation2,
			Operation3,
			SameSundayFlavor,
			FaceSomething,
			TapBalloon,
			FingerBand
		}

		/// <summary>
		/// Only Wallet, Transportation, Recycle, Gas, Cleaning and Cure have entries, so the
		/// indexer throws KeyNotFoundException for any other MissionNo. Use TryGetValue or
		/// ContainsKey for those. Wallet, Gas and Cure each list a state 0 point before a state 1
		/// point, and the other three have one state 1 point.
		/// </summary>
		public static readonly Dictionary<MissionNo, List<EventPointData>> eventPositionList = new Dictionary<MissionNo, List<EventPointData>>
		{
			{
				MissionNo.Wallet,
				new List<EventPointData> {
					new EventPointData(new Vector3(200.0f, 150.0f, 100), new Vector3(0.0f, 0.0f, 0.0f), new Vector2(650.0f, 50.0f), 0),
					new EventPointData(new Vector3(500.0f, 400.0f, 100), new Vector3(0.0f, -200.0f, 0.0f), new Vector2(650.0f, 250.0f), 1),
				}
			},
			{
				MissionNo.Transportation,
				new List<EventPointData> {
					new EventPointData(new Vector3(550.0f, 400.0f, 100), new Vector3(0.0f, -250.0f, 0.0f), new Vector2(1380.0f, -1000.0f), 1),
				}
			},
			{
				MissionNo.Recycle,
				new List<EventPointData> {
					new EventPointData(new Vector3(500.0f, 300.0f, 100), new Vector3(0.0f, -300.0f, 0.0f), new Vector2(-600.0f, -250.0f), 1),
				}
			},
			{
				MissionNo.Gas,
				new List<EventPointData> {
					new EventPointData(new Vector3(200.0f, 400.0f, 100), new Vector3(0.0f, 0.0f, 0.0f), new Vector2(1550.0f, 1200.0f), 0),
					new EventPointData(new Vector3(500.0f, 500.0f, 100), new Vector3(0.0f, -450.0f, 0.0f), new Vector2(1450.0f, 1400.0f), 1),
				}
			},
			{
				MissionNo.Cleaning,
				new List<EventPointData> {
					new EventPointData(new Vector3(400.0f, 400.0f, 100), new Vector3(0.0f, -200.0f, 0.0f), new Vector2(300.0f, -250.0f), 1),
				}
			},
			{
				MissionNo.Cure,
				new List<EventPointData> {
					new EventPointData(new Vector3(300.0f, 200.0f, 100), new Vector3(0.0f, -50.0f, 0.0f), new Vector2(-800.0f, 1100.0f), 0),
					new EventPointData(new Vector3(400.0f, 200.0f, 100), new Vector3(0.0f, -400.0f, 0.0f), new Vector2(-800.0f, 1300.0f), 1),
				}
			},
		};

		// 今クリアした内容を保持
		private MissionNo _nowClearedMissonNo = MissionNo.Unknown;
		/// <summary>
		/// Starts at Unknown; the setter stores any value without checks.
		/// </summary>
		public MissionNo nowClearedMissonNo {
			get {
				return this._nowClearedMissonNo;
			}
			set {
				this._nowClearedMissonNo = value;
			}
		}

		// 今オペレーションをクリアしたかどうか
		private bool _isClearedOperationNow;
		public bool isClearedOperationNow {
			get {
				return this._isClearedOperationNow;
			}
			set {
				this._isClearedOperationNow = value;
			}
		}

		// コンストラクタはシングルトン管理
		private static Map _instance;
		private Map() {
			Initialize ();
		}

		/// <summary>
		/// There is no setter and no reset, so the same Map and its cleared-mission fields last for
		/// the whole run.
		/// </summary>
		public static Map instance {
			get {
				if (_instance == null) {
					_instance = new Map();
				}
				return _instance;
			}
		}

		private void Initialize() {
		}

		public void Clear() {
		}
	}
}
