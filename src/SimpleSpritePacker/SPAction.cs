/*
 * Serializable record of one sprite add or remove step, holding its source object and sprite info.
 */
using System;

using UnityEngine;

namespace SimpleSpritePacker
{
	[Serializable]
	public class SPAction
	{
		public enum ActionType
		{
			Sprite_Add,
			Sprite_Remove,
		}
		
		public ActionType actionType = ActionType.Sprite_Add;
		public UnityEngine.Object resource;
		public SPSpriteInfo spriteInfo;
	}
}
