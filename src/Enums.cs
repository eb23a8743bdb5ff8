/*
 * Declares small enumerations, each marked Serializable, for colors, constraint axes,
 * touch-control states, item names, shapes and levels; their underlying values follow declaration
 * order, starting at zero.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public enum ColorEnum
{
	Red,
	Green,
	Blue,
	Yellow
}

[Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z
}

[Serializable]
public enum ControlState
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
}

[Serializable]
public enum ItemName
{
	WaterFlask,
	MagicStone,
	Mushroom,
	Trap
}

[Serializable]
public enum ShapeEnum
{
	Cube,
	Sphere
}

[Serializable]
public enum levelEnum
{
	OrkForest,
	DesertCity,
	DesertCrossing
}
