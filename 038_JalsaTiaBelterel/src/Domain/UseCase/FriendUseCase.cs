/*
 * Keeps a saved heart count and works out from it which friends are unlocked and how many hearts
 * each one shows. On creation, the count is loaded, and a stored zero is replaced by the default.
 * Then one model is built per avatar type, taking its images from the repository and its heart
 * count from the current point. IncrementHeartCount adds and saves a heart and fires the heart
 * event. When the point reaches 5, 10 or 15 it also emits the friend unlocked at that point. The
 * query methods read the live point, except UnlockFriend and AvailableFriend, which read the
 * models.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using UniRx;
using JalsaTia.Belterel.Application;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Data.Entity;
using System;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Domain.Repository;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Domain.UseCase.Cosmetics;
using System.Linq;
using CAFU.Point.Domain.UseCase;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.UseCase
{
	/// <summary>
	/// 友達のユースケース
	/// </summary>
	public class FriendUseCase : IFriendUseCase
	{
		// ==== プロパティ ==== //

		private IPointUseCase HeartCountUseCase { get; set; }

		/// <summary>
		/// Gives each avatar's normal and smile images, which Initialize looks up by avatar type.
		/// </summary>
		private IGenericRepository<FriendPairEntityList> FriendPairEntityListRepository { get; set; }

		/// <summary>
		/// Holds one model per AvatarType enum value, filled once in Initialize. GetFriendModel and
		/// UnlockFriend search it with First, which throws if a type is absent.
		/// </summary>
		private List<IFriendModel> FriendModelList { get; set; }

		private Subject<Unit> OnShowHeartSubject { get; set; }

		private Subject<IFriendModel> OnUnlockFriendSubject { get; set; }

		// ==== 関数 ==== //

		#region インスタスの操作
		public void IncrementHeartCount()
		{
			// The heart event and unlock check below run whether or not UpdateHeartCount applied
			// the change.
			UpdateHeartCount(1);

			// ハートを演出する
			this.OnShowHeartSubject.OnNext(Unit.Default);

			// 指定下数に達したら新しい友達を開放する
			if ((this.HeartCountUseCase.Point % Constants.AVAILABLE_HEART_COUNT) == 0)
			{
				// Only the literal points 5, 10 and 15 map to a friend. Any other multiple passes
				// the check with no unlock event.
				switch (this.HeartCountUseCase.Point)
				{
					case 5:
						this.OnUnlockFriendSubject.OnNext(this.GetFriendModel(AvatarType.Rabbit));
						break;
					case 10:
						this.OnUnlockFriendSubject.OnNext(this.GetFriendModel(AvatarType.Squirre));
						break;
					case 15:
						this.OnUnlockFriendSubject.OnNext(this.GetFriendModel(AvatarType.Clown));
						break;
				}
			}
		}

		/// <summary>
		/// The guards only compare the current point with 0 and MAX_HEART_COUNT. In every other
		/// case the count is added and saved at once.
		/// </summary>
		public void UpdateHeartCount(int count)
		{
			// 数が 0 を下回らないように
			if (count < 0 &&
				this.HeartCountUseCase.Point == 0)
			{
				return;
			}

			// 数が限界数を超えないように
			if (0 < count &&
				this.HeartCountUseCase.Point == Constants.MAX_HEART_COUNT)
			{
				return;
			}

			this.HeartCountUseCase.Point += count;
			this.HeartCountUseCase.Save();
		}
		#endregion

		#region アバターの操作
		public bool AvailableFriend(AvatarType avatarType)
		{
			return this.GetFriendModel(avatarType).Available;
		}

		public bool UnlockedHeart(AvatarType avatarType, int heartIndex)
		{
			// heartIndex is zero-based, so a HeartCount of 3 unlocks indices 0 to 2.
			return heartIndex < this.GetFriendModel(avatarType).HeartCount;
		}

		public bool ShowHeart(AvatarType avatarType, int heartIndex)
		{
			// True only for the one heart the latest point landed on: it must belong to the avatar
			// of the point's block and sit at the point's position within that block.
			return this.ShowAvatarType(avatarType) && this.ShowHeartIndex(heartIndex);
		}

		public bool UnlockFriend(AvatarType avatarType)
		{
			var targetModel = this.FriendModelList.First(friendModel =>
			{
				return friendModel.AvatarType == avatarType;
			});

			// True when the friend is one heart short of AVAILABLE_HEART_COUNT, using the
			// HeartCount stored in its model when it was built.
			return (targetModel.HeartCount + 1) == Constants.AVAILABLE_HEART_COUNT;
		}
		#endregion

		#region ゲームの操作
		public bool UnlockedAllFriends()
		{
			// Compares with the literal 15, the point at which the last unlock case, Clown, fires.
			return this.HeartCountUseCase.Point == 15;
		}

		public bool HasBeenPlayed()
		{
			// A point above the starting default means hearts have been added since the first
			// load.
			return Constants.DEFAULT_HEART_COUNT < this.HeartCountUseCase.Point;
		}

		public int GetHeartCount()
		{
			return this.HeartCountUseCase.Point;
		}

		public IFriendModel GetUnlockFriendModel()
		{
			// 指定下数に達しない場合
			if (((this.HeartCountUseCase.Point + 1) % Constants.AVAILABLE_HEART_COUNT) != 0)
			{
				return null;
			}

			switch (this.HeartCountUseCase.Point + 1)
			{
				case 5:
					return this.GetFriendModel(AvatarType.Rabbit);
				case 10:
					return this.GetFriendModel(AvatarType.Squirre);
				case 15:
					return this.GetFriendModel(AvatarType.Clown);
			}

			// Reached when the next point is a multiple other than 5, 10 or 15.
			throw new NotImplementedException();
		}
		#endregion

		public IObservable<Unit> OnShowHeartAsObservable()
		{
			return this.OnShowHeartSubject.AsObservable();
		}

		public IObservable<IFriendModel> OnUnlockFriendAsObservable()
		{
			return this.OnUnlockFriendSubject.AsObservable();
		}

		public IObservable<int> OnChangeHeartCountAsObservable()
		{
			// Checks Point every frame, emitting its current value first and then each change.
			return this.HeartCountUseCase.ObserveEveryValueChanged(x => x.Point).AsObservable();
		}

		/// <summary>
		/// アバターのモデル取り出し
		/// </summary>
		/// <returns>アバターのモデル</returns>
		/// <param name="avatarType">アバターのタイプ</param>
		private IFriendModel GetFriendModel(AvatarType avatarType)
		{
			return this.FriendModelList.First(friendModel =>
			{
				return friendModel.AvatarType == avatarType;
			});
		}

		/// <summary>
		/// 演出するアバタータイプか
		/// </summary>
		/// <returns>The avatar type.</returns>
		/// <param name="avatarType">Avatar type.</param>
		private bool ShowAvatarType(AvatarType avatarType)
		{
			// Points 1 through N (N being AVAILABLE_HEART_COUNT) fall in block 0, N+1 through 2N
			// in block 1, and so on. Adding 3 gives the avatar's enum value. With N = 5, point 7
			// gives 3 + 6/5 = 4.
			return 3 + ((this.HeartCountUseCase.Point - 1) / Constants.AVAILABLE_HEART_COUNT) == (int)avatarType;
		}
		/// <summary>
		/// 演出するハートの序数か
		/// </summary>
		/// <returns><c>true</c>, if heart index was shown, <c>false</c> otherwise.</returns>
		/// <param name="heartIndex">Heart index.</param>
		private bool ShowHeartIndex(int heartIndex)
		{
			// With N = 5, point 7 gives (7 - 1) % 5 = 1, the second heart of its block.
			return ((this.HeartCountUseCase.Point - 1) % Constants.AVAILABLE_HEART_COUNT) == heartIndex;
		}

		#region プライベート
		/// <summary>
		/// ハートの個数を取得する
		/// </summary>
		/// <returns>The heart count.</returns>
		/// <param name="avatarType">Avatar type.</param>
		private int GetHeartCount(AvatarType avatarType)
		{
			switch (avatarType)
			{
				// 初期から友達が所持しているハート数
				case AvatarType.Casual:
				case AvatarType.Princess:
				case AvatarType.Japanism:
					return Constants.AVAILABLE_HEART_COUNT;
				// 遊ぶたびにアンロックした友達のハート数
				case AvatarType.Rabbit:
				case AvatarType.Squirre:
				case AvatarType.Clown:
					// Counts hearts earned past the avatar's start index, clamped between 0 and
					// AVAILABLE_HEART_COUNT. With N = 5 and a start of 5, point 7 gives 2 hearts
					// and point 12 gives 5.
					var heartCount = this.HeartCountUseCase.Point - this.GetHeartStartIndex(avatarType);
					return 0 <= heartCount ? Mathf.Min(heartCount, Constants.AVAILABLE_HEART_COUNT) : 0;
			}

			throw new NotImplementedException();
		}

		/// <summary>
		/// ハートが表示開始指定番の参照を取得する
		/// </summary>
		/// <returns>The heart start index.</returns>
		/// <param name="avatarType">Avatar type.</param>
		private int GetHeartStartIndex(AvatarType avatarType)
		{
			switch (avatarType)
			{
				case AvatarType.Rabbit:
				case AvatarType.Squirre:
				case AvatarType.Clown:
					// The start index is the avatar's block number times N, matching the blocks
					// that ShowAvatarType uses.
					return ((int)avatarType - 3) * Constants.AVAILABLE_HEART_COUNT;
			}

			throw new NotImplementedException();
		}
		#endregion

		#region 初期化
		private void Initialize()
		{
			HeartCountUseCase.Load();

			// A loaded point of 0 is treated as no saved value, so it is replaced by the default
			// and saved at once.
			if (HeartCountUseCase.Point == 0) {
				HeartCountUseCase.Point = Constants.DEFAULT_HEART_COUNT;
				HeartCountUseCase.Save();
			}

			// 各アバターのハート内容を取得する
			foreach (AvatarType avatarType in Enum.GetValues(typeof(AvatarType)))
			{
				// Every AvatarType needs an entry in the repository list, or First throws here.
				var friendEntity = this.FriendPairEntityListRepository.GetEntity().List.First(entity =>
				{
					return entity.Key == avatarType;
				}).Value;

				// The heart count is taken from the point as it stands now.
				this.FriendModelList.Add(new FriendModel(
					avatarType,
					this.GetHeartCount(avatarType),
					friendEntity.NormalImage,
					friendEntity.SmileImage
				));
			}
		}
		#endregion

		#region ファクトリ

		/// <summary>
		/// 友達のユースケースのファクトリークラス
		/// </summary>
		public class Factory : DefaultUseCaseFactory<FriendUseCase>
		{
			#region コンストラクタ

			/// <summary>
			///  コンストラクタ
			/// </summary>
			public Factory()
			{
			}

			#endregion

			/// <summary>
			/// インスタンスの初期化を行います
			/// </summary>
			/// <param name="instance">インスタンス</param>
			protected override void Initialize(FriendUseCase instance)
			{
				base.Initialize(instance);

				instance.HeartCountUseCase = new PointUseCase.Factory()
					.Create(Constants.KEY_VALUE_PATH, Constants.KEY_VALUE_KEY_HEART_COUNT);

				instance.FriendPairEntityListRepository = new GenericRepository<FriendPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory()
                    .Create();

				instance.FriendModelList = new List<IFriendModel>();

				instance.OnShowHeartSubject = new Subject<Unit>();
			
	            instance.OnUnlockFriendSubject = new Subject<IFriendModel>();

                // Runs last because Initialize reads the point use case and the repository and
                // fills the list set up above.
                instance.Initialize();
			}
		}
		#endregion
	}
}
