/*
 * Declares the food and mix kinds, with Unknown at -1 and Count at 7.
 */
using System;
using UnityEngine;
using Cafu.Core;

namespace Models.Pavilion02 {
	public class Food : Base {
		/**
		 * Type
		 */
		public enum Type {
			Unknown = -1,
			MincedMeat,
			Breadcrumbs,
			Egg,
			Mix_01,
			Mix_02,
			Mix_03,
			Mix_04,
			Count = 7
		}
	}
}
