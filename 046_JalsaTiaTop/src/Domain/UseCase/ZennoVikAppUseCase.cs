/*
 * Loads the app icon block list and the pickup app from their repositories, publishes them as
 * models, and drives paged horizontal scrolling over the blocks. Loaded data flows from repository
 * to model translator into a subject property. In Initialize, each model pushed there is
 * translated back to entities, and their images and lists are saved through the repositories.
 * Scrolling keeps its start position, page index and element count in a ScrollStateModel, whose
 * ElementCount follows the block list's Count. The factory must assign repositories and
 * translators before calling Initialize.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Data.Entity;
using Domain.UseCase;
using ExtraUniRx;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.Model;
using JalsaTia.Top.Domain.Repository;
using JalsaTia.Top.Domain.Translator;
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using ModelApp = JalsaTia.Top.Domain.Model;
using ModelZennoVikAppIconBlockList = JalsaTia.Top.Domain.Model;
using ImageDataStore = JalsaTia.Top.Data.DataStore.ImageDataStore;
using ZennoVikAppDataStore = JalsaTia.Top.Data.DataStore.ZennoVikAppDataStore;
using PickupAppDataStore = JalsaTia.Top.Data.DataStore.PickupAppDataStore;

namespace JalsaTia.Top.Domain.UseCase
{
    public class ZennoVikAppUseCase : IZennoVikAppUseCase
    {
        /// <summary>
        /// Holds the latest pickup app model; OnLoadPickupAsObservable passes on only non-default
        /// values.
        /// </summary>
        private SubjectProperty<ModelApp.IAppModel> PickupModelSubjectProperty { get; } =
            new SubjectProperty<ModelApp.IAppModel>();

        private SubjectProperty<ModelZennoVikAppIconBlockList.IZennoVikAppIconBlockListModel>
            BlockListModelSubjectProperty
        { get; } = new SubjectProperty<ModelZennoVikAppIconBlockList.IZennoVikAppIconBlockListModel>();

        /// <summary>
        /// Emits normalized x positions for the view to snap to; y is always 0.
        /// </summary>
        private Subject<Vector2> SnapPositionSubject { get; } = new Subject<Vector2>();

        public class Factory : DefaultUseCaseFactory<ZennoVikAppUseCase>
        {
            protected override void Initialize(ZennoVikAppUseCase instance)
            {
                base.Initialize(instance);
                instance.ImageRepository = new ImageRepository<ImageDataStore.DefaultResolverToLoad, ImageDataStore.DefaultResolverToSave>.Factory().Create();
                instance.ZennoVikAppsRepository = new ZennoVikAppsRepository<ZennoVikAppDataStore.DefaultResolverToLoad, ZennoVikAppDataStore.DefaultResolverToSave>.Factory().Create();
                instance.PickupAppRepository = new PickupAppRepository<PickupAppDataStore.DefaultResolverToLoad, PickupAppDataStore.DefaultResolverToSave>.Factory().Create();
                instance.ZennoVikAppsModelTranslator = new ZennoVikAppsModelTranslator.Factory().Create();
                instance.ZennoVikAppsEntityTranslator = new ZennoVikAppsEntityTranslator.Factory().Create();
                instance.PickupAppModelTranslator = new PickupAppModelTranslator.Factory().Create();
                instance.PickupAppEntityTranslator = new PickupAppEntityTranslator.Factory().Create();
                instance.Initialize();
            }
        }

        private IImageRepository ImageRepository { get; set; }
        private IZennoVikAppsRepository ZennoVikAppsRepository { get; set; }
        private IPickupAppRepository PickupAppRepository { get; set; }
        private IZennoVikAppsModelTranslator ZennoVikAppsModelTranslator { get; set; }
        private IZennoVikAppsEntityTranslator ZennoVikAppsEntityTranslator { get; set; }
        private IPickupAppModelTranslator PickupAppModelTranslator { get; set; }
        private IPickupAppEntityTranslator PickupAppEntityTranslator { get; set; }
        private IScrollStateModel ScrollStateModel { get; set; }

        public IObservable<ModelZennoVikAppIconBlockList.IZennoVikAppIconBlockListModel> OnLoadBlockListAsObservable =>
            BlockListModelSubjectProperty.IsNotDefault();
        public IObservable<ModelApp.IAppModel> OnLoadPickupAsObservable => PickupModelSubjectProperty.IsNotDefault();
        public IObservable<Vector2> OnSnapPositionAsObservable => SnapPositionSubject;
        public IObservable<int> OnChangeIndex => ScrollStateModel.CurrentIndex;

        public int CurrentIndex => ScrollStateModel.CurrentIndex.Value;

        public int GetBlocksCount()
        {
            // Reads the current value directly, so a block list must have been loaded first.
            return BlockListModelSubjectProperty.Value.Count;
        }

        /// <summary>
        /// Pushes the translated model into BlockListModelSubjectProperty, which also starts the
        /// save pipeline and the ElementCount update set up in Initialize. The subscription is not
        /// kept.
        /// </summary>
        public void LoadZennoVikApps()
        {
            ZennoVikAppsRepository
                .LoadAsObservable()
                .SelectMany(x => ZennoVikAppsModelTranslator.TranslateAsObservable(x))
                .Subscribe(BlockListModelSubjectProperty);
        }

        /// <summary>
        /// Same shape as LoadZennoVikApps for the pickup app; the resulting model also flows into
        /// the pickup save pipeline.
        /// </summary>
        public void LoadPickupApp()
        {
            PickupAppRepository
                .LoadAsObservable()
                .SelectMany(x => PickupAppModelTranslator.TranslateAsObservable(x))
                .Subscribe(PickupModelSubjectProperty);
        }

        /// <summary>
        /// Records the normalized position at drag start; EndScroll measures the swipe against it.
        /// </summary>
        public void BeginScroll(Vector2 currentNormalizedPosition)
        {
            ScrollStateModel.InitialPosition = currentNormalizedPosition;
        }

        public void EndScroll(Vector2 currentNormalizedPosition)
        {
            var difference = currentNormalizedPosition.x - ScrollStateModel.InitialPosition.x;
            // Mathf.Sign returns 1 for zero, so an unmoved drag counts as forward until the
            // threshold check resets it.
            var sign = Mathf.Sign(difference);
            var absoluteDifference = Mathf.Abs(difference);
            // Swipes shorter than the threshold stay on the current page. With a threshold x of
            // 0.1, moving from 0.30 to 0.35 gives 0.05 and a sign of 0. Moving from 0.30 to 0.45
            // gives 0.15 and moves one page forward.
            if (absoluteDifference < ScrollStateModel.CalculateThreshold().x)
            {
                sign = 0;
            }

            // Page index over (count - 1) gives the normalized position; with 5 elements page 3 is
            // 3 / 4 = 0.75. The index is clamped here, so it stays within 0 to count - 1.
            var targetIndex = Mathf.Clamp(ScrollStateModel.CurrentIndex.Value + (int)sign, 0, Mathf.Max(ScrollStateModel.ElementCount - 1, 0));
            // With one element or none, the snap position is 0, so the divisor is never zero. The
            // snap emits before CurrentIndex changes, so snap subscribers still see the old index.
            SnapPositionSubject.OnNext(new Vector2(ScrollStateModel.ElementCount > 1 ? targetIndex /
                                       (ScrollStateModel.ElementCount - 1f) : 0f, 0));
            ScrollStateModel.CurrentIndex.Value = targetIndex;
            // Reset so the next drag is measured from a fresh BeginScroll.
            ScrollStateModel.InitialPosition = Vector2.zero;
        }

        /// <summary>
        /// Steps by the direction's integer value without clamping, so callers keep the index in
        /// range. From index 1 of 5 with a value of 1, the snap x is 2 / 4 = 0.5 and the index
        /// becomes 2.
        /// </summary>
        public void Move(ScrollDirection scrollDirection)
        {
            SnapPositionSubject.OnNext(new Vector2((ScrollStateModel.CurrentIndex.Value + (int)scrollDirection) /
                                       (ScrollStateModel.ElementCount - 1f), 0));
            ScrollStateModel.CurrentIndex.Value += (int)scrollDirection;
            ScrollStateModel.InitialPosition = Vector2.zero;
        }

        /// <summary>
        /// Only entities that also implement IImageDataStoredEntity are saved. Each save is
        /// subscribed separately and its result ignored.
        /// </summary>
        private void SaveImages(System.Collections.Generic.IEnumerable<IAppEntity> list)
        {
            list.OfType<IImageDataStoredEntity>().ToList()
                .ForEach(imageEntity => ImageRepository.SaveAsObservable(imageEntity).Subscribe());
        }

        private void Initialize()
        {
            // Created before the subscriptions below and before any scroll call, since every
            // scroll member reads it.
            ScrollStateModel = new ScrollStateModel();
            var zennoVikAppsEntityAsObservable = OnLoadBlockListAsObservable
                .SelectMany(x => ZennoVikAppsEntityTranslator.TranslateAsObservable(x)).Share();
            zennoVikAppsEntityAsObservable.Subscribe(x => SaveImages(x.List));
            zennoVikAppsEntityAsObservable.SelectMany(x => ZennoVikAppsRepository.SaveAsObservable(x)).Subscribe();
            // Keeps ElementCount in step with the block list, so snap positions use the current
            // block count.
            BlockListModelSubjectProperty.Subscribe(x => ScrollStateModel.ElementCount = x.Count);

            var pickUpAppEnityAsObservable = OnLoadPickupAsObservable
                .SelectMany(x => PickupAppEntityTranslator.TranslateAsObservable(x)).Share();
            pickUpAppEnityAsObservable.Subscribe(x => SaveImages(new[] { x.AppEntity }));
            pickUpAppEnityAsObservable.SelectMany(x => PickupAppRepository.SaveAsObservable(x)).Subscribe();

        }

    }
}
