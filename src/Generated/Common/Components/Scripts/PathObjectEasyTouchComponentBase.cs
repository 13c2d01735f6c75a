/*
 * Turns method calls into commands for the path object view model bound to the owning view. Each
 * Execute method either creates a command, filling Argument with a Boolean or Vector3 where the
 * command has one, or takes a command the caller built. In both cases it sets Sender to the path
 * object and passes the command to the stream of the same name on the view model with OnNext. The
 * component stores nothing itself; PathObject is resolved from the view on every read.
 */
using System;
using RenleDor.AEX;
using UniRx;
using UnityEngine;
using Random = UnityEngine.Random;
namespace RenleDor.AEX
{ 
    /// <summary>
    /// All dispatch methods are virtual, so a subclass can override a single command's path, for
    /// example to add checks before StartDesign, without touching the others.
    /// </summary>
    public class PathObjectEasyTouchComponentBase : uFrame.MVVM.ViewComponent
    {
        

        /// <summary>
        /// No initialisation is needed, because the view model is looked up lazily through
        /// PathObject.
        /// </summary>
        public  PathObjectEasyTouchComponentBase()
        {
            
        }

        /// <summary>
        /// Each read casts the view's current view model. A view model that is not a
        /// PathObjectViewModel throws InvalidCastException, and a null one makes the following
        /// stream access throw NullReferenceException.
        /// </summary>
        public virtual PathObjectViewModel PathObject
        {
            get { return (PathObjectViewModel)View.ViewModelObject; }
        }
        
        
        
        
        /// <summary>
        /// In the parameterless forms, the stream is resolved through PathObject before the new
        /// command is built. The command is then stamped with a second read of PathObject, which
        /// normally returns the same instance.
        /// </summary>
        public virtual void ExecuteStartDesign()
        {
            PathObject.StartDesign.OnNext( new StartDesignCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// Finish, cancel and abort are separate streams. This class does not check that
        /// StartDesign was emitted first, so any of them can be sent at any time.
        /// </summary>
        public virtual void ExecuteFinishDesign()
        {
            PathObject.FinishDesign.OnNext( new FinishDesignCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteCancelDesign()
        {
            PathObject.CancelDesign.OnNext( new CancelDesignCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// Emitting Delete only pushes the command. This component does not dispose of, detach from
        /// or stop using the view model afterwards, so later calls still reach the same view model
        /// while the view stays bound to it.
        /// </summary>
        public virtual void ExecuteDelete()
        {
            PathObject.Delete.OnNext( new DeleteCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// The method name keeps the lower-case spelling of the stream refreshCurrentPath, and the
        /// command type refreshCurrentPathCommand matches it. Renaming one without the others
        /// breaks the lookup.
        /// </summary>
        public virtual void ExecuterefreshCurrentPath()
        {
            PathObject.refreshCurrentPath.OnNext( new refreshCurrentPathCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteAutoGenerateSelf()
        {
            PathObject.AutoGenerateSelf.OnNext( new AutoGenerateSelfCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteDisable()
        {
            PathObject.Disable.OnNext( new DisableCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        public virtual void ExecutePathObjectOutWorld()
        {
            PathObject.PathObjectOutWorld.OnNext( new PathObjectOutWorldCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// The open and close hint commands are independent. Two opens in a row emit two
        /// OpenClosedShapeHintCommand objects, with no counting or pairing here.
        /// </summary>
        public virtual void ExecuteOpenClosedShapeHint()
        {
            PathObject.OpenClosedShapeHint.OnNext( new OpenClosedShapeHintCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteCloseClosedShapeHint()
        {
            PathObject.CloseClosedShapeHint.OnNext( new CloseClosedShapeHintCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// Ending a break trail needs no data in this form. The start and set forms carry a
        /// position in Argument instead.
        /// </summary>
        public virtual void ExecuteEndBreakTrail()
        {
            PathObject.EndBreakTrail.OnNext( new EndBreakTrailCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteRefreshBreakPath()
        {
            PathObject.RefreshBreakPath.OnNext( new RefreshBreakPathCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteClearBreakPath()
        {
            PathObject.ClearBreakPath.OnNext( new ClearBreakPathCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteGeneratePhysics()
        {
            PathObject.GeneratePhysics.OnNext( new GeneratePhysicsCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteAbortDesign()
        {
            PathObject.AbortDesign.OnNext( new AbortDesignCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        public virtual void ExecuteSetSelfToLastNeedPay()
        {
            PathObject.SetSelfToLastNeedPay.OnNext( new SetSelfToLastNeedPayCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// Mark4Recording follows the plain pattern: a new command holding only Sender.
        /// </summary>
        public virtual void ExecuteMark4Recording()
        {
            PathObject.Mark4Recording.OnNext( new Mark4RecordingCommand(){
                                                                       Sender=PathObject
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// ExecuteSetSolidBreakEnabled(true) emits a SetSolidBreakEnabledCommand with Argument set
        /// to true. Passing false emits the same command with false rather than skipping the push.
        /// </summary>
        public virtual void ExecuteSetSolidBreakEnabled(System.Boolean arg)
        {
            PathObject.SetSolidBreakEnabled.OnNext( new SetSolidBreakEnabledCommand(){
                                                                       Sender=PathObject,Argument=arg
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// Vector3 is a value type, so Argument receives a copy of arg. For example,
        /// ExecuteStartBreakTrail(new Vector3(1, 2, 0)) emits a command whose Argument stays (1, 2,
        /// 0) even if the caller's variable is changed afterwards.
        /// </summary>
        public virtual void ExecuteStartBreakTrail(UnityEngine.Vector3 arg)
        {
            PathObject.StartBreakTrail.OnNext( new StartBreakTrailCommand(){
                                                                       Sender=PathObject,Argument=arg
                                                                       
                                                                   });
        }
        
        /// <summary>
        /// The position is passed through without clamping or validation, so zero vectors or points
        /// far away reach subscribers unchanged.
        /// </summary>
        public virtual void ExecuteSetBreakTrail(UnityEngine.Vector3 arg)
        {
            PathObject.SetBreakTrail.OnNext( new SetBreakTrailCommand(){
                                                                       Sender=PathObject,Argument=arg
                                                                       
                                                                   });
        }
        
        
        /// <summary>
        /// Commands passed in are changed in place: Sender is overwritten with the current
        /// PathObject, and every other field, including Argument, is left as the caller set it. A
        /// null command throws at the assignment, before OnNext runs.
        /// </summary>
        public virtual void ExecuteStartDesign(StartDesignCommand command)
        {
            command.Sender = PathObject;
            PathObject.StartDesign.OnNext(command);
        }
        
        
        public virtual void ExecuteFinishDesign(FinishDesignCommand command)
        {
            command.Sender = PathObject;
            PathObject.FinishDesign.OnNext(command);
        }
        
        
        public virtual void ExecuteCancelDesign(CancelDesignCommand command)
        {
            command.Sender = PathObject;
            PathObject.CancelDesign.OnNext(command);
        }
        
        
        public virtual void ExecuteDelete(DeleteCommand command)
        {
            command.Sender = PathObject;
            PathObject.Delete.OnNext(command);
        }
        
        
        /// <summary>
        /// PathObjectBreak can only be sent with a command the caller has prepared. This class has
        /// no parameterless form for it.
        /// </summary>
        public virtual void ExecutePathObjectBreak(PathObjectBreakCommand command)
        {
            command.Sender = PathObject;
            PathObject.PathObjectBreak.OnNext(command);
        }
        
        
        public virtual void ExecuterefreshCurrentPath(refreshCurrentPathCommand command)
        {
            command.Sender = PathObject;
            PathObject.refreshCurrentPath.OnNext(command);
        }
        
        
        public virtual void ExecuteAutoGenerateSelf(AutoGenerateSelfCommand command)
        {
            command.Sender = PathObject;
            PathObject.AutoGenerateSelf.OnNext(command);
        }
        
        
        public virtual void ExecuteDisable(DisableCommand command)
        {
            command.Sender = PathObject;
            PathObject.Disable.OnNext(command);
        }
        
        
        public virtual void ExecutePathObjectOutWorld(PathObjectOutWorldCommand command)
        {
            command.Sender = PathObject;
            PathObject.PathObjectOutWorld.OnNext(command);
        }
        
        
        public virtual void ExecuteOpenClosedShapeHint(OpenClosedShapeHintCommand command)
        {
            command.Sender = PathObject;
            PathObject.OpenClosedShapeHint.OnNext(command);
        }
        
        
        public virtual void ExecuteCloseClosedShapeHint(CloseClosedShapeHintCommand command)
        {
            command.Sender = PathObject;
            PathObject.CloseClosedShapeHint.OnNext(command);
        }
        
        
        /// <summary>
        /// SolidPathObjectBreak likewise has no parameterless form here, so the caller supplies the
        /// whole command.
        /// </summary>
        public virtual void ExecuteSolidPathObjectBreak(SolidPathObjectBreakCommand command)
        {
            command.Sender = PathObject;
            PathObject.SolidPathObjectBreak.OnNext(command);
        }
        
        
        public virtual void ExecuteSetSolidBreakEnabled(SetSolidBreakEnabledCommand command)
        {
            command.Sender = PathObject;
            PathObject.SetSolidBreakEnabled.OnNext(command);
        }
        
        
        /// <summary>
        /// Unlike ExecuteStartBreakTrail(Vector3), this overload does not set Argument. A
        /// caller-built command with no position set carries the default Vector3, (0, 0, 0).
        /// </summary>
        public virtual void ExecuteStartBreakTrail(StartBreakTrailCommand command)
        {
            command.Sender = PathObject;
            PathObject.StartBreakTrail.OnNext(command);
        }
        
        
        public virtual void ExecuteSetBreakTrail(SetBreakTrailCommand command)
        {
            command.Sender = PathObject;
            PathObject.SetBreakTrail.OnNext(command);
        }
        
        
        public virtual void ExecuteEndBreakTrail(EndBreakTrailCommand command)
        {
            command.Sender = PathObject;
            PathObject.EndBreakTrail.OnNext(command);
        }
        
        
        public virtual void ExecuteRefreshBreakPath(RefreshBreakPathCommand command)
        {
            command.Sender = PathObject;
            PathObject.RefreshBreakPath.OnNext(command);
        }
        
        
        public virtual void ExecuteClearBreakPath(ClearBreakPathCommand command)
        {
            command.Sender = PathObject;
            PathObject.ClearBreakPath.OnNext(command);
        }
        
        
        /// <summary>
        /// CreateCirclePath exists only in this form. Any shape data it carries comes from the
        /// caller and is forwarded untouched.
        /// </summary>
        public virtual void ExecuteCreateCirclePath(CreateCirclePathCommand command)
        {
            command.Sender = PathObject;
            PathObject.CreateCirclePath.OnNext(command);
        }
        
        
        public virtual void ExecuteGeneratePhysics(GeneratePhysicsCommand command)
        {
            command.Sender = PathObject;
            PathObject.GeneratePhysics.OnNext(command);
        }
        
        
        /// <summary>
        /// SetPathLengthTipCircle also exists only in this caller-built form.
        /// </summary>
        public virtual void ExecuteSetPathLengthTipCircle(SetPathLengthTipCircleCommand command)
        {
            command.Sender = PathObject;
            PathObject.SetPathLengthTipCircle.OnNext(command);
        }
        
        
        public virtual void ExecuteAbortDesign(AbortDesignCommand command)
        {
            command.Sender = PathObject;
            PathObject.AbortDesign.OnNext(command);
        }
        
        
        public virtual void ExecuteSetSelfToLastNeedPay(SetSelfToLastNeedPayCommand command)
        {
            command.Sender = PathObject;
            PathObject.SetSelfToLastNeedPay.OnNext(command);
        }
        
        
        /// <summary>
        /// CreateRectPath, like CreateCirclePath, can only be dispatched with a prepared command.
        /// </summary>
        public virtual void ExecuteCreateRectPath(CreateRectPathCommand command)
        {
            // Sender is set last before the push, so a caller that reuses one command object for
            // several path objects sees Sender overwritten each time.
            command.Sender = PathObject;
            PathObject.CreateRectPath.OnNext(command);
        }
    }
}
