/*
 * Maps a collider or GameObject to a StageElementViewModel. It returns the element of a
 * StageElementView if there is one, or else the ParentGizmo of a GizmoPartView. Null input, or an
 * object with neither view, gives null.
 */
using uFrame.MVVM;


namespace RenleDor.AEX
{
	public class StageElementHelper : StageElementHelperBase
	{
		          static public StageElementViewModel GetStageElement(UnityEngine.Collider2D collider)
		{
			if(collider == null) 
		 	{
				return null;
			}

			return GetStageElement(collider.gameObject);
		}

		static public StageElementViewModel GetStageElement(UnityEngine.GameObject gameObject)
		{

			if (gameObject == null)
			{
				return null;
			}

			StageElementViewModel result = null;
			var stageElementView = gameObject.GetView<StageElementView>();

			// Uses Unity's component truth test, so a missing view falls through to the gizmo-part
			// lookup.
			if (stageElementView)
			{
				result = stageElementView.StageElement;
			}
			else
			{
				GizmoPartView gizmoPartView = gameObject.GetView<GizmoPartView>();

				if (gizmoPartView)
				{
					// A gizmo part is reported as its parent gizmo, so a hit on any part counts as
					// a hit on the whole gizmo.
					result = gizmoPartView.GizmoPart.ParentGizmo;
				}
			}

			return result;
		}

	}
}
