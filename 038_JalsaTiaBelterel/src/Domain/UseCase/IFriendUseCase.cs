/*
 * Declares the use case for friend avatars and their hearts. It takes heart-count changes, answers
 * per-AvatarType questions on availability, unlocking and single hearts by index, and returns
 * friend models. Three streams push a Unit heart signal, the unlocked friend model and the heart
 * count.
 */
using CAFU.Core.Domain.UseCase;
using System;
using UniRx;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Domain.UseCase.Cosmetics;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public interface IFriendUseCase : IUseCase
    {
        void IncrementHeartCount();
        void UpdateHeartCount(int count);
        bool AvailableFriend(AvatarType avatarType);
        bool UnlockedHeart(AvatarType avatarType, int heartIndex);
        bool ShowHeart(AvatarType avatarType, int heartIndex);
        bool UnlockFriend(AvatarType avatarType);
        bool UnlockedAllFriends();
        bool HasBeenPlayed();
        int GetHeartCount();
        IFriendModel GetUnlockFriendModel();
        IObservable<Unit> OnShowHeartAsObservable();
        IObservable<IFriendModel> OnUnlockFriendAsObservable();
        IObservable<int> OnChangeHeartCountAsObservable();
    }
}
