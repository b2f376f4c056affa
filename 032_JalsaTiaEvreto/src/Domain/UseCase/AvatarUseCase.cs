/*
 * Builds randomized avatars and feeds them through a wait line. GetAvatarModel picks a gender, two
 * outfit types, an optional glass, face sprites, a number drawn from NumberList and a destination,
 * and SetWaitLine and Next push these avatars into WaitLineModel. The wait line's enqueue, dequeue
 * and finish streams are passed straight through. SetMaxAvatarCount must fill NumberList before
 * any avatar is built, and WaitLineSize caps how far Next keeps refilling. A separate subject
 * relays handling results to subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using Domain.Repository;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Domain.Translator;
using UnityEngine;
using ExtraLinq;
using JalsaTia.Evreto.Data.Entity;
using UniRx;
using HandlingType = JalsaTia.Evreto.Application.Enumerate.HandlingResultType;
using Random = UnityEngine.Random;

namespace JalsaTia.Evreto.Domain.UseCase
{
    public class AvatarUseCase : IUseCase
    {
        private AvatarRepository AvatarRepository { get; set; }

        private WaitLineModel WaitLineModel { get; set; }

        private DestinationUseCase DestinationUseCase { get; set; }

        /// <summary>
        /// Created once in the factory and shared by SetHandlingType and
        /// OnChangeHandlingTypeAsObservable.
        /// </summary>
        private Subject<HandlingType> HandlingSubject { get; set; }

        /// <summary>
        /// Pool of avatar numbers not yet handed out. Each GetAvatarModel call draws one entry and
        /// removes it from the pool.
        /// </summary>
        private List<int> NumberList { get; set; }

        /// <summary>
        /// Set by the caller and used as the cap for the wait line. At the default 0, IsNotFinish
        /// is false, so Next never refills, and IsFinishWaitLiine is true from the start.
        /// </summary>
        public int WaitLineSize { get; set; }

        public class Factory : DefaultUseCaseFactory<AvatarUseCase>
        {
            protected override void Initialize(AvatarUseCase instance)
            {
                base.Initialize(instance);
                instance.AvatarRepository = new AvatarRepository.Factory().Create();
                instance.DestinationUseCase = new DestinationUseCase.Factory().Create();
                instance.WaitLineModel = new DefaultModelFactory<WaitLineModel>().Create();
                instance.HandlingSubject = new Subject<HandlingType>();
                instance.NumberList = new List<int>();
            }
        }

        public void SetMaxAvatarCount(int avatarCount)
        {
            // Appends 1 through avatarCount without clearing. For example, 4 adds 1,2,3,4, and
            // calling it again adds the same numbers a second time.
            for (var i = 1; i < avatarCount + 1; i++) NumberList.Add(i);
        }

        public void SetWaitLine(int size)
        {
            // Each slot builds a fresh avatar, so this uses up size numbers from NumberList.
            for (var i = 0; i < size; i++) WaitLineModel.Enqueue(GetAvatarModel());
        }

        public IAvatarModel GetAvatarModel()
        {
            var model = new AvatarModel();

            // Gender is drawn once and reused for every part, so the prefab, images, glass and
            // faces all match that gender.
            var gender = AvatarRepository.GetGenderTypeRandomly();

            var clotheAImage = AvatarRepository.GetAvatarImage(gender, AvatarRepository.GetAvatarTypeRandomly());

            // A second type is drawn independently. The head comes from the first image set and
            // the body, hands, hip and feet from this one, so an avatar can mix two outfits.
            var clotheBImage = AvatarRepository.GetAvatarImage(gender, AvatarRepository.GetAvatarTypeRandomly());

            model.Prefab = AvatarRepository.GetPrefab(gender);
            model.Gender = gender;

            // Head
            model.Head = clotheAImage.Head;

            // Glass Is nullable
            if (Random.Range(0, 4) >= 3) model.Glass = AvatarRepository.GetGlassRandomly(gender);

            // Face
            model.NormalFace = AvatarRepository.GetFaceSprite(gender, FaceType.Normal);
            model.GoodFace = AvatarRepository.GetFaceSprite(gender, FaceType.Good);
            model.BadFace = AvatarRepository.GetFaceSprite(gender, FaceType.Bad);
            model.MissFace = AvatarRepository.GetFaceSprite(gender, FaceType.Miss);

            // ClotheBImage
            model.Body = clotheBImage.Body;
            model.RightHand = clotheBImage.RightHand;
            model.LeftHand = clotheBImage.LeftHand;
            model.Hip = clotheBImage.Hip;
            model.RightFoot = clotheBImage.RightFoot;
            model.LeftFoot = clotheBImage.LeftFoot;

            // Number
            var randomNumber = NumberList.Shuffle().First();

            // Remove drops the first matching entry. When NumberList is empty, First on the
            // shuffled list throws InvalidOperationException, so SetMaxAvatarCount must supply a
            // number for every avatar built.
            NumberList.Remove(randomNumber);

            model.Number.Value = randomNumber;

            // CorrectOrIncorrectDestinationModel
            model.DestinationModel.Value = GetCorrectOrIncorrectDestinationModel();

            return model;
        }

        private IDestinationModel GetCorrectOrIncorrectDestinationModel()
        {
            // Random.Range with int arguments excludes the upper bound, so the roll is 1 to 100.
            // Rolls 1 to 79 (79 of 100) give the selected destination and the other 21 give the
            // incorrect one.
            if (Random.Range(1, 101) < 80) return DestinationUseCase.GetSelectedDestinationModel();

            return DestinationUseCase.GetIncorrectDestinationModel();
        }

        public List<IAvatarModel> GetAvatarModelList()
        {
            return WaitLineModel.GetAvatarModelList();
        }

        public IObservable<IAvatarModel> OnEnqueueAvatarAsObservable()
        {
            return WaitLineModel.OnEnqueueAsObservable();
        }

        public IObservable<IAvatarModel> OnDequeueAvatarAsObservable()
        {
            return WaitLineModel.OnDequeueAsObservable();
        }

        public IObservable<IAvatarModel> OnDequeuLastAvatarAsObservable()
        {
            return WaitLineModel.OnDequeuLastAsObservable();
        }

        public void Next()
        {
            Debug.Log("Next");
            // The dequeued avatar is discarded here; DequeueAvatar returns it instead.
            WaitLineModel.Dequeue();

            // Adds a replacement only while WaitLineSize exceeds the enqueue count. After that,
            // each call only removes an avatar, so the line shrinks.
            if (IsNotFinish()) WaitLineModel.Enqueue(GetAvatarModel());
        }

        public IObservable<HandlingType> OnChangeHandlingTypeAsObservable()
        {
            // AsObservable hides the subject, so subscribers can't push values. A UniRx Subject
            // delivers only values sent after subscription.
            return HandlingSubject.AsObservable();
        }

        public void SetHandlingType(HandlingType type)
        {
            HandlingSubject.OnNext(type);
        }

        public IObservable<int> OnFinishWaitLine()
        {
            return WaitLineModel.OnFinishWaitLine();
        }

        public bool IsFinishWaitLiine()
        {
            // True once WaitLineModel has dequeued at least WaitLineSize avatars.
            return WaitLineModel.GetDequeueCount() >= WaitLineSize;
        }

        public bool IsNotFinish()
        {
            // Compares against enqueues, not dequeues, so it turns false as soon as the last
            // avatar is added, even while avatars still wait.
            return WaitLineSize > WaitLineModel.GetEnqueueCount();
        }

        public IAvatarModel DequeueAvatar()
        {
            // Unlike Next, this removes an avatar without adding a replacement.
            return WaitLineModel.Dequeue();
        }
    }
}
