/*
 * Holds inspector-set starting values for a skeleton character's view model, copies them into the
 * model when it is initialized, and then subscribes handler methods to the model's properties and
 * to one command. InitializeViewModel runs the base setup first and then overwrites ten model
 * properties from the serialized fields. Bind also calls the base first, then attaches one binding
 * for each _Bind toggle that is on. The handlers are empty here, so a subclass overrides them to
 * react. The Execute methods work the other way: they set the model as Sender and push a command
 * into the model's command stream.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
namespace RenleDor.AEX
{
    /// <summary>
    /// Each bound property has three serialized members: a value field, an OnlyWhenChanged flag and
    /// a _Bind toggle, tied together in the inspector by UFGroup and UFToggleGroup names.
    /// </summary>
    public class SkeletonCharacterViewBase : ViewBase
    {
        
        /// <summary>
        /// SpineDataFile is only copied into the model; unlike the other nine values, it has no
        /// toggle, no flag and no change handler.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public string _SpineDataFile;
        
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public SkeletonAnimationState _AnimationState;
        
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public bool _IsFlipX;
        
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public bool _IsFlipY;
        
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public float _Scale;
        
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public string _GUIHolderName;
        
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public string _AnimationSequenceName;
        
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public int _SkinIndex;
        
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public Vector3 _CharacterPosition;
        
        /// <summary>
        /// Vector3 defaults to (0,0,0), so an unset local scale reaches the model as zero on every
        /// axis.
        /// </summary>
        [SerializeField, HideInInspector, UFGroup("View Model Properties")]
        public Vector3 _LocalScale;
        
        /// <summary>
        /// FormerlySerializedAs lets saved data stored under the lowercase "only" name load into
        /// this field. Renaming the field without keeping that name would reset saved flags to
        /// false. The flag is passed as the last argument of its BindProperty call.
        /// </summary>
        [SerializeField, FormerlySerializedAs("_AnimationStateonlyWhenChanged"), HideInInspector, UFGroup("AnimationState")]
        protected bool _AnimationStateOnlyWhenChanged;
        
        [SerializeField, FormerlySerializedAs("_IsFlipXonlyWhenChanged"), HideInInspector, UFGroup("IsFlipX")]
        protected bool _IsFlipXOnlyWhenChanged;
        
        [SerializeField, FormerlySerializedAs("_IsFlipYonlyWhenChanged"), HideInInspector, UFGroup("IsFlipY")]
        protected bool _IsFlipYOnlyWhenChanged;
        
        [SerializeField, FormerlySerializedAs("_ScaleonlyWhenChanged"), HideInInspector, UFGroup("Scale")]
        protected bool _ScaleOnlyWhenChanged;
        
        [SerializeField, FormerlySerializedAs("_GUIHolderNameonlyWhenChanged"), HideInInspector, UFGroup("GUIHolderName")]
        protected bool _GUIHolderNameOnlyWhenChanged;
        
        [SerializeField, FormerlySerializedAs("_AnimationSequenceNameonlyWhenChanged"), HideInInspector, UFGroup("AnimationSequenceName")]
        protected bool _AnimationSequenceNameOnlyWhenChanged;
        
        [SerializeField, FormerlySerializedAs("_SkinIndexonlyWhenChanged"), HideInInspector, UFGroup("SkinIndex")]
        protected bool _SkinIndexOnlyWhenChanged;
        
        [SerializeField, FormerlySerializedAs("_CharacterPositiononlyWhenChanged"), HideInInspector, UFGroup("CharacterPosition")]
        protected bool _CharacterPositionOnlyWhenChanged;
        
        [SerializeField, FormerlySerializedAs("_LocalScaleonlyWhenChanged"), HideInInspector, UFGroup("LocalScale")]
        protected bool _LocalScaleOnlyWhenChanged;
        
        /// <summary>
        /// Toggles default to true, so Bind makes every binding unless one is cleared; a cleared
        /// toggle means Bind never attaches that handler.
        /// </summary>
        [HideInInspector, UFToggleGroup("AnimationState")]
        public bool _BindAnimationState = true;
        
        [HideInInspector, UFToggleGroup("IsFlipX")]
        public bool _BindIsFlipX = true;
        
        [HideInInspector, UFToggleGroup("IsFlipY")]
        public bool _BindIsFlipY = true;
        
        [HideInInspector, UFToggleGroup("Scale")]
        public bool _BindScale = true;
        
        [HideInInspector, UFToggleGroup("GUIHolderName")]
        public bool _BindGUIHolderName = true;
        
        [HideInInspector, UFToggleGroup("AnimationSequenceName")]
        public bool _BindAnimationSequenceName = true;
        
        [HideInInspector, UFToggleGroup("SkinIndex")]
        public bool _BindSkinIndex = true;
        
        [HideInInspector, UFToggleGroup("CharacterPosition")]
        public bool _BindCharacterPosition = true;
        
        [HideInInspector, UFToggleGroup("LocalScale")]
        public bool _BindLocalScale = true;
        
        /// <summary>
        /// This toggle covers only the executed subscription for the unfold command;
        /// RequestChangeSkinCommand has no toggle and is not subscribed in Bind.
        /// </summary>
        [HideInInspector, UFToggleGroup("CharacterUnFoldEffectCmd")]
        public bool _BindCharacterUnFoldEffectCmd = true;
        /// <summary>
        /// Every instance returns the same fixed identifier unless a subclass overrides this
        /// property.
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return "CharacterGUIRoot";
            }
        }

        /// <summary>
        /// The casts in SkeletonCharacter and InitializeViewModel rely on the model really being
        /// this type.
        /// </summary>
        public override Type ViewModelType
        {
            get
            {
                return typeof(SkeletonCharacterViewModel);
            }
        }
        
        public SkeletonCharacterViewModel SkeletonCharacter
        {
            get
            {
                // A null model gives null here, and a model of another type throws
                // InvalidCastException. Bind reads this property before each subscription, so a
                // model must be attached by then.
                return ((SkeletonCharacterViewModel)(base.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(ViewModel model) {
            // The base call comes first, so the assignments below win over any value the base set
            // on these properties.
            base.InitializeViewModel(model);
            SkeletonCharacterViewModel vm = ((SkeletonCharacterViewModel)(model));
            vm.SpineDataFile = this._SpineDataFile;
            vm.AnimationState = this._AnimationState;
            vm.IsFlipX = this._IsFlipX;
            vm.IsFlipY = this._IsFlipY;
            vm.Scale = this._Scale;
            vm.GUIHolderName = this._GUIHolderName;
            vm.AnimationSequenceName = this._AnimationSequenceName;
            vm.SkinIndex = this._SkinIndex;
            vm.CharacterPosition = this._CharacterPosition;
            vm.LocalScale = this._LocalScale;
        }
        /// <summary>
        /// Each enabled branch pairs one model property with its virtual handler and its
        /// OnlyWhenChanged flag. If a branch is skipped, the handler still exists but Bind does not
        /// attach it.
        /// </summary>
        public override void Bind()
        {
            // The base binding is done before any property binding below is attached.
            base.Bind();
            if (_BindAnimationState)
            {
                ViewBindings.BindProperty<SkeletonAnimationState>(this, SkeletonCharacter.AnimationStateProperty, AnimationStateChanged, _AnimationStateOnlyWhenChanged);
            }
            if (_BindIsFlipX)
            {
                ViewBindings.BindProperty<bool>(this, SkeletonCharacter.IsFlipXProperty, IsFlipXChanged, _IsFlipXOnlyWhenChanged);
            }
            if (_BindIsFlipY)
            {
                ViewBindings.BindProperty<bool>(this, SkeletonCharacter.IsFlipYProperty, IsFlipYChanged, _IsFlipYOnlyWhenChanged);
            }
            if (_BindScale)
            {
                ViewBindings.BindProperty<float>(this, SkeletonCharacter.ScaleProperty, ScaleChanged, _ScaleOnlyWhenChanged);
            }
            if (_BindGUIHolderName)
            {
                ViewBindings.BindProperty<string>(this, SkeletonCharacter.GUIHolderNameProperty, GUIHolderNameChanged, _GUIHolderNameOnlyWhenChanged);
            }
            if (_BindAnimationSequenceName)
            {
                ViewBindings.BindProperty<string>(this, SkeletonCharacter.AnimationSequenceNameProperty, AnimationSequenceNameChanged, _AnimationSequenceNameOnlyWhenChanged);
            }
            if (_BindSkinIndex)
            {
                ViewBindings.BindProperty<int>(this, SkeletonCharacter.SkinIndexProperty, SkinIndexChanged, _SkinIndexOnlyWhenChanged);
            }
            if (_BindCharacterPosition)
            {
                ViewBindings.BindProperty<Vector3>(this, SkeletonCharacter.CharacterPositionProperty, CharacterPositionChanged, _CharacterPositionOnlyWhenChanged);
            }
            if (_BindLocalScale)
            {
                ViewBindings.BindProperty<Vector3>(this, SkeletonCharacter.LocalScaleProperty, LocalScaleChanged, _LocalScaleOnlyWhenChanged);
            }
            if (_BindCharacterUnFoldEffectCmd)
            {
                // The subscription sits on the same CharacterUnFoldEffectCmd stream that both
                // ExecuteCharacterUnFoldEffectCmd overloads push into.
                ViewBindings.BindCommandExecuted<CharacterUnFoldEffectCmdCommand>(this, SkeletonCharacter.CharacterUnFoldEffectCmd, CharacterUnFoldEffectCmdExecuted);
            }
        }
        /// <summary>
        /// Empty hooks from here to LocalScaleChanged; overrides receive the property's value of
        /// the matching type, e.g. SkinIndexChanged gets an int.
        /// </summary>
        public virtual void AnimationStateChanged(SkeletonAnimationState arg1)
        {
        }
        public virtual void IsFlipXChanged(bool arg1)
        {
        }
        public virtual void IsFlipYChanged(bool arg1)
        {
        }
        public virtual void ScaleChanged(float arg1)
        {
        }
        public virtual void GUIHolderNameChanged(string arg1)
        {
        }
        public virtual void AnimationSequenceNameChanged(string arg1)
        {
        }
        public virtual void SkinIndexChanged(int arg1)
        {
        }
        public virtual void CharacterPositionChanged(Vector3 arg1)
        {
        }
        public virtual void LocalScaleChanged(Vector3 arg1)
        {
        }
        /// <summary>
        /// Empty by default; an override receives the whole command object, including its Sender
        /// and Argument.
        /// </summary>
        public virtual void CharacterUnFoldEffectCmdExecuted(CharacterUnFoldEffectCmdCommand command)
        {
        }
        /// <summary>
        /// Sender is set before OnNext, so subscribers can tell which model the command came from;
        /// any Sender already on the command is replaced.
        /// </summary>
        public virtual void ExecuteRequestChangeSkinCommand(RequestChangeSkinCommandCommand command)
        {
            command.Sender = SkeletonCharacter;
            SkeletonCharacter.RequestChangeSkinCommand.OnNext(command);
        }
        /// <summary>
        /// Same order as the skin command: stamp Sender, then publish on the model's unfold command
        /// stream.
        /// </summary>
        public virtual void ExecuteCharacterUnFoldEffectCmd(CharacterUnFoldEffectCmdCommand command)
        {
            command.Sender = SkeletonCharacter;
            SkeletonCharacter.CharacterUnFoldEffectCmd.OnNext(command);
        }
        /// <summary>
        /// Builds a new command around arg so callers need not construct one; arg is stored without
        /// checks, so null passes through.
        /// </summary>
        public virtual void ExecuteCharacterUnFoldEffectCmd(UnFoldArgument arg)
        {
            CharacterUnFoldEffectCmdCommand command = new CharacterUnFoldEffectCmdCommand();
            command.Sender = SkeletonCharacter; command.Argument = arg;
            SkeletonCharacter.CharacterUnFoldEffectCmd.OnNext(command);
        }
    }
}
