/*
 * Stamp contract keyed by stage, game level and difficulty. It gives stamp sprites by index, stamp
 * counts, unlock and last-unlocked checks, and an area voice for each level and difficulty. The
 * total stamp count can be set and observed, and an all-clear flag can be marked, queried and
 * reset.
 */
using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Domain.UseCase
{
    public interface IStampUseCase : IUseCase
    {
        Sprite GetStampSprite(int stage, GameLevel gameLevel, int difficultyLevel, int index);
        int GetStampCount(int stage, GameLevel gameLevel, int difficultyLevel);
        bool IsUnlocked(int stage, GameLevel gameLevel, int difficultyLevel);
        bool IsLastUnlocked(int stage, GameLevel gameLevel, int difficultyLevel);
        AudioClip GetStampAreaVoice(GameLevel gameLevel, int difficultyLevel);
        int TotalStampCount { get; set; }
        IObservable<int> TotalStampCountAsObservable();
        void MarkAllClear();
        bool IsAllClear();
        void ResetAllClear();
    }
}
