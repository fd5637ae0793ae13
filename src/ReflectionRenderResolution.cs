/*
 * Names three reflection resolution levels, numbered from Low to High.
 */
using UnityEngine;

public enum ReflectionRenderResolution
{
	Low    = 0,
	Medium = 1,
	High   = 2,
}
