/*
 * Serializable holder of four colors, so Unity can store it inside components.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelColor
{
	public Color enemyPlaneColor;

	public Color Enemycolor;

	public Color CubeColor;

	public Color trailcolor;
}
