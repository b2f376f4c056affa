/*
 * Loads and saves the pickup app entity through data stores that two resolvers supply, with
 * loading and saving each using its own resolver type. Resolve takes no argument here, so the
 * store does not depend on the request. The nested Factory sets both resolvers after base
 * initialization, so instances should be obtained from it.
 */
namespace JalsaTia.Top.Domain.Repository
{
	using System;
	using CAFU.Core.Data.DataStore;
	using CAFU.Core.Domain.Repository;
	using JalsaTia.Top;
	using JalsaTia.Top.Application.Enumerate;
	using JalsaTia.Top.Data.DataStore;
	using JalsaTia.Top.Data.Entity;
	using UnityEngine;

	/// <summary>
	/// Pickup App ビジネスロジック.
	/// </summary>
	public class PickupAppRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave> : IPickupAppRepository
		where TDataStoreResolverToLoad : IDataStoreResolver<IPickupAppDataStore>, new()
		where TDataStoreResolverToSave : IDataStoreResolver<IPickupAppDataStore>, new()
	{
		private IDataStoreResolver<IPickupAppDataStore> DataStoreResolverToLoad { get; set; }
		private IDataStoreResolver<IPickupAppDataStore> DataStoreResolverToSave { get; set; }

		public IObservable<IPickupAppEntity> LoadAsObservable()
		{
			// The store is resolved anew on each call and does the actual loading.
			return this.DataStoreResolverToLoad.Resolve().LoadAsObservable();
		}

		public IObservable<UniRx.Unit> SaveAsObservable(IPickupAppEntity pickupAppEntity)
		{
			return this.DataStoreResolverToSave.Resolve().SaveAsObservable(pickupAppEntity);
		}

		public class Factory : DefaultRepositoryFactory<PickupAppRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave>>
		{
			public Factory() : base()
			{
			}

			/// <summary>
			/// Resolvers are created through the new() constraints on the two generic parameters.
			/// </summary>
			protected override void Initialize(PickupAppRepository<TDataStoreResolverToLoad, TDataStoreResolverToSave> instance)
			{
				base.Initialize(instance);

				instance.DataStoreResolverToLoad = new TDataStoreResolverToLoad();
				instance.DataStoreResolverToSave = new TDataStoreResolverToSave();
			}
		}
	}
}
