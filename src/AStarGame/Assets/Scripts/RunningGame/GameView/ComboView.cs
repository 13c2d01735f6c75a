/*
 * Shows a combo label in a child TextMesh and drives its fades with DOTween. The label starts
 * fully transparent after binding. ComboIn fades it in over 0.1 s and then asks the view model to
 * run ComboOut. ComboOut fades it out over LastSecond minus 0.1 s and then removes the combo from
 * the game's ComboCollection. Every fade is tagged with this view as its id, so ComboOutQuick can
 * kill whatever fade is still running before its own 0.2 s fade-out.
 */
using UnityEngine;
using uFrame.MVVM;
using System.Collections.Generic;
using uFrame.MVVM.Services;
using System;
using System.Xml.Serialization;
using Invert.StateMachine;
using DG.Tweening;



namespace RenleDor.AEX
{
    public class ComboView : ComboViewBase
    {
        public TextMesh TextMesh;

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        protected override void PreBind()
        {
            base.PreBind();
            // Cached here, before binding, because the level handler and every fade read this
            // TextMesh.
            TextMesh = GetComponentInChildren<TextMesh>();
        }

        public override void Bind()
        {
            base.Bind();
        }

        public override void AfterBind()
        {
            base.AfterBind();
            // Alpha 0 hides the label until ComboIn fades it in.
            TextMesh.color = new Color(1, 1, 1, 0);
    
        }

        public override void LevelChanged(int arg1)
        {
            if (arg1 == 1)
            {
                TextMesh.text = String.Format("COMBO ENTER");
            }
            else
            {
                // The text comes from Combo.Level, not from arg1; at level 3 it shows "COMBOx3".
                TextMesh.text = String.Format("COMBOx{0}", Combo.Level);
            }
        }

        public override void ComboInExecuted(ComboInCommand command)
        {
            DOTween.ToAlpha(() => TextMesh.color, x => TextMesh.color = x, 1, 0.1f).
                OnComplete(()=>
                    {
                        Combo.ExecuteComboOut();
                    }).SetId(this);

            var particle = transform.FindChild("CoreText");
            // The CoreText child is nudged up 0.2 units with an overshoot ease as the label
            // appears.
            particle.DOBlendableLocalMoveBy(new Vector3(0f, 0.2f, 0f), 0.3f).SetEase(Ease.OutBack);
        }


        public override void ComboOutExecuted(ComboOutCommand command)
        {
            // With a LastSecond of 1.5, the fade-out lasts 1.4 s before the combo is removed.
            DOTween.ToAlpha(() => TextMesh.color,
                x => TextMesh.color = x, 0, Combo.LastSecond - 0.1f).OnComplete(() =>
                {
                    GameController.GetGame().ComboCollection.Remove(Combo);
                }).SetId(this);
        }

        public override void ComboOutQuickExecuted(ComboOutQuickCommand command)
        {
            // Stops every tween whose id is this view, so the earlier fade-out cannot remove the
            // combo a second time.
            DG.Tweening.DOTween.Kill(this);
            DOTween.ToAlpha(() => TextMesh.color, x => TextMesh.color = x, 0, 0.2f).OnComplete(()=>
            {
                GameController.GetGame().ComboCollection.Remove(Combo);
            }).SetId(this);
        }
    }
}
