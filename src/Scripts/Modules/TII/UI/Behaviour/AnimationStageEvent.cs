using System;
using System.Collections.Generic;
using UnityEngine;

public class AnimationStageEvent : MonoBehaviour
{
    public List<Action<GameObject, AnimationStageEvent>> StageEventList;

    // Called by the tip animation's events: runs the first stage that has not run yet.
    public void OnStageEvent()
    {
        if (StageEventList == null)
        {
            return;
        }
        for (int i = 0; i < StageEventList.Count; i++)
        {
            var stage = StageEventList[i];
            if (stage != null)
            {
                stage(gameObject, this);
                return;
            }
        }
    }
}
