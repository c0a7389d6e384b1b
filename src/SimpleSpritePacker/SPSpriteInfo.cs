using System;

namespace SimpleSpritePacker
{
	/// <summary>
	/// The sprite that an SPAction adds or removes; serializable like the action that holds it.
	/// </summary>
	[Serializable]
	public class SPSpriteInfo
	{
	}
}
