/*
 * Holds the player's jump state for JumpCirclePlayerUseCase: the jump in progress and the queued
 * next jump (both starting Default), the position (starting Up), and a flag that starts false.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Torvivan.Domain.Enumerates.JumpCircle;

namespace JalsaTia.Torvivan.Domain.Model
{
    public class JumpCirclePlayerModel : IJumpCirclePlayerModel
    {
        public JumpCirclePlayerModel()
        {
            this.CurrentJumpType = JumpType.Default;
            this.NextJumpType = JumpType.Default;
            this.PositionType = PositionType.Up;
            this.CanSetNextJumpType = false;
        }

        public JumpType CurrentJumpType { get; set; }

        public JumpType NextJumpType { get; set; }

        public PositionType PositionType { get; set; }

        public bool CanSetNextJumpType { get; set; }
    }
}
