using UnityEngine;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of AfterExperienceAnim.
	/// </summary>
	public class AfterExperienceAnimBase
	{
		public AfterExperienceAnimBase ()
		{
		}
	}
}
