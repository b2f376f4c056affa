/*
 * Singleton stage contract holding the current stage and deciding, from a stamp count, whether a
 * stage is unlocked or is the last one unlocked. It also supplies a preselected answer count, the
 * menu and stamp sprites, and the curtain sprite and colors. The top curtain color is chosen by an
 * index.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IStageUseCase : ISingletonUseCase, ISingleton
    {
        int CurrentStage { set; get; }
        bool IsStageUnlocked(int stage, int stampCount);
        bool IsStageLastUnlocked(int stage, int stampCount);
        int GetPreselectedAnswerCount();

        Sprite GetMenuTitleSprite();
        Sprite GetStampTitleSprite();
        Sprite GetStampBackgroundSprite();
        Sprite GetStampListDialogSprite();
        Sprite GetButtonStampSprite();
        
        Sprite GetCurtainSideSprite();
        Color GetCurtainBackColor();
        Color GetCurtainBackPleatColor();
        Color GetCurtainTopColor(int index);
    }
}
