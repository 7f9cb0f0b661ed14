/*
 * Serializable pair linking a fruit name to the particle color that EatingScene uses when that
 * fruit is eaten.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ColorManager {
	public Color fruitColor;
	public FruitName fruitName;
}
