/*
 * Names two pixel formats: 16-bit RGB565 and 32-bit ARGB32.
 */
using UnityEngine;

public enum RenderColorDepth
{
	RGB565,
	ARGB32,
}
