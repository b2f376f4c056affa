/*
 * Holds the kick-shoe numbers: a distance per player, the kick angle, and a power counter capped
 * at MaxPower. Static helpers turn power and angle into a physics force and scale raw distances by
 * a character-size ratio. Distances are stored raw and are clamped and truncated only when read
 * for display. The factory adds nothing beyond the base, and the constructor starts both distances
 * at zero.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Torvivan.Data.AssetReader.Resources;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Domain.Enumerates.Menu;
using UniRx;
using UnityEngine;
using JalsaTia.Torvivan.Domain.Enumerates.KickShoe;

namespace JalsaTia.Torvivan.Domain.UseCase
{
    public class KickShoeUseCase : IUseCase
    {
        public const float MaxPower = 30;
        /// <summary>
        /// Force magnitude at full power. GetRigidbodyForce multiplies the unit direction by power
        /// / MaxPower and then by this value.
        /// </summary>
        public const float PowerDelta = 900;
        private const float _maxDistance = 25f;
        private const float _minDistance = 0f;

        readonly List<float> _distances;

        public class Factory : DefaultUseCaseFactory<KickShoeUseCase>
        {
            protected override void Initialize(KickShoeUseCase instance)
            {
                base.Initialize(instance);
            }
        }

        public KickShoeUseCase()
        {
            // One slot per player: index 0 for the human, index 1 for the computer.
            _distances = new List<float> { 0, 0 };
        }

        public float Degree { get; private set; }
        public int Power { get; private set; }

        public void SetDistance(float value, PlayerType type)
        {
            int index = GetIndex(type);
            _distances[index] = value;
        }

        public float GetDisplayDistance(PlayerType type)
        {
            var value = GetRawDistance(type);
            return ConvertToDisplayDistance(value);
        }

        public float ConvertToDisplayDistance(float value)
        {
            // The value is clamped to 0..25 and then cut to two decimals toward zero. For example,
            // 12.3456 becomes 1234.56, then 1234, then 12.34, while 30 becomes 25.
            if (value > _maxDistance)
            {
                value = _maxDistance;
            }
            else if (value < 0)
            {
                value = 0;
            }

            value *= 100;
            value = (float)Math.Truncate(value);
            value /= 100;
            return value;
        }

        public float GetRawDistance(PlayerType type)
        {
            int index = GetIndex(type);
            return _distances[index];
        }

        private int GetIndex(PlayerType type)
        {
            // Every type other than Human maps to slot 1.
            return type == PlayerType.Human ? 0 : 1;
        }

        public void SetDegree(float degree)
        {
            Degree = degree;
        }

        public void IncrementPower()
        {
            var power = Power + 1;

            // Power counts up in steps of one from 0 and stops at 30. Further calls leave it at
            // 30.
            if (MaxPower < power)
            {
                return;
            }

            Power = power;
        }

        public static float GetPowerRate(float power)
        {
            return power / MaxPower;
        }

        public static Vector2 GetRigidbodyForce(float power, float angle)
        {
            var rate = GetPowerRate(power);
            // This rotates the +x unit vector by angle degrees around the z axis, so 90 points
            // straight up. With power 15 the rate is 0.5, giving a force of magnitude 450.
            var direction = Quaternion.AngleAxis(angle, Vector3.forward) * Vector3.right;
            return direction * rate * PowerDelta;
        }

        public float GetRigidbodyTorque(float power)
        {
            // Torque is the power value passed through unchanged.
            return power;
        }

        public static float AdjustDistance(float value)
        {
            return value * DistanceDelta;
        }

        const float BaseCharacterHeightUnit = 350; // キャラクターの初期サイズ
        const float BaseCharacterHeightCm = 160; // キャラクターの初期サイズの身長
        /// <summary>
        /// AdjustDistance multiplies by 160/350, about 0.457, so 350 units become 160.
        /// </summary>
        const float DistanceDelta = BaseCharacterHeightCm / BaseCharacterHeightUnit;
    }
}
