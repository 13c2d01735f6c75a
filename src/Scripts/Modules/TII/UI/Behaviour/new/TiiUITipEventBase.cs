/*
 * Base for scripted tutorial tips, pairing a GameObject with a list of step callbacks and the
 * index of the next step. Subclasses fill the list, and SetAnimationPlay pauses or resumes the
 * object's Animator between steps.
 */
using System;
using System.Collections.Generic;
using RenleDor.AEX;
using PogoTools;
using uFrame.Kernel;
using UnityEngine;

public class TiiUITipEventBase
{
    public readonly string AnimPrefabName;
    public GameObject CurrentGameObject;

    public List<Action<GameObject, AnimationStageEvent>> StageEventList;
    public int CurrentIndex;

    public TiiUITipEventBase()
    {
    }

    /// <summary>
    /// Calls the virtual InitStageEventList, so a subclass override runs before the subclass
    /// constructor body.
    /// </summary>
    public TiiUITipEventBase(GameObject obj)
    {
        this.InitStageEventList(obj);
    }

    public virtual void InitStageEventList(GameObject obj)
    {
        this.StageEventList = new List<Action<GameObject, AnimationStageEvent>>();
        CurrentGameObject = obj;
    }

    public void SetAnimationPlay(bool play)
    {
        // Needs an Animator on CurrentGameObject; the parameterless constructor leaves
        // CurrentGameObject null.
        CurrentGameObject.GetComponent<Animator>().enabled = play;
    }
}
