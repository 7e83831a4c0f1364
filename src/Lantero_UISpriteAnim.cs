/*
 * Restarts the sprite animation whenever the current frame's sprite is RebeginingName, then lets
 * the base update advance it.
 */
using UnityEngine;

public class Lantero_UISpriteAnim : UISpriteAnimation
{
	public string RebeginingName = "";
	protected override void Update()
	{
		if (RebeginingName != "" && mSpriteNames[mIndex] == RebeginingName)
		{
			ResetToBeginning();
		}

		base.Update();
	}
}
