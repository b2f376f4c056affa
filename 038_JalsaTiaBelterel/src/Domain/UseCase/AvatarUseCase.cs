/*
 * Holds the avatar being dressed up and its makeup and sticker state. The factory builds one
 * repository per data table, one Subject per makeup slot plus a bone-fix Subject, then selects the
 * Casual avatar so AvatarModel exists before any makeup call. Each makeup request finds the sprite
 * by name in that category's list, stores it on AvatarModel, then pushes it through the slot's
 * Subject. Eyes fill two slots, main and sub. Stickers live in a plain list that callers add to,
 * remove from or clear, and listeners can subscribe per slot or to all slots merged.
 */
using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Domain.Translator;
using UniRx;
using ExtraLinq;
using System;
using System.Linq;
using System.Collections.Generic;
using CAFU.Generics.Domain.Repository;
using CAFU.Generics.Data.DataStore;
using CAFU.Generics.Data.Entity;
using JalsaTia.Belterel.Data.Entity;
using JalsaTia.Belterel.Data.Entity.Makes;
using static JalsaTia.Belterel.Application.Enumerate.Cosmetics;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Domain.Model;
using JalsaTia.Belterel.Domain.Translator;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.UseCase
{
	public class AvatarUseCase : IAvatarUseCase
	{
		/// <summary>
		/// Assigns every dependency of the use case before calling its private Initialize.
		/// </summary>
		public class Factory : DefaultUseCaseFactory<AvatarUseCase>
		{
			protected override void Initialize(AvatarUseCase instance)
			{
				base.Initialize(instance);

				instance.AvatarPairEntityListRepository = new GenericRepository<AvatarPairEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
				instance.CheeksEntityListRepository = new GenericRepository<MakeCheeksEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
				instance.EyeblowsEntityListRepository = new GenericRepository<MakeEyeblowsEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
				instance.EyesEntityListRepository = new GenericRepository<MakeEyesEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
				instance.LipsEntityListRepository = new GenericRepository<MakeLipsEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();
				instance.SampleMakedAvatarEntityList = new GenericRepository<SampleMakedAvatarEntityList, GenericEntityContainerDataStore.DefaultResolver>.Factory().Create();

				instance.AvatarModelTranslator = new DefaultTranslatorFactory<AvatarModelTranslator>().Create();

				// Plain Subjects do not replay, so a subscriber only receives makeups performed
				// after it subscribed; read earlier values with GetMakeUpImage.
				instance.OnMakeCheeks = new Subject<Sprite>();
				instance.OnMakeEyeblows = new Subject<Sprite>();
				instance.OnMakeEyes = new Subject<Sprite>();
				instance.OnMakeEyesSub = new Subject<Sprite>();
				instance.OnMakeLips = new Subject<Sprite>();

				instance.OnFixAvatarBoneSubject = new Subject<Unit>();

				instance.StickerModelList = new List<IStickerModel>();
				// Must stay last: Initialize calls SelectAvatarType, which reads
				// AvatarPairEntityListRepository and AvatarModelTranslator and would hit null if
				// they were assigned afterwards.
				instance.Initialize();
			}
		}

		/// <summary>
		/// Avatar種別ペアEntityリストリポジトリ
		/// </summary>
		private IGenericRepository<AvatarPairEntityList> AvatarPairEntityListRepository { get; set; }
		/// <summary>
		/// 頬データベースEntityリストリポジトリ
		/// </summary>
		private IGenericRepository<MakeCheeksEntityList> CheeksEntityListRepository { get; set; }
		/// <summary>
		/// 眉毛データベースEntityリストリポジトリ
		/// </summary>
		private IGenericRepository<MakeEyeblowsEntityList> EyeblowsEntityListRepository { get; set; }
		/// <summary>
		/// 目データベースEntityリストリポジトリ
		/// </summary>
		private IGenericRepository<MakeEyesEntityList> EyesEntityListRepository { get; set; }
		/// <summary>
		/// 口データベースEntityリストリポジトリ
		/// </summary>
		private IGenericRepository<MakeLipsEntityList> LipsEntityListRepository { get; set; }
		/// <summary>
		/// サンプルメイクアバターデータベースEntityリストリポジトリ
		/// </summary>
		private IGenericRepository<SampleMakedAvatarEntityList> SampleMakedAvatarEntityList { get; set; }

		/// <summary>
		/// アバター変換ドメインクラス
		/// </summary>
		private IAvatarModelTranslator AvatarModelTranslator { get; set; }

		/// <summary>
		/// 頬メイクが行われた時に発生するSubject
		/// </summary>
		private Subject<Sprite> OnMakeCheeks { get; set; }
		/// <summary>
		/// 眉毛メイクが行われた時に発生するSubject
		/// </summary>
		private Subject<Sprite> OnMakeEyeblows { get; set; }
		/// <summary>
		/// 目メイクが行われた時に発生するSubject
		/// </summary>
		private Subject<Sprite> OnMakeEyes { get; set; }
		/// <summary>
		/// 目のサブメイクが行われた時に発生するSubject
		/// </summary>
		private Subject<Sprite> OnMakeEyesSub { get; set; }
		/// <summary>
		///  口メイクが行われた時に発生するSubject
		/// </summary>
		private Subject<Sprite> OnMakeLips { get; set; }
		/// <summary>
		///  アバターボーンを補正処理した時に発生するSubject
		/// </summary>
		private Subject<Unit> OnFixAvatarBoneSubject { get; set; }

		/// <summary>
		/// アバターモデル
		/// </summary>
		private IAvatarModel AvatarModel { get; set; }

		/// <summary>
		/// ステッカーモデルリスト
		/// </summary>
		private List<IStickerModel> StickerModelList { get; set; }

        /// <summary>
        /// Name is cast to the enum of the given MakeType, so it must hold a value of that
        /// category's enum; any MakeType outside the four handled ones throws
        /// NotImplementedException.
        /// </summary>
        public void MakeUp(MakeBox.IMakeBoxModel makeBoxModel)
        {
			switch(makeBoxModel.MakeType)
            {
				case MakeType.Cheeks: MakeUpCheeks((CheeksName)makeBoxModel.Name); break;
				case MakeType.Eyeblows: MakeUpEyeblows((EyeblowsName)makeBoxModel.Name); break;
				case MakeType.Eyes: MakeUpEyes((EyesName)makeBoxModel.Name); break;
				case MakeType.Lips: MakeUpLips((LipsName)makeBoxModel.Name); break;
				default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Goes through MakeUpEyes, so both the main and sub eye Subjects still fire.
        /// </summary>
        public void MakeUpForGuide(EyesName eyesName)
        {
			// 目のメイクのみ行う
			MakeUpEyes(eyesName);
        }

        public void SelectAvatarType(AvatarType avatarType)
        {
			// Finds the pair entity keyed by avatarType and translates its value into the model
			// that every makeup method and getter reads and writes.
			AvatarModel = AvatarModelTranslator.Translate(AvatarPairEntityListRepository.GetEntity().GetChildEntity(avatarType).Value);
		}

		public void AddStickerModelList(IStickerModel model)
        {
			// List semantics apply: the same model can be added twice.
			StickerModelList.Add(model);
        }

		public void RemoveStickerModelList(IStickerModel stickerModel)
        {
			// Removes only the first matching entry and does nothing if the model is absent.
			StickerModelList.Remove(stickerModel);
        }

		public void InitializeStickerModelList()
        {
			StickerModelList.Clear();
        }

        public void SampleMakedAvatar()
        {
			// Shuffling and taking the first element picks a random sample; an empty sample list
			// makes First throw InvalidOperationException.
			var sample = SampleMakedAvatarEntityList.GetEntity().List.Shuffle().First();

			// The avatar type must be selected before the makeup calls because it replaces
			// AvatarModel; reversed, the sprites would land on the previous model.
			SelectAvatarType(sample.AvatarType);
			MakeUpCheeks(sample.CheeksName);
			MakeUpEyeblows(sample.EyeblowsName);
			MakeUpEyes(sample.EyesName);
			MakeUpLips(sample.LipsName);

			// Clearing first makes the sample's stickers replace the current ones instead of
			// appending to them.
			InitializeStickerModelList();
			sample.StickersList.ForEach(x => AddStickerModelList(new StickerModel(x.StickersName, x.Image, x.Position)));
		}

        public void OnFixAvatarBone()
        {
			// Only notifies subscribers; no model state is touched here.
			OnFixAvatarBoneSubject.OnNext(Unit.Default);
		}

        public GameObject GetPrefab()
        {
			// Returns the prefab of whichever avatar type was selected last, Casual by default.
			return AvatarModel.Prefab;
		}

        public Sprite GetMakeUpImage(MakeType makeType, bool sub)
        {
			switch(makeType)
            {
				case MakeType.Cheeks: return AvatarModel.CheeksImage;
				case MakeType.Eyeblows: return AvatarModel.EyeblowsImage;
				case MakeType.Lips: return AvatarModel.LipsImage;
				// The sub flag matters only for Eyes; it is ignored for the other types.
				case MakeType.Eyes: if (sub)  return AvatarModel.EyesSubImage; else return AvatarModel.EyesImage; 
				default: throw new NotImplementedException();
			}
        }

        public List<IStickerModel> GetStickerModelList()
        {
			// Returns the live list rather than a copy, so callers that modify it change this use
			// case's sticker state.
			return StickerModelList;
		}

        public IObservable<Unit> OnMakeUpAsObservable()
		{
			// Emits one Unit per OnNext on any slot. A single eye makeup emits twice, main then
			// sub, and SampleMakedAvatar emits five times: cheeks, eyebrows, eyes, eye sub, lips.
			return Observable.Merge(OnMakeCheeks.AsObservable(),
				OnMakeEyeblows.AsObservable(),
				OnMakeEyes.AsObservable(),
				OnMakeEyesSub.AsObservable(),
				OnMakeLips.AsObservable())
				.AsUnitObservable();
		}

        /// <summary>
        /// makeSub selects between the two eye streams and has no effect for the other types;
        /// unhandled types throw NotImplementedException.
        /// </summary>
        public IObservable<Sprite> OnMakeUpAsObservable(MakeType makeType, bool makeSub)
        {
			switch (makeType)
            {
				case MakeType.Cheeks: return OnMakeCheeks.AsObservable();
				case MakeType.Eyeblows: return OnMakeEyeblows.AsObservable();
				case MakeType.Lips: return OnMakeLips.AsObservable();
				case MakeType.Eyes: if (makeSub) return OnMakeEyesSub.AsObservable(); else return OnMakeEyes.AsObservable();
				default: throw new NotImplementedException();
			}
        }

        public IObservable<Unit> OnFixAvatarBoneAsObservable()
        {
			return OnFixAvatarBoneSubject.AsObservable();
        }

		/// <summary>
		/// 頬をメイクする
		/// </summary>
		private void MakeUpCheeks(CheeksName cheeksName)
		{
			// The sprite is stored before emitting, so a subscriber that calls GetMakeUpImage
			// inside its handler already sees the new value.
			AvatarModel.CheeksImage = GetCheeksImage(cheeksName);
			OnMakeCheeks.OnNext(AvatarModel.CheeksImage);
		}

		/// <summary>
		/// 頬画像を取得する
		/// </summary>
		private Sprite GetCheeksImage(CheeksName cheeksName)
		{
			// First throws InvalidOperationException if the cheeks list holds no entry with that
			// name.
			return CheeksEntityListRepository.GetEntity().List.First((entity) => entity.CheeksName == cheeksName).MakeImage;
		}

		/// <summary>
		/// 眉毛をメイクする
		/// </summary>
		/// <param name="eyeblowsName"></param>
		private void MakeUpEyeblows(EyeblowsName eyeblowsName)
		{
			AvatarModel.EyeblowsImage = GetEyeblowsImage(eyeblowsName);
			OnMakeEyeblows.OnNext(AvatarModel.EyeblowsImage);
		}

		/// <summary>
		/// 眉毛画像を取得する
		/// </summary>
		/// <param name="eyeblowsName"></param>
		/// <returns></returns>
		private Sprite GetEyeblowsImage(EyeblowsName eyeblowsName)
		{
			// Throws InvalidOperationException when no eyebrows entry matches the name.
			return EyeblowsEntityListRepository.GetEntity().List.First((entity) => entity.EyeblowsName == eyeblowsName).MakeImage;
		}

		/// <summary>
		///  目をメイクする
		/// </summary>
		/// <param name="eyesName"></param>
		private void MakeUpEyes(EyesName eyesName)
		{
			// The eye entity is looked up twice, once per image, and the main sprite is set and
			// emitted before the sub sprite.
			AvatarModel.EyesImage = GetEyesImage(eyesName);
			OnMakeEyes.OnNext(AvatarModel.EyesImage);

			AvatarModel.EyesSubImage = GetEyesSubImage(eyesName);
			OnMakeEyesSub.OnNext(AvatarModel.EyesSubImage);
		}

		/// <summary>
		/// 目画像を取得する
		/// </summary>
		/// <param name="eyesName"></param>
		/// <returns></returns>
		private Sprite GetEyesImage(EyesName eyesName)
		{
			return GetEyesEntity(eyesName).MakeImage;
		}

		private Sprite GetEyesSubImage(EyesName eyesName)
		{
			return GetEyesEntity(eyesName).MakeSubImage;
		}

		private MakeEyesEntity GetEyesEntity(EyesName eyesName)
		{
			// Shared lookup for both eye images; throws InvalidOperationException if no entity has
			// that EyesName.
			return EyesEntityListRepository.GetEntity().List.First((entity) => entity.EyesName == eyesName);
		}

		/// <summary>
		///  口をメイクする
		/// </summary>
		/// <param name="lipsName"></param>
		private void MakeUpLips(LipsName lipsName)
		{
			// Stores the lips sprite, then emits it to subscribers of the lips slot.
			AvatarModel.LipsImage = GetLipsImage(lipsName);
			OnMakeLips.OnNext(AvatarModel.LipsImage);
		}

		/// <summary>
		/// 口画像を取得する
		/// </summary>
		/// <param name="lipsName"></param>
		/// <returns></returns>
		private Sprite GetLipsImage(LipsName lipsName)

		{
			// Throws InvalidOperationException when no lips entry matches the name.
			return LipsEntityListRepository.GetEntity().List.First((entity) => entity.LipsName == lipsName).MakeImage;
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		private void Initialize()
		{
			// Casual is the default, so AvatarModel is never null once the factory has finished.
			SelectAvatarType(AvatarType.Casual);
		}
	}
}
