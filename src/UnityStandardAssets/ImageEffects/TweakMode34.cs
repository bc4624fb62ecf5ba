/*
 * Lists the Basic and Complex TweakMode34 choices, marked serializable.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[Serializable]
	public enum TweakMode34 
	{
		Basic,
		Complex,
	}
}
