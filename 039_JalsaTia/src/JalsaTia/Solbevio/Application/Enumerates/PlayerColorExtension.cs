/*
 * Converts each of the three player colors to a Unity Color by dividing 0–255 channel values by
 * 255, since Color takes channels from 0 to 1. Any other PlayerColor value throws.
 */
using System;
using UnityEngine;

namespace JalsaTia.Solbevio.Application.Enumerates
{
    public static class PlayerColorExtension
    {
        /// <summary>プレイヤーの色から色情報の取得</summary>
        /// <returns>プレイヤーの色</returns>
        public static Color GetColor(this PlayerColor color)
        {
            switch (color)
            {
                case PlayerColor.Red:
                    return new Color(235f / 255f, 60f / 255f, 102f / 255f);
                case PlayerColor.Blue:
                    return new Color(74f / 255f, 169f / 255f, 223f / 255f);
                case PlayerColor.Yellow:
                    return new Color(250f / 255f, 218f / 255f, 82f / 255f);
                default:
                    throw new NotImplementedException("Undefined color selected");
            }
        }
    }
}
