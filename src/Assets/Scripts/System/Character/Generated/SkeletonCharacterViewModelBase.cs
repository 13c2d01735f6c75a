/*
 * Holds the observable state and commands of a skeleton-animated character: ten P<T> properties
 * and two Signal commands, all created in Bind. Each property has a ...Property accessor that
 * hands out the P<T> object itself for binding, and a plain accessor that reads or writes its
 * Value. Commands go out through the signals, whose Action the controller assigns. Read and Write
 * persist seven of the properties by string key. FillCommands and FillProperties describe the same
 * members to the framework.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.MVVM;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Serialization;
using UniRx;
namespace RenleDor.AEX {
    public class SkeletonCharacterViewModelBase : uFrame.MVVM.ViewModel {
        /// <summary>
        /// These backing fields stay null until Bind runs. The plain accessors below dereference
        /// them, so reading or writing a value before Bind throws a NullReferenceException.
        /// </summary>
        private uFrame.MVVM.P<string> _SpineDataFileProperty;

        private uFrame.MVVM.P<SkeletonAnimationState> _AnimationStateProperty;

        private uFrame.MVVM.P<bool> _IsFlipXProperty;

        private uFrame.MVVM.P<bool> _IsFlipYProperty;

        private uFrame.MVVM.P<float> _ScaleProperty;

        private uFrame.MVVM.P<string> _GUIHolderNameProperty;

        private uFrame.MVVM.P<string> _AnimationSequenceNameProperty;

        private uFrame.MVVM.P<int> _SkinIndexProperty;

        private uFrame.MVVM.P<UnityEngine.Vector3> _CharacterPositionProperty;

        private uFrame.MVVM.P<UnityEngine.Vector3> _LocalScaleProperty;

        /// <summary>
        /// SkeletonCharacterControllerBase.InitializeSkeletonCharacter sets the Action of both
        /// signals, which routes each emitted command to a controller handler.
        /// </summary>
        private uFrame.MVVM.Signal<RequestChangeSkinCommandCommand> _RequestChangeSkinCommand;

        private uFrame.MVVM.Signal<CharacterUnFoldEffectCmdCommand> _CharacterUnFoldEffectCmd;

        public SkeletonCharacterViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }

        /// <summary>
        /// The ...Property accessors hand out the P&lt;T&gt; object itself for bindings. Setting
        /// one replaces the object that the matching plain accessor reads and writes.
        /// </summary>
        public virtual uFrame.MVVM.P<string> SpineDataFileProperty {
            get {
                return _SpineDataFileProperty;
            }
            set {
                _SpineDataFileProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<SkeletonAnimationState> AnimationStateProperty {
            get {
                return _AnimationStateProperty;
            }
            set {
                _AnimationStateProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsFlipXProperty {
            get {
                return _IsFlipXProperty;
            }
            set {
                _IsFlipXProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<bool> IsFlipYProperty {
            get {
                return _IsFlipYProperty;
            }
            set {
                _IsFlipYProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<float> ScaleProperty {
            get {
                return _ScaleProperty;
            }
            set {
                _ScaleProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<string> GUIHolderNameProperty {
            get {
                return _GUIHolderNameProperty;
            }
            set {
                _GUIHolderNameProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<string> AnimationSequenceNameProperty {
            get {
                return _AnimationSequenceNameProperty;
            }
            set {
                _AnimationSequenceNameProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<int> SkinIndexProperty {
            get {
                return _SkinIndexProperty;
            }
            set {
                _SkinIndexProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<UnityEngine.Vector3> CharacterPositionProperty {
            get {
                return _CharacterPositionProperty;
            }
            set {
                _CharacterPositionProperty = value;
            }
        }

        public virtual uFrame.MVVM.P<UnityEngine.Vector3> LocalScaleProperty {
            get {
                return _LocalScaleProperty;
            }
            set {
                _LocalScaleProperty = value;
            }
        }

        /// <summary>
        /// The value accessors go through the P&lt;T&gt; object, so every assignment reaches the
        /// observable that bindings watch rather than a plain field.
        /// </summary>
        public virtual string SpineDataFile {
            get {
                return this.SpineDataFileProperty.Value;
            }
            set {
                this.SpineDataFileProperty.Value = value;
            }
        }

        public virtual SkeletonAnimationState AnimationState {
            get {
                return this.AnimationStateProperty.Value;
            }
            set {
                this.AnimationStateProperty.Value = value;
            }
        }

        public virtual bool IsFlipX {
            get {
                return this.IsFlipXProperty.Value;
            }
            set {
                this.IsFlipXProperty.Value = value;
            }
        }

        public virtual bool IsFlipY {
            get {
                return this.IsFlipYProperty.Value;
            }
            set {
                this.IsFlipYProperty.Value = value;
            }
        }

        public virtual float Scale {
            get {
                return this.ScaleProperty.Value;
            }
            set {
                this.ScaleProperty.Value = value;
            }
        }

        /// <summary>
        /// CharacterService sets GUIHolderName and AnimationSequenceName together from a
        /// RequestCharacterInGUICommand, or one at a time through its setters.
        /// </summary>
        public virtual string GUIHolderName {
            get {
                return this.GUIHolderNameProperty.Value;
            }
            set {
                this.GUIHolderNameProperty.Value = value;
            }
        }

        public virtual string AnimationSequenceName {
            get {
                return this.AnimationSequenceNameProperty.Value;
            }
            set {
                this.AnimationSequenceNameProperty.Value = value;
            }
        }

        /// <summary>
        /// The controller writes SkinIndex from the stored user skin on initialization, and
        /// CharacterService writes it on a sync or a skin change.
        /// </summary>
        public virtual int SkinIndex {
            get {
                return this.SkinIndexProperty.Value;
            }
            set {
                this.SkinIndexProperty.Value = value;
            }
        }

        /// <summary>
        /// CharacterService.SetPosition and SetScale write CharacterPosition and LocalScale
        /// directly.
        /// </summary>
        public virtual UnityEngine.Vector3 CharacterPosition {
            get {
                return this.CharacterPositionProperty.Value;
            }
            set {
                this.CharacterPositionProperty.Value = value;
            }
        }

        public virtual UnityEngine.Vector3 LocalScale {
            get {
                return this.LocalScaleProperty.Value;
            }
            set {
                this.LocalScaleProperty.Value = value;
            }
        }

        /// <summary>
        /// Because the signal object itself is handed out, callers can emit on it or assign its
        /// Action, as the controller does.
        /// </summary>
        public virtual uFrame.MVVM.Signal<RequestChangeSkinCommandCommand> RequestChangeSkinCommand {
            get {
                return _RequestChangeSkinCommand;
            }
            set {
                _RequestChangeSkinCommand = value;
            }
        }

        public virtual uFrame.MVVM.Signal<CharacterUnFoldEffectCmdCommand> CharacterUnFoldEffectCmd {
            get {
                return _CharacterUnFoldEffectCmd;
            }
            set {
                _CharacterUnFoldEffectCmd = value;
            }
        }

        /// <summary>
        /// Both signals receive this view model, and each P is created under the same name as its
        /// plain accessor.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.RequestChangeSkinCommand = new uFrame.MVVM.Signal<RequestChangeSkinCommandCommand>(this);
            this.CharacterUnFoldEffectCmd = new uFrame.MVVM.Signal<CharacterUnFoldEffectCmdCommand>(this);
            this._SpineDataFileProperty = new uFrame.MVVM.P<string>(this, "SpineDataFile");
            this._AnimationStateProperty = new uFrame.MVVM.P<SkeletonAnimationState>(this, "AnimationState");
            this._IsFlipXProperty = new uFrame.MVVM.P<bool>(this, "IsFlipX");
            this._IsFlipYProperty = new uFrame.MVVM.P<bool>(this, "IsFlipY");
            this._ScaleProperty = new uFrame.MVVM.P<float>(this, "Scale");
            this._GUIHolderNameProperty = new uFrame.MVVM.P<string>(this, "GUIHolderName");
            this._AnimationSequenceNameProperty = new uFrame.MVVM.P<string>(this, "AnimationSequenceName");
            this._SkinIndexProperty = new uFrame.MVVM.P<int>(this, "SkinIndex");
            this._CharacterPositionProperty = new uFrame.MVVM.P<UnityEngine.Vector3>(this, "CharacterPosition");
            this._LocalScaleProperty = new uFrame.MVVM.P<UnityEngine.Vector3>(this, "LocalScale");
        }

        /// <summary>
        /// Wraps the argument in a fresh command, so callers pass only the UnFoldArgument; the
        /// controller handler unpacks it again through command.Argument.
        /// </summary>
        public virtual void ExecuteCharacterUnFoldEffectCmd(UnFoldArgument argument) {
            this.CharacterUnFoldEffectCmd.OnNext(new CharacterUnFoldEffectCmdCommand() {
                Argument = argument,});
        }

        /// <summary>
        /// Unlike the unfold command, here the caller builds the command and it is emitted as is;
        /// the controller later publishes this same object.
        /// </summary>
        public virtual void Execute(RequestChangeSkinCommandCommand argument) {
            this.RequestChangeSkinCommand.OnNext(argument);
        }

        /// <summary>
        /// Reads the same seven keys that Write stores, and casts AnimationState back from its int
        /// form. SpineDataFile, GUIHolderName and AnimationSequenceName are not read, so they keep
        /// their current values. The assignments go through the plain setters, so Bind must already
        /// have run.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.AnimationState = ((SkeletonAnimationState)(stream.DeserializeInt("AnimationState")));
            this.IsFlipX = stream.DeserializeBool("IsFlipX");
            this.IsFlipY = stream.DeserializeBool("IsFlipY");
            this.Scale = stream.DeserializeFloat("Scale");
            this.SkinIndex = stream.DeserializeInt("SkinIndex");
            this.CharacterPosition = stream.DeserializeVector3("CharacterPosition");
            this.LocalScale = stream.DeserializeVector3("LocalScale");
        }

        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // AnimationState is stored as its underlying int; an enum member with value 2 is
            // written as 2 and cast back on Read. Only seven properties are written, and the three
            // string properties are left out.
            stream.SerializeInt("AnimationState", ((int)(this.AnimationState)));
            stream.SerializeBool("IsFlipX", this.IsFlipX);
            stream.SerializeBool("IsFlipY", this.IsFlipY);
            stream.SerializeFloat("Scale", this.Scale);
            stream.SerializeInt("SkinIndex", this.SkinIndex);
            stream.SerializeVector3("CharacterPosition", this.CharacterPosition);
            stream.SerializeVector3("LocalScale", this.LocalScale);
        }

        /// <summary>
        /// RequestChangeSkinCommand lists its command class as the parameter type, which matches
        /// Execute. CharacterUnFoldEffectCmd lists UnFoldArgument instead, which matches
        /// ExecuteCharacterUnFoldEffectCmd, since that method builds the command itself.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("RequestChangeSkinCommand", this.RequestChangeSkinCommand) {
                        ParameterType = typeof(RequestChangeSkinCommandCommand)});
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("CharacterUnFoldEffectCmd", this.CharacterUnFoldEffectCmd) {
                        ParameterType = typeof(UnFoldArgument)});
        }

        /// <summary>
        /// Adds the ten P objects themselves, so Bind must have run first. AnimationState is the
        /// only entry whose third flag is true.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list) {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SpineDataFileProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._AnimationStateProperty, false, false, true, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsFlipXProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IsFlipYProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ScaleProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._GUIHolderNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._AnimationSequenceNameProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._SkinIndexProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._CharacterPositionProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._LocalScaleProperty, false, false, false, false));
        }
    }
}
