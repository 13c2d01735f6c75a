/*
 * Empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace RenleDor.AEX
{
	public class BlackHoleController: MonoBehaviour
	{
	}
}
