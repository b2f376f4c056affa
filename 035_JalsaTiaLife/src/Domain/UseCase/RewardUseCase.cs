/*
 * Keeps a persistent list of rewards, each a key with a locked or unlocked flag, in a key-value
 * repository under one key. Load reads the list and, when needed, creates it or extends it to
 * Count locked entries and saves it. Lock and Unlock change flags in memory only, while Reset and
 * Load also write through Save. Instances come from the nested Factory, which chooses the
 * repository and sets Key and Count. Load has to run before the other methods because that is
 * where the list is assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using CAFU.KeyValueStore.Domain.Repository;
using ExtraLinq;
using JalsaTia.Life.Domain.Repository;
using JalsaTia.Life.Data.Entity;

namespace JalsaTia.Life.Domain.UseCase
{
    /// <summary>
    /// 報酬のユースケースクラス。
    /// </summary>
    public class RewardUseCase : IRewardUseCase
    {
        private IKeyValueRepository Repository { get; set; }
        private string Key { get; set; }
        private int Count { get; set; }
        private RewardEntityList RewardEntityList { get; set; }

        /// <summary>
        /// This view and the unlocked one are rebuilt from the current list on every access, so
        /// they reflect flag changes made since.
        /// </summary>
        private IEnumerable<RewardPairEntity> LockedRewardEntityList
        {
            get
            {
                return RewardEntityList.List.Where(entity => !entity.Value.Unlocked);
            }
        }

        private IEnumerable<RewardPairEntity> UnlockedRewardEntityList
        {
            get
            {
                return RewardEntityList.List.Where(entity => entity.Value.Unlocked);
            }
        }


        /// <summary>
        /// ロードします。
        /// </summary>
        public void Load()
        {
            Repository.Load();
            RewardEntityList = Repository.GetEntity<RewardEntityList>(Key);
            // A missing entry or a null list is treated as first use: Count locked rewards are
            // built and saved at once.
            if (RewardEntityList?.List == null)
            {
                CreateRewardPairEntityList();
                Save();
            }
            else if (RewardEntityList.List.Count < Count)
            {
                // If fewer entries are stored than Count, new locked entries are appended from the
                // stored length upward; for example, 3 stored with Count 5 adds keys 3 and 4. A
                // longer stored list is left as it is.
                var list = RewardEntityList.List;
                for (var i = list.Count; i < Count; ++i)
                {
                    list.Add(BuildRewardPairEntity(i));
                }
                RewardEntityList.List = list;
                Save();
            }
        }

        private void CreateRewardPairEntityList()
        {
            var list = new List<RewardPairEntity>();
            for (var i = 0; i < Count; ++i)
            {
                list.Add(BuildRewardPairEntity(i));
            }
            RewardEntityList = new RewardEntityList { List = list };
        }

        /// <summary>
        /// New entries start locked, and each key equals its position in the list, which lets Lock
        /// work by list position while IsUnlocked looks entries up by key.
        /// </summary>
        private static RewardPairEntity BuildRewardPairEntity(int key)
        {
            var value = new RewardEntity { Unlocked = false };
            return new RewardPairEntity { Key = key, Value = value };
        }

        /// <summary>
        /// 保存します。
        /// </summary>
        public void Save()
        {
            Repository.SetEntity<RewardEntityList>(Key, RewardEntityList);
            Repository.Save();
        }

        /// <summary>
        /// 全ての報酬を選択不可能にします。
        /// </summary>
        public void Reset()
        {
            // Reset walks positions 0 to Count-1 and then saves the list once.
            for (var i = 0; i < Count; ++i) {
                Lock(i);
            }
            Save();
        }

        /// <summary>
        /// 指定したインデックスの報酬を選択不可能にします。
        /// </summary>
        /// <param name="index">インデックス。</param>
        public void Lock(int index)
        {
            var entity = RewardEntityList.List[index];
            entity.Value.Unlocked = false;
        }

        /// <summary>
        /// ランダムに報酬のインデックスを選択します。
        /// </summary>
        /// <returns>インデックス。</returns>
        /// <exception cref="InvalidOperationException">全ての報酬が選択可能な場合に発生します。</exception>
        public int Unlock()
        {
            if (IsUnlockedAll())
            {
                throw new InvalidOperationException("There is no item to be unlocked.");
            }
            // Random picks among the locked entries, and the returned value is the entry's key
            // rather than its list position.
            var entity = LockedRewardEntityList.Random();
            entity.Value.Unlocked = true;
            return entity.Key;
        }

        /// <summary>
        /// 指定したインデックスの報酬が選択不可能か否かを判定します。
        /// </summary>
        /// <param name="index">インデックス。</param>
        /// <returns>選択不可能の場合は<c>true</c>、それ以外は<c>false</c>。</returns>
        public bool IsLocked(int index)
        {
            return !IsUnlocked(index);
        }

        /// <summary>
        /// 指定したインデックスの報酬が選択可能か否かを判定します。
        /// </summary>
        /// <param name="index">インデックス。</param>
        /// <returns>選択可能の場合は<c>true</c>、それ以外は<c>false</c>。</returns>
        public bool IsUnlocked(int index)
        {
            return RewardEntityList.GetChildEntity(reward => reward.Key == index).Value.Unlocked;
        }

        /// <summary>
        /// 既に選択されている報酬の個数を取得します。
        /// </summary>
        /// <returns>既に選択されている報酬の個数。</returns>
        public int UnlockedCount()
        {
            return UnlockedRewardEntityList.Count();
        }

        /// <summary>
        /// 全ての報酬が選択可能か否かを判定します。
        /// </summary>
        /// <returns>全ての報酬が選択可能の場合は<c>true</c>、それ以外は<c>false</c>。</returns>
        public bool IsUnlockedAll()
        {
            // An empty list has no locked entries, so it counts as all unlocked and Unlock would
            // then throw.
            return !LockedRewardEntityList.Any();
        }

        private void Initialize(string key, int count)
        {
            Key = key;
            Count = count;
        }

        /// <summary>
        /// 報酬のユースケースのファクトリークラス。
        /// </summary>
        public class Factory : DefaultUseCaseFactory<RewardUseCase>
        {
            IKeyValueRepository Repository;
            private string Key;
            private int Count;
            private string SavePath;

            protected override void Initialize(RewardUseCase instance)
            {
                base.Initialize(instance);

                // A repository passed to Create takes precedence over a save path; with a save
                // path, a default key-value repository is created for it.
                if (Repository != null)
                {
                    instance.Repository = Repository;
                }
                else if (SavePath != null)
                {
                    instance.Repository = new DefaultKeyValueRepository.Factory().Create(SavePath);
                }
                instance.Initialize(Key, Count);
            }

            public override RewardUseCase Create()
            {
                // The parameterless Create is blocked so an instance is not built without its key
                // and count. The overloads store their arguments in the factory fields and then
                // call base.Create, which runs Initialize above.
                throw new System.NotImplementedException("Please use other `Create` methods");
            }

            public RewardUseCase Create(IKeyValueRepository repository, string key, int count)
            {
                Repository = repository;
                Key = key;
                Count = count;
                return base.Create();
            }

            public RewardUseCase Create(string savePath, string key, int count)
            {
                SavePath = savePath;
                Key = key;
                Count = count;
                return base.Create();
            }
        }
    }
}
