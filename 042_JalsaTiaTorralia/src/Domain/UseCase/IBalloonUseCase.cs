/*
 * Balloon contract: SetQuizModel takes a quiz, item models come back by index, and each item has a
 * content model, a content prefab and a preselection check. Getters also return the color sprite,
 * the item prefab and a content sprite.
 */
using UnityEngine;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torralia.Domain.Model;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IBalloonUseCase : IUseCase
    {
        void SetQuizModel(IQuizModel quizModel);
        Sprite GetBalloonColorSprite();
        IBalloonItemModel GetBalloonItemModel(int index);
        GameObject GetBalloonItemPrefab();
        IBalloonContentModel GetBalloonContentModel(IBalloonItemModel balloonItemModel);
        bool IsPreselectedBalloon(IBalloonItemModel balloonItemModel);
        GameObject GetBalloonContentPrefab(IBalloonItemModel balloonItemModel);
        Sprite GetBalloonContentSprite();
    }
}
