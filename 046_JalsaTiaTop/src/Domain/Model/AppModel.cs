/*
 * Pairs an app's position index, icon sprite and identifier entity, and maps an index to a
 * horizontal slot position.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;
using UnityEngine;
using JalsaTia.Top.Data.Entity;

namespace JalsaTia.Top.Domain.Model
{
    public class AppModel : IAppModel
    {
        static readonly Dictionary<int, float> PositionXMap = new Dictionary<int, float>
        {
            { 0, -740.0f },
            { 1, -370.0f },
            { 2,    0.0f },
            { 3,  370.0f },
            { 4,  740.0f },
        };
        
        public AppModel(int index, Sprite sprite, IAppIdentifierEntity appIdentifierEntity)
        {
            Index = index;
            Sprite = sprite;
            AppIdentifierEntity = appIdentifierEntity;
        }

        public int Index { get; }
        public Sprite Sprite { get; }
        public IAppIdentifierEntity AppIdentifierEntity { get; }

        public static Vector2 GetPosition(int index)
        {
            // Slots repeat every five entries: index 7 gives 7 % 5 = 2, so x is 0. A negative
            // index gives a negative remainder, which is not a key, so the lookup throws.
            return new Vector2(PositionXMap[index % 5], 0.0f);
        }
    }
}
