/*
 * Runs a looping carousel of pavilion banners: it loads a banner list of the configured list type,
 * keeps it in a subject property and lays each banner out from a shared scroll position.
 * LoadPavilionList pushes translated models into PavilionListModelSubjectProperty, and
 * OnLoadPavilionListAsObservable replays the latest non-default list. On each load,
 * InitializeForPavilionArea waits for every banner's small sprite, then marks the screen ready,
 * saves images and the list, and subscribes per-banner layout to the scroll position. Scroll, Snap
 * and Move write the current and target positions that drive that layout. A factory must assign
 * the dependencies before any member is used.
 */
using System;
using System.Linq;
using CAFU.Core.Domain;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using ExtraUniRx;
using JalsaTia.Top.Application.Enumerate;
using JalsaTia.Top.Data.DataStore;
using JalsaTia.Top.Data.Entity;
using JalsaTia.Top.Domain.Model;
using JalsaTia.Top.Domain.Repository;
using JalsaTia.Top.Domain.Translator;
using JalsaTia.Top.Domain.Validator;
using UniRx;
using UnityEngine;

namespace JalsaTia.Top.Domain.UseCase
{
    using Constant = JalsaTia.Top.Application.Constant;
    public class PavilionUseCase : IUseCase
    {
        /// <summary>
        /// Created lazily on first read of OnLoadPavilionListAsObservable, so every caller shares
        /// one cached stream.
        /// </summary>
        private ICachedObservable<IPavilionBannerModelListModel> onLoadPavilionListAsObservable;
        private IObservable<PavilionScrollMode> onChangePavilionScrollModeAsObservable;

        private Subject<Tuple<ScrollDirection, IPavilionBannerInformationModel>> CreatePavilionBannerSubject { get; } = new Subject<Tuple<ScrollDirection, IPavilionBannerInformationModel>>();

        private Subject<Tuple<ScrollDirection>> RemovePavilionBannerSubject { get; } = new Subject<Tuple<ScrollDirection>>();

        private SubjectProperty<IPavilionBannerModelListModel> PavilionListModelSubjectProperty { get; } = new SubjectProperty<IPavilionBannerModelListModel>();

        private Subject<Unit> ScrollCancellationSubject { get; } = new Subject<Unit>();

        /// <summary>
        /// Empty; every dependency is assigned by a factory's Initialize.
        /// </summary>
        public PavilionUseCase()
        {
        }

        private PavilionListType PavilionListType { get; set; }

        private IImageRepository ImageRepository { get; set; }

        private IPavilionRepository PavilionRepository { get; set; }

        private IImageEntityTranslator ImageEntityTranslator { get; set; }

        private IPavilionListModelTranslator PavilionListModelTranslator { get; set; }

        private IPavilionListEntityTranslator PavilionListEntityTranslator { get; set; }

        private IPavilionScrollStateModel PavilionScrollStateModel { get; set; }

        private IReadyStateModel ReadyStateModel { get; set; }

        public IObservable<Tuple<ScrollDirection, IPavilionBannerInformationModel>> OnCreatePavilionBannerAsObservable
        {
            get { return CreatePavilionBannerSubject; }
        }

        public IObservable<Tuple<ScrollDirection>> OnRemovePavilionBannerAsObservable
        {
            get { return RemovePavilionBannerSubject; }
        }

        public ICachedObservable<IPavilionBannerModelListModel> OnLoadPavilionListAsObservable
        {
            // Filters out the default (unset) list and caches the latest one, so Value returns the
            // last loaded list.
            get { return onLoadPavilionListAsObservable ?? (onLoadPavilionListAsObservable = PavilionListModelSubjectProperty.IsNotDefault().Cache()); }
        }

        public IObservable<float> OnChangeNextScrollPositionAsObservable
        {
            get { return PavilionScrollStateModel.NextScrollPosition; }
        }

        public IObservable<Unit> OnCancelScrollAsObservable
        {
            get { return ScrollCancellationSubject; }
        }

        public IObservable<int> OnChangeScrollIndexAsObservable
        {
            // The cast truncates toward zero, so 2.7 gives 2 and -0.5 gives 0, and repeats of the
            // same index are dropped.
            get { return PavilionScrollStateModel.CurrentScrollPosition.Select(x => (int)x).DistinctUntilChanged(); }
        }

        public IObservable<PavilionScrollMode> OnChangePavilionScrollModeAsObservable
        {
            get { return onChangePavilionScrollModeAsObservable ?? (onChangePavilionScrollModeAsObservable = PavilionScrollStateModel.PavilionScrollMode); }
        }

        public PavilionScrollMode CurrentPavilionScrollMode
        {
            get { return PavilionScrollStateModel.PavilionScrollMode.Value; }
        }

        public void LoadPavilionList()
        {
            // Each result replaces the subject property's value, which re-triggers every
            // subscriber of OnLoadPavilionListAsObservable.
            PavilionRepository.LoadPavilionListAsObservable(PavilionListType)
                              .Select(x => PavilionListModelTranslator.Translate(x, ImageRepository.LoadAsObservable<IImageEntity>, ImageRepository.LoadAsObservable<IImageEntity>))
                              .Subscribe(PavilionListModelSubjectProperty);
        }

        public bool CanRenderPavilionList()
        {
            return PavilionRepository.CanRenderPavilionList(PavilionListType);
        }

        public void Scroll(Vector2 scrollPosition)
        {
            // Only the horizontal component is used; one unit of scroll equals one banner step.
            PavilionScrollStateModel.CurrentScrollPosition.Value = scrollPosition.x;
        }

        public void Snap(Vector2 velocity)
        {
            // Cancellation is emitted before the new target is set, so listeners can stop an
            // ongoing scroll first.
            ScrollCancellationSubject.OnNext(Unit.Default);

            switch (velocity.x)
            {
                // No velocity snaps to the nearest slot: 2.3 gives 2 and 2.6 gives 3.
                case var zero when Mathf.Approximately(zero, 0f):
                    PavilionScrollStateModel.NextScrollPosition.Value = Mathf.Round(PavilionScrollStateModel.CurrentScrollPosition.Value);
                    break;
                // Positive velocity snaps down (2.3 gives 2) and negative velocity, in the default
                // branch, snaps up (2.3 gives 3).
                case var value when value > 0f:
                    PavilionScrollStateModel.NextScrollPosition.Value = Mathf.Floor(PavilionScrollStateModel.CurrentScrollPosition.Value);
                    break;
                default:
                    PavilionScrollStateModel.NextScrollPosition.Value = Mathf.Ceil(PavilionScrollStateModel.CurrentScrollPosition.Value);
                    break;
            }
        }

        public void Move(ScrollDirection scrollDirection)
        {
            ScrollCancellationSubject.OnNext(Unit.Default);
            // The direction's integer value is added as a step to the rounded position; with a
            // value of 1 and a current 2.3 the target is 3.
            PavilionScrollStateModel.NextScrollPosition.Value = (int)scrollDirection + Mathf.Round(PavilionScrollStateModel.CurrentScrollPosition.Value);

            // 繰り上げ対策
            if (Mathf.Abs(Mathf.Round(PavilionScrollStateModel.CurrentScrollPosition.Value) - PavilionScrollStateModel.CurrentScrollPosition.Value) < 0.1f)
            {
                PavilionScrollStateModel.NextScrollPosition.Value = (int)scrollDirection + Mathf.Round(PavilionScrollStateModel.CurrentScrollPosition.Value);
                return;
            }

            // Reached only when the current position is at least 0.1 away from an integer; a
            // direction other than Previous or Next throws here.
            switch (scrollDirection)
            {
                case ScrollDirection.Previous:
                    PavilionScrollStateModel.NextScrollPosition.Value = Mathf.Floor(PavilionScrollStateModel.NextScrollPosition.Value);
                    break;
                case ScrollDirection.Next:
                    PavilionScrollStateModel.NextScrollPosition.Value = Mathf.Ceil(PavilionScrollStateModel.NextScrollPosition.Value);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(scrollDirection), scrollDirection, null);
            }
        }

        public void ChangeScrollMode(PavilionScrollMode pavilionScrollMode)
        {
            // Forces a notification even when the mode is unchanged, so subscribers react to every
            // call.
            PavilionScrollStateModel.PavilionScrollMode.SetValueAndForceNotify(pavilionScrollMode);
        }

        private void InitializeForPavilionArea()
        {
            // The scroll state must exist before the scroll members and the layout subscriptions
            // below read it.
            PavilionScrollStateModel = new DefaultModelFactory<PavilionScrollStateModel>().Create();

            // For each loaded list, takes the first sprite of every banner's small sprite model
            // and waits for all of them; Share lets the three subscribers below use one wait.
            var onLoadLargeSpriteAsObservable = OnLoadPavilionListAsObservable
                                                .Select(x =>
                                                {
                                                    return x.Select(y => y.SmallSpriteModel.SpriteObservable.FirstOrDefault());
                                                })
                                                .SelectMany(x => Observable.WhenAll(x))
                                                .Share();

            // The ready state is set half a second after all small sprites arrive.
            onLoadLargeSpriteAsObservable.Delay(TimeSpan.FromSeconds(0.5f))
                                         .Subscribe(_ => ReadyStateModel.Ready());

            onLoadLargeSpriteAsObservable.Subscribe(_ => { SaveImages(); });

            // Saves the list read from the cached Value once all sprites have loaded, under the
            // same list type it was loaded with.
            onLoadLargeSpriteAsObservable.Select(_ => PavilionListEntityTranslator.Translate(OnLoadPavilionListAsObservable.Value))
                                         .SelectMany(x => PavilionRepository.SavePavilionListAsObservable(PavilionListType, x))
                                         .Subscribe();

            // Every list emission registers a fresh set of layout subscriptions.
            OnLoadPavilionListAsObservable.Subscribe(_ => RegisterOnChangeScrollPosition());
        }

        private void SaveImages()
        {
            // Subscribes to both sprite streams of every banner and saves each received texture as
            // an image entity under the sprite model's name and URI.
            foreach (var pavilionBannerModel in OnLoadPavilionListAsObservable.Value)
            {
                pavilionBannerModel.SmallSpriteModel.SpriteObservable
                                   .Select(y => ImageEntityTranslator.Translate(pavilionBannerModel.SmallSpriteModel.Name, pavilionBannerModel.SmallSpriteModel.ImageURI, y.texture))
                                   .SelectMany(y => ImageRepository.SaveAsObservable(y))
                                   .Subscribe();

                pavilionBannerModel.LargeSpriteModel.SpriteObservable
                                   .Select(y => ImageEntityTranslator.Translate(pavilionBannerModel.LargeSpriteModel.Name, pavilionBannerModel.LargeSpriteModel.ImageURI, y.texture))
                                   .SelectMany(y => ImageRepository.SaveAsObservable(y))
                                   .Subscribe();
            }
        }

        private void RegisterOnChangeScrollPosition()
        {
            foreach (var pavilionModel in PavilionListModelSubjectProperty.Value)
            {
                // The scroll position is rounded away from zero (1.3 gives 2, -1.3 gives -2),
                // wrapped into the list's range, and compared with this banner's index to get a
                // signed circular distance.
                var first = PavilionScrollStateModel.CurrentScrollPosition.Select(x => new
                {
                    ScrollPosition = x,
                    Distance = CalculateDistance(CalculateActualIndex(x < 0f ? Mathf.FloorToInt(x) : Mathf.CeilToInt(x)), pavilionModel)
                }).Share();

                // Banners four or more slots away are collapsed to a zero position and scale.
                first.Where(x => Math.Abs(x.Distance) >= 4)
                     .Subscribe(x =>
                     {
                         // The fraction keeps the sign of the position; when its magnitude is at
                         // most 0.5 its sign is added, so 1.3 adds 1, 1.7 adds 0 and 0 adds 0.
                         var distance = x.Distance + (x.ScrollPosition % 1f < -0.50f || 0.50f < x.ScrollPosition % 1f ? 0 : Math.Sign(x.ScrollPosition % 1f));
                         pavilionModel.Position.Value = default;
                         pavilionModel.Scale.Value = default;
                         // With ten banners, distance 0 gives 11, distance 1 gives 9 and distance
                         // -1 gives 7, so closer banners rank higher and positive distances beat
                         // negative ones.
                         pavilionModel.SiblingIndex.Value = PavilionListModelSubjectProperty.Value.Count - 1 - Math.Abs(distance) * 2 + (Math.Sign(distance) < 0 ? 0 : 2);
                         pavilionModel.DistanceFromCenter.Value = x.Distance + (x.ScrollPosition % 1f < -0.50f || 0.50f < x.ScrollPosition % 1f ? 0 : Math.Sign(x.ScrollPosition % 1f));
                     });

                first.Where(x => Math.Abs(x.Distance) < 4)
                     .Subscribe(x =>
                     {
                         // Distance lies in -3..3 here and the fraction in (-1, 1), so previous
                         // and next fall in -4..4; for Distance 1 and position 2.3 they are 1 and
                         // 2.
                         var previous = Mathf.FloorToInt(x.Distance + x.ScrollPosition % 1f);
                         var next = Mathf.CeilToInt(x.Distance + x.ScrollPosition % 1f);
                         var distance = x.Distance + (x.ScrollPosition % 1f < -0.50f || 0.50f < x.ScrollPosition % 1f ? 0 : Math.Sign(x.ScrollPosition % 1f));
                         // The weight maps a negative fraction into [0, 1) (-0.3 gives 0.7); with
                         // previous 1, next 2 and weight 0.3 the result is 0.7 of map[2] plus 0.3
                         // of map[1], and a zero fraction yields map[Distance].
                         var position = Constant.PavilionPositionMap[next] + (Constant.PavilionPositionMap[previous] - Constant.PavilionPositionMap[next]) * ((x.ScrollPosition % 1f + 1) % 1);
                         var scale = Constant.PavilionScaleMap[next] + (Constant.PavilionScaleMap[previous] - Constant.PavilionScaleMap[next]) * ((x.ScrollPosition % 1f + 1) % 1);

                         pavilionModel.Position.Value = (Vector3)position;
                         pavilionModel.Scale.Value = (Vector3)scale;
                         pavilionModel.SiblingIndex.Value = PavilionListModelSubjectProperty.Value.Count - 1 - Math.Abs(distance) * 2 + (Math.Sign(distance) < 0 ? 0 : 2);
                         pavilionModel.DistanceFromCenter.Value = x.Distance + (x.ScrollPosition % 1f < -0.50f || 0.50f < x.ScrollPosition % 1f ? 0 : Math.Sign(x.ScrollPosition % 1f));
                     });
            }

            // Registered after the per-banner subscriptions of this call; it re-ranks all banners
            // so the farthest from the center gets sibling index 0 and the nearest gets the
            // highest, with ties kept in list order.
            PavilionScrollStateModel.CurrentScrollPosition.Subscribe(_ =>
            {
                var index = 0;
                PavilionListModelSubjectProperty.Value.OrderByDescending(x => Math.Abs(x.DistanceFromCenter.Value))
                                                .ToList()
                                                .ForEach(model => model.SiblingIndex.Value = index++);
            });

            // One frame later, position 0 is forced through every subscription so banners are laid
            // out even though the value may already be 0.
            Observable.ReturnUnit()
                      .DelayFrame(1)
                      .Subscribe(_ => PavilionScrollStateModel.CurrentScrollPosition.SetValueAndForceNotify(0f));
        }

        private int CalculateDistance(int actualIndex, IPavilionBannerModel model)
        {
            // With d = model.Index - actualIndex, these are d - Count and d when d >= 0, or d and
            // d + Count when d < 0; the smaller magnitude wins and a tie goes to reversedIndex.
            // With ten banners, actual 1 and model 8 give -3.
            var offsetIndex = model.Index - (model.Index - actualIndex < 0 ? 0 : PavilionListModelSubjectProperty.Value.Count) - actualIndex;
            var reversedIndex = model.Index + (model.Index - actualIndex >= 0 ? 0 : PavilionListModelSubjectProperty.Value.Count) - actualIndex;

            return Math.Abs(offsetIndex) < Math.Abs(reversedIndex) ? offsetIndex : reversedIndex;
        }

        private int CalculateActualIndex(int relativeIndex)
        {
            var mod = PavilionListModelSubjectProperty.Value.Count;
            // Wraps any integer into 0..Count-1, so -2 with five banners gives 3; an empty list
            // makes the integer modulo throw DivideByZeroException.
            return (relativeIndex % mod + mod) % mod;
        }

        public class Factory : DefaultUseCaseFactory<PavilionUseCase>
        {
            protected override void Initialize(PavilionUseCase instance)
            {
                base.Initialize(instance);

                instance.ImageRepository = new ImageRepository<ImageDataStore.DefaultResolverToLoad, ImageDataStore.DefaultResolverToSave>.Factory().Create();
                instance.PavilionRepository = new PavilionRepository<PavilionDataStore.DefaultResolverToLoad, PavilionDataStore.DefaultResolverToSave>.Factory().Create();
                instance.PavilionListModelTranslator = new PavilionListModelTranslator.Factory().Create();
                instance.PavilionListEntityTranslator = new PavilionListEntityTranslator.Factory().Create();
                instance.ImageEntityTranslator = new ImageEntityTranslator.Factory().Create();
                instance.ReadyStateModel = new DefaultModelFactory<ReadyStateModel>().Create();
                instance.PavilionListType = PavilionListType.Normal;
                // Runs last because its subscriptions read the repositories, translators, ready
                // state and list type assigned above.
                instance.InitializeForPavilionArea();
            }
        }

        public class PickupFactory : DefaultUseCaseFactory<PavilionUseCase>
        {
            protected override void Initialize(PavilionUseCase instance)
            {
                base.Initialize(instance);

                instance.ImageRepository = new ImageRepository<ImageDataStore.DefaultResolverToLoad, ImageDataStore.DefaultResolverToSave>.Factory().Create();
                instance.PavilionRepository = new PavilionRepository<PavilionDataStore.DefaultResolverToLoad, PavilionDataStore.DefaultResolverToSave>.Factory().Create();
                instance.PavilionListModelTranslator = new PavilionListModelTranslator.Factory().Create();
                instance.PavilionListEntityTranslator = new PavilionListEntityTranslator.Factory().Create();
                instance.ImageEntityTranslator = new ImageEntityTranslator.Factory().Create();
                instance.ReadyStateModel = new DefaultModelFactory<ReadyStateModel>().Create();
                // Unlike Factory, it does not call InitializeForPavilionArea, so no scroll state,
                // readiness, saving or layout subscriptions are set up.
                instance.PavilionListType = PavilionListType.Pickup;
            }
        }
    }
}
