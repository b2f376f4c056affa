/*
 * Picks one of three wash scenes (clothes, hair or hands) from a fixed static list, using
 * ExtraLinq's Random extension. The nested Factory adds nothing to the default use-case factory.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Utility;
using CAFU.Core.Domain.UseCase;
using ExtraLinq;
using JalsaTia.Torvivan.Domain.Enumerates;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class WashSceneUseCase : ISingletonUseCase
    {
        private static readonly List<SceneName> WASH_SCENE_NAME_LIST = new List<SceneName>()
        {
            SceneName.WashClothes,
            SceneName.WashHair,
            SceneName.WashHands,
        };

        public SceneName GetRandomWashSceneName()
        {
            return WASH_SCENE_NAME_LIST.Random();
        }

        public class Factory : DefaultUseCaseFactory<WashSceneUseCase>
        {
        }
    }
}
