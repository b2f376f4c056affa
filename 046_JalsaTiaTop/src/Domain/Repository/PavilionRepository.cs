/*
 * Loads and saves pavilion lists through data stores chosen per PavilionListType, and reports
 * whether a list can be shown. Load and save each ask their own resolver for a data store for the
 * given list type, then hand the call to that store and return its observable as is. The resolver
 * properties are only set by the nested Factory's Initialize, so instances should come from that
 * factory.
 */
namespace JalsaTia.Top.Domain.Repository
{
	using System;
	using CAFU.Core.Data.DataStore;
	using CAFU.Core.Domain.Repository;
	using JalsaTia.Top.Application.Enumerate;
	using JalsaTia.Top.Data.DataStore;
	using JalsaTia.Top.Data.Entity;

	/// <summary>
	/// Pavilion ビジネスロジック.
	/// </summary>
	public class PavilionRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave> : IPavilionRepository
		where TDataStoreResolverToLoad : IDataStoreResolver<IPavilionDataStore, PavilionListType>, new()
		where TDataStoreResolverToSave : IDataStoreResolver<IPavilionDataStore, PavilionListType>, new()
	{
		public PavilionRepository()
		{
		}

		private IDataStoreResolver<IPavilionDataStore, PavilionListType> DataStoreResolverToLoad { get; set; }

		private IDataStoreResolver<IPavilionDataStore, PavilionListType> DataStoreResolverToSave { get; set; }

		public IObservable<IPavilionsEntity> LoadPavilionListAsObservable(PavilionListType pavilionListType)
		{
			// The resolver is asked again on every call with the list type, so each list type can
			// map to its own store.
			return this.DataStoreResolverToLoad.Resolve(pavilionListType).LoadPavilionListAsObservable();
		}

		public IObservable<UniRx.Unit> SavePavilionListAsObservable(PavilionListType pavilionListType, IPavilionsEntity entity)
		{
			return this.DataStoreResolverToSave.Resolve(pavilionListType).SavePavilionListAsObservable(entity);
		}

		public bool CanRenderPavilionList(PavilionListType pavilionListType)
		{
			// Cache is checked first, so a device with no network still renders a list it has
			// cached; without a cache, any reachability other than NotReachable is enough.
			return PavilionDataStore.HasCache(pavilionListType) || UnityEngine.Application.internetReachability != UnityEngine.NetworkReachability.NotReachable;
		}

		public class Factory : DefaultRepositoryFactory<PavilionRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave>>
		{
			public Factory() : base()
			{
			}

			/// <summary>
			/// Base initialization runs first; then one resolver of each generic type is created,
			/// which the new() constraints allow.
			/// </summary>
			protected override void Initialize(PavilionRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave> instance)
			{
				base.Initialize(instance);

				instance.DataStoreResolverToLoad = new TDataStoreResolverToLoad();
				instance.DataStoreResolverToSave = new TDataStoreResolverToSave();
			}
		}
	}
}
