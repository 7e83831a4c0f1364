/*
 * Plain value type holding a brush's width, hardness and spacing, all set by the constructor.
 */
using UnityEngine;

public struct rBrush
{
	public float Width;

	public float Hardness;

	public float Spacing;

	public rBrush(float vWidth, float vHardness, float vSpacing)
	{
		this.Width = vWidth;
		this.Hardness = vHardness;
		this.Spacing = vSpacing;
	}
}
