/*
 * Linecasts between two points and chooses which stage-element hit counts as the blocking one.
 * Both methods clear the static HitProhibitedZone at the start and may set it during the loop, so
 * callers read it right after a call. When nothing qualifies, they return a default RaycastHit2D,
 * whose collider is null.
 */
using UnityEngine;

namespace RenleDor.AEX
{
	public class PathObjectHelper : PathObjectHelperBase
	{
		/// <summary>
		/// Filled in as a side output of the latest GetRaycastHit or GetRaycastHit2 call. When
		/// several hits qualify, the last one in array order is kept.
		/// </summary>
		public static RaycastHit2D? HitProhibitedZone = null;

		public static RaycastHit2D GetRaycastHit(Vector3 p1, Vector3 p2)
		{
			HitProhibitedZone = null;

			RaycastHit2D[] hits = Physics2D.LinecastAll(p1, p2);

			float nearDist = float.MaxValue;
			int nearIdx = -1;
			for (int nI = 0; nI < hits.Length; nI++)
			{
				RaycastHit2D hit = hits[nI];
				StageElementViewModel stageElement = StageElementHelper.GetStageElement(hit.collider.gameObject) ;

				if (stageElement!=null  
				) 
				{ 
					// A hit with all four flags is recorded and the loop goes on. Otherwise,
					// IgnoreMagnify alone returns this hit at once and skips the remaining hits.
					if(   stageElement.CanCheckEdge
					   && stageElement.CanBlockCreation
					   && stageElement.CanPauseCreation
                       && stageElement.IgnoreMagnify 
					) 
					{
						HitProhibitedZone = hit;
					}
                    else if(stageElement.IgnoreMagnify) 
                    {
                        return hit;
                    }
				}


				if (stageElement != null) 
				{
					// Keeps the nearest CanBreak hit. For example, with distances 2.0 and 0.5,
					// index and distance end at the 0.5 hit.
					if (stageElement.CanBreak)
					{
						if (hit.distance < nearDist)
						{
							nearDist = hit.distance;
							nearIdx = nI;
						}
					}

					if (stageElement.CanCheckEdge)
					{
						// Any CanCheckEdge hit overwrites HitProhibitedZone, including one that
						// the four-flag test has already set.
						HitProhibitedZone = hit;
					}
				}
			}

			RaycastHit2D result = new RaycastHit2D();
			// nearIdx stays at -1 when no CanBreak element was hit, so the default struct is
			// returned.
			if (nearIdx >= 0)
			{
				result = hits[nearIdx];
			}				

			return result;
		}
        /// <summary>
        /// Differs from GetRaycastHit in three ways. IgnoreMagnify returns early only when it is
        /// the single hit. A candidate may be CanBreak or CanCheckEdge but must not have
        /// CanPauseCreation. CanCheckEdge alone does not set HitProhibitedZone.
        /// </summary>
        public static RaycastHit2D GetRaycastHit2(Vector2 p1, Vector3 p2)
        {
            HitProhibitedZone = null;

            RaycastHit2D[] hits = Physics2D.LinecastAll(p1, p2);

            float nearDist = float.MaxValue;
            int nearIdx = -1;
            for (int nI = 0; nI < hits.Length; nI++)
            {
                RaycastHit2D hit = hits[nI];
                StageElementViewModel stageElement = StageElementHelper.GetStageElement(hit.collider.gameObject);

                if (stageElement != null
                && stageElement.CanCheckEdge
                && stageElement.CanBlockCreation
                && stageElement.CanPauseCreation
                && stageElement.IgnoreMagnify
                )
                {
                    HitProhibitedZone = hit;
                }
                if (stageElement != null && stageElement.IgnoreMagnify && hits.Length == 1)
                {
                    return hit;
                }
                if (stageElement != null)
                {
                    if (stageElement.CanBreak || stageElement.CanCheckEdge)
                    {
                        // A CanCheckEdge element that also has CanPauseCreation is never chosen,
                        // even when it is the nearest hit.
                        if ( !stageElement.CanPauseCreation)
                        {
                            if (hit.distance < nearDist)
                            {
                                nearDist = hit.distance;
                                nearIdx = nI;
                            }
                        }
                    }
                }

            }

            RaycastHit2D result = new RaycastHit2D();
            if (nearIdx >= 0)
            {
                result = hits[nearIdx];
            }

            return result;
        }
    }
}
