/*
 * Holds the balloons for one quiz and answers questions about how each balloon looks. SetQuizModel
 * must run before anything else. It turns the correct and incorrect numbers into one shuffled list
 * of item models, then picks a fixed number of correct items as preselected. The index and content
 * lookups read from that list, and the sprite and prefab lookups read from the repositories. The
 * factory provides the game level, the preselected count and the repositories before Initialize
 * creates the lists.
 */
using System.Collections.Generic;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using CAFU.Generics.Domain.Repository;
using ExtraLinq;
using JalsaTia.Torralia.Application.Enumerate;
using JalsaTia.Torralia.Data.Entity;
using JalsaTia.Torralia.Domain.Model;
using UnityEngine;
using System;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public class BalloonUseCase : IBalloonUseCase
    {
        /// <summary>
        /// Both values are copied from the factory. The game level filters the content-type,
        /// content-sprite and similar lookups.
        /// </summary>
        private GameLevel GameLevel;
        private int PreselectedCount;

        /// <summary>
        /// Shuffled correct and incorrect items. The shuffled order is the order that
        /// GetBalloonItemModel indexes into.
        /// </summary>
        private IEnumerable<IBalloonItemModel> BalloonItemModelList;
        /// <summary>
        /// Correct items chosen by PreselectBalloon. Its capacity is PreselectedCount, so a
        /// negative count makes Initialize throw ArgumentOutOfRangeException.
        /// </summary>
        private IList<IBalloonItemModel> PreselectedBalloonItemModelList;

        private void Initialize()
        {
            BalloonItemModelList = new List<IBalloonItemModel>();
            PreselectedBalloonItemModelList = new List<IBalloonItemModel>(PreselectedCount);
        }

        private IGenericRepository<BalloonColorSpritePairEntityList> BalloonColorSpritePairEntityListRepository { get; set; }
        private IGenericRepository<BalloonContentSpriteEntityList> BalloonContentSpriteEntityListRepository { get; set; }
        private IGenericRepository<BalloonItemEntity> BalloonItemEntityRepository { get; set; }
        private IGenericRepository<GameLevelBalloonContentTypeEntityList> GameLevelBalloonContentTypeEntityListRepository { get; set; }
        private IGenericRepository<BalloonContentEntityList> BalloonContentEntityListRepository { get; set; }

        public void SetQuizModel(IQuizModel quizModel)
        {
            // Correct items are built first and incorrect ones appended, and then the whole
            // sequence is shuffled. ToList fixes that order so later index lookups stay stable.
            BalloonItemModelList = quizModel.CorrectItems.Select(item => BuildBalloonItemModel(true, item))
                .Concat(quizModel.IncorrectItems.Select(item => BuildBalloonItemModel(false, item))).Shuffle().ToList();

            // PreselectedCount must be strictly less than the number of correct items. For
            // example, with 3 correct items a count of 2 passes and a count of 3 throws. The check
            // runs after the list is built, so the list is already replaced when it throws.
            if (PreselectedCount >= quizModel.CorrectItems.Length)
            {
                throw new ArgumentException("Invalid preselectedCount");
            }
            PreselectBalloon();
        }

        /// <summary>
        /// Each item draws its own content type at random from the entries for the current game
        /// level. Two items with the same number can therefore look different.
        /// </summary>
        private IBalloonItemModel BuildBalloonItemModel(bool correct, int number)
        {
            var contentType = GameLevelBalloonContentTypeEntityListRepository.GetEntity().List
                .Where(entity => entity.GameLevel == GameLevel).Random().BalloonContentType;

            return new BalloonItemModel(correct, number, contentType);
        }

        /// <summary>
        /// Picks a random correct item and redraws while it is already chosen. Each pick keeps only
        /// new items, and the redraws grow as fewer unchosen correct items remain.
        /// </summary>
        private void PreselectBalloon()
        {
            for (var i = 0; i < PreselectedCount; i++)
            {
                var item = BalloonItemModelList.Where(candidate => candidate.Correct == true).Random();
                while (PreselectedBalloonItemModelList.Contains(item))
                {
                    // already contained, retry
                    item = BalloonItemModelList.Where(candidate => candidate.Correct == true).Random();
                }
                PreselectedBalloonItemModelList.Add(item);
            }
        }

        public Sprite GetBalloonColorSprite()
        {
            // Every BalloonColor value has the same chance, and each call draws again.
            var balloonColor = Enum.GetValues(typeof(BalloonColor)).Cast<BalloonColor>().ToList().Random();

            return BalloonColorSpritePairEntityListRepository.GetEntity().GetChildEntity(balloonColor).Value;
        }

        public IBalloonItemModel GetBalloonItemModel(int index)
        {
            // The index refers to the shuffled order. An index outside the list throws
            // ArgumentOutOfRangeException.
            return BalloonItemModelList.ElementAt(index);
        }

        public GameObject GetBalloonItemPrefab()
        {
            return BalloonItemEntityRepository.GetEntity().BalloonItemObject;
        }

        public IBalloonContentModel GetBalloonContentModel(IBalloonItemModel balloonItemModel)
        {
            // Only the item's number carries over into the content model.
            return new BalloonContentModel(balloonItemModel.Number);
        }

        public bool IsPreselectedBalloon(IBalloonItemModel balloonItemModel)
        {
            return PreselectedBalloonItemModelList.Contains(balloonItemModel);
        }

        /// <summary>
        /// The item's Number is matched against ContentCount. For example, item 4 with a given
        /// content type picks at random among the prefabs that show four of that type.
        /// </summary>
        public GameObject GetBalloonContentPrefab(IBalloonItemModel balloonItemModel)
        {
            var entity = BalloonContentEntityListRepository.GetEntity().List.Where(contentEntity =>
                contentEntity.ContentType == balloonItemModel.ContentType && contentEntity.ContentCount == balloonItemModel.Number)
                .Random();

            return entity.ContentObject;
        }

        public Sprite GetBalloonContentSprite()
        {
            // First throws InvalidOperationException when the current game level has no sprite
            // entry.
            return BalloonContentSpriteEntityListRepository.GetEntity().List
                .First(entity => entity.GameLevel == GameLevel).Sprite;
        }

        /// <summary>
        /// Initialize receives only the instance, so the parameterised Create stores the level and
        /// count on the factory for Initialize to copy. instance.Initialize runs last because the
        /// list capacity depends on PreselectedCount.
        /// </summary>
        public class Factory : DefaultUseCaseFactory<BalloonUseCase>
        {
            private GameLevel GameLevel;
            private int PreselectedCount;
            protected override void Initialize(BalloonUseCase instance)
            {
                base.Initialize(instance);
                instance.GameLevel = GameLevel;
                instance.PreselectedCount = PreselectedCount;

                instance.BalloonItemEntityRepository = new GenericRepository<BalloonItemEntity>.Factory().Create();
                instance.BalloonColorSpritePairEntityListRepository = new GenericRepository<BalloonColorSpritePairEntityList>.Factory().Create();
                instance.BalloonContentSpriteEntityListRepository = new GenericRepository<BalloonContentSpriteEntityList>.Factory().Create();
                instance.BalloonContentEntityListRepository = new GenericRepository<BalloonContentEntityList>.Factory().Create();
                instance.GameLevelBalloonContentTypeEntityListRepository = new GenericRepository<GameLevelBalloonContentTypeEntityList>.Factory().Create();
                instance.Initialize();
            }

            public override BalloonUseCase Create()
            {
                // The parameterless Create is blocked, so every instance gets a level and a
                // preselected count.
                throw new NotImplementedException("Please use other `Create` methods");
            }

            public BalloonUseCase Create(GameLevel gameLevel, int preselectedCount)
            {
                GameLevel = gameLevel;
                PreselectedCount = preselectedCount;
                return base.Create();
            }
        }
    }
}
