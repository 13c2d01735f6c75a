/*
 * Extends UnFoldArgumentBase and adds no members of its own.
 */
using RenleDor.AEX;
using UnityEngine;

namespace RenleDor.AEX
{
	public class UnFoldArgument : UnFoldArgumentBase
	{
	}
}
