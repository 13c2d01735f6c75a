/*
 * Connects a stage element to a WorldEdgeViewModel and turns calls to ExecuteOutOf into commands
 * on that model's OutOf stream. It adds no property or command bindings of its own, so Bind and
 * InitializeViewModel only defer to the base view. Both overloads need a view model to be assigned
 * before they are called.
 */
using uFrame.Attributes;
using System;
using RenleDor.AEX;
using UniRx;



using UnityEngine;

using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using uFrame.Serialization;
namespace RenleDor.AEX {
    public class WorldEdgeViewBase : StageElementView {
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        public override Type ViewModelType
        {
            get
            {
                return typeof(WorldEdgeViewModel);
            }
        }
        
        /// <summary>
        /// The cast passes null through, so this is null until a view model is assigned.
        /// </summary>
        public WorldEdgeViewModel WorldEdge
        {
            get
            {
                return ((WorldEdgeViewModel)(ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        public override void Bind()
        {
            base.Bind();
        }
        
        /// <summary>
        /// This will execute the OutOf signal on the view model.
        /// </summary>
        public virtual void ExecuteOutOf()
        {
            var command = new OutOfCommand();
            // Sender is set before OnNext so that subscribers to OutOf receive a command already
            // tagged with this view model.
            command.Sender = WorldEdge;
            WorldEdge.OutOf.OnNext(command);
        }
        
        /// <summary>
        /// This will execute the OutOf signal on the view model with a custom command setup before hand.
        /// </summary>
        public virtual void ExecuteOutOf(OutOfCommand command)
        {
            // Any Sender the caller set is overwritten, while other fields of the supplied command
            // are kept.
            command.Sender = WorldEdge;
            WorldEdge.OutOf.OnNext(command);
        }
    }
}
