/*
 * View for the common gizmo view model that adds nothing of its own: its initialization, Start
 * coroutine and Bind overrides each just defer to the base class.
 */
using UnityEngine;
using System.Collections;
using uFrame.MVVM;
using System.Collections.Generic;
using uFrame.MVVM.Services;
using System.Xml.Serialization;
using DarkTonic.MasterAudio;

namespace RenleDor.AEX
{
    public class CommonGizmoView : CommonGizmoViewBase
    {
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        protected override System.Collections.IEnumerator Start()
        {
            return base.Start();
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
