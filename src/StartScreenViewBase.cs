/*
 * Connects a start-screen view to a StartScreenViewModel in three steps: it stores fourteen
 * starting property values as hidden serialized fields, copies them into a new model, then
 * subscribes change handlers and forwards UI commands. InitializeViewModel writes each serialized
 * value into the matching model property. Bind then attaches the matching virtual handler for
 * every property whose _Bind flag is set, passing that property's OnlyWhenChanged flag along. The
 * handlers here are empty, so a subclass overrides them to update the screen. The Execute methods
 * push command objects onto the model's command streams with Sender set to the bound model, so
 * they and every handler path need a StartScreenViewModel to be bound first.
 */
using System;
using Invert.StateMachine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using UniRx;
namespace RenleDor.AEX
{
	/// <summary>
	/// Builds on LeaderboardRightScreenView, and both InitializeViewModel and Bind run the base
	/// version before adding the start-screen work, so the inherited state is set up before these
	/// fields are applied.
	/// </summary>
	public class StartScreenViewBase : LeaderboardRightScreenView {

		/// <summary>
		/// When false, Bind skips LevelNameChanged entirely, so the view never reacts to LevelName.
		/// Every property below has the same three fields: a _Bind flag, the starting value and an
		/// OnlyWhenChanged flag.
		/// </summary>
		[SerializeField]
		[UFToggleGroup("LevelName")]
		[HideInInspector]
		public bool _BindLevelName = true;
		
		/// <summary>
		/// Read only once, in InitializeViewModel, to seed the model's LevelName. Later model
		/// changes are not written back here.
		/// </summary>
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public  string _LevelName;
		/// <summary>
		/// Passed as the third argument of BindProperty for LevelName. FormerlySerializedAs lets
		/// data saved under the lowercase "only" field name still load into this field.
		/// </summary>
		[FormerlySerializedAs("_LevelNameonlyWhenChanged")]
		[UnityEngine.SerializeField]
		[UFGroup("LevelName")]
		[HideInInspector]
		protected bool _LevelNameOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("LevelScore")]
		[HideInInspector]
		public bool _BindLevelScore = true;
		
		/// <summary>
		/// Starting score that InitializeViewModel copies into the model. Like the other int
		/// fields, it defaults to 0 when nothing is serialized.
		/// </summary>
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public  int _LevelScore;
		[FormerlySerializedAs("_LevelScoreonlyWhenChanged")]
		[UFGroup("LevelScore")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		protected bool _LevelScoreOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("LevelStartCount")]
		[HideInInspector]
		public bool _BindLevelStartCount = true;
		
		/// <summary>
		/// Seeds the model's LevelStartCount. InitializeViewModel assigns it before LevelScore,
		/// even though the fields are declared in the other order.
		/// </summary>
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public  int _LevelStartCount;
		[FormerlySerializedAs("_LevelStartCountonlyWhenChanged")]
		[UFGroup("LevelStartCount")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		protected bool _LevelStartCountOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("StageState")]
		[HideInInspector]
		public bool _BindStageState = true;
		
		/// <summary>
		/// Plain int seeded into the model's StageState. No mapping of its values is defined in
		/// this class.
		/// </summary>
		[UFGroup("View Model Properties")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		public  int _StageState;
		[FormerlySerializedAs("_StageStateonlyWhenChanged")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("StageState")]
		protected bool _StageStateOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("GAType")]
		[HideInInspector]
		public bool _BindGAType = true;
		
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public  int _GAType;
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("GAType")]
		[FormerlySerializedAs("_GATypeonlyWhenChanged")]
		protected bool _GATypeOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("GBType")]
		[HideInInspector]
		public bool _BindGBType = true;
		
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public  int _GBType;
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("GBType")]
		[FormerlySerializedAs("_GBTypeonlyWhenChanged")]
		protected bool _GBTypeOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("GCType")]
		[HideInInspector]
		public bool _BindGCType = true;
		
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public  int _GCType;
		[UFGroup("GCType")]
		[FormerlySerializedAs("_GCTypeonlyWhenChanged")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		protected bool _GCTypeOnlyWhenChanged;
		
		/// <summary>
		/// Bool seed for the model's IsHavePhyToPlay. It defaults to false unless it is set in
		/// serialized data.
		/// </summary>
		[SerializeField]
		[UFToggleGroup("IsHavePhyToPlay")]
		[HideInInspector]
		public bool _BindIsHavePhyToPlay = true;
		
		[UFGroup("View Model Properties")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		public  bool _IsHavePhyToPlay;
		[FormerlySerializedAs("_IsHavePhyToPlayonlyWhenChanged")]
		[UnityEngine.SerializeField]
		[UFGroup("IsHavePhyToPlay")]
		[UnityEngine.HideInInspector]
		protected bool _IsHavePhyToPlayOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("SelectSkill")]
		[HideInInspector]
		public bool _BindSelectSkill = true;
		
		/// <summary>
		/// Seeds the model's SelectSkill. Running ExecuteChangeSelectSkillCmd only sends a command
		/// and does not touch this field.
		/// </summary>
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public  int _SelectSkill;
		[FormerlySerializedAs("_SelectSkillonlyWhenChanged")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("SelectSkill")]
		protected bool _SelectSkillOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("GACount")]
		[HideInInspector]
		public bool _BindGACount = true;
		
		[UFGroup("View Model Properties")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		public  int _GACount;
		[FormerlySerializedAs("_GACountonlyWhenChanged")]
		[UFGroup("GACount")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		protected bool _GACountOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("GBCount")]
		[HideInInspector]
		public bool _BindGBCount = true;
		
		[UFGroup("View Model Properties")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		public  int _GBCount;
		[UFGroup("GBCount")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[FormerlySerializedAs("_GBCountonlyWhenChanged")]
		protected bool _GBCountOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("GCCount")]
		[HideInInspector]
		public bool _BindGCCount = true;
		
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public  int _GCCount;
		[FormerlySerializedAs("_GCCountonlyWhenChanged")]
		[UFGroup("GCCount")]
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		protected bool _GCCountOnlyWhenChanged;
		
		[SerializeField]
		[UFToggleGroup("IsUsingGBProp")]
		[HideInInspector]
		public bool _BindIsUsingGBProp = true;
		
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public  bool _IsUsingGBProp;
		[FormerlySerializedAs("_IsUsingGBProponlyWhenChanged")]
		[UnityEngine.SerializeField]
		[UFGroup("IsUsingGBProp")]
		[UnityEngine.HideInInspector]
		protected bool _IsUsingGBPropOnlyWhenChanged;
		
		/// <summary>
		/// Last of the fourteen property groups. Anyone adding a property must add all three fields
		/// and update both InitializeViewModel and Bind.
		/// </summary>
		[SerializeField]
		[UFToggleGroup("HaveBox")]
		[HideInInspector]
		public bool _BindHaveBox = true;
		
		[UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public  bool _HaveBox;
		[UnityEngine.SerializeField]
		[UFGroup("HaveBox")]
		[FormerlySerializedAs("_HaveBoxonlyWhenChanged")]
		[UnityEngine.HideInInspector]
		protected bool _HaveBoxOnlyWhenChanged;
		
		/// <summary>
		/// Returns the base identifier unchanged, so it behaves exactly as if the property were not
		/// overridden.
		/// </summary>
		public override string DefaultIdentifier {
			get {
				return base.DefaultIdentifier;
			}
		}
		
		/// <summary>
		/// Reports StartScreenViewModel as the model type this view works with. The casts in
		/// StartScreen and InitializeViewModel depend on that being true.
		/// </summary>
		public override System.Type ViewModelType {
			get {
				return typeof(StartScreenViewModel);
			}
		}
		
		/// <summary>
		/// Casts the bound model on every access. It gives null when no model is bound, which makes
		/// the Bind and Execute calls fail with a NullReferenceException. It throws
		/// InvalidCastException when the bound model is of another type.
		/// </summary>
		public StartScreenViewModel StartScreen {
			get {
				return ((StartScreenViewModel)(this.ViewModelObject));
			}
		}
		
		/// <summary>
		/// The cast throws if the model is not a StartScreenViewModel. All fourteen serialized
		/// values are copied whether or not their _Bind flag is set, so a disabled binding still
		/// gets its starting value.
		/// </summary>
		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
			base.InitializeViewModel(model);
			StartScreenViewModel casted = ((StartScreenViewModel)(model));
			casted.LevelName = this._LevelName;
			casted.LevelStartCount = this._LevelStartCount;
			casted.LevelScore = this._LevelScore;
			casted.StageState = this._StageState;
			casted.GAType = this._GAType;
			casted.GBType = this._GBType;
			casted.GCType = this._GCType;
			casted.IsHavePhyToPlay = this._IsHavePhyToPlay;
			casted.SelectSkill = this._SelectSkill;
			casted.GACount = this._GACount;
			casted.GBCount = this._GBCount;
			casted.GCCount = this._GCCount;
			casted.IsUsingGBProp = this._IsUsingGBProp;
			casted.HaveBox = this._HaveBox;
		}
		
		/// <summary>
		/// Calls the base first, then adds up to fourteen subscriptions in declaration order, one
		/// per property whose _Bind flag is true. For example, with _BindGAType false,
		/// GATypeChanged is never subscribed, but the model still holds the _GAType seed from
		/// InitializeViewModel.
		/// </summary>
		public override void Bind() {
			base.Bind();
			if (this._BindLevelName) {
				this.BindProperty(this.StartScreen.LevelNameProperty, this.LevelNameChanged, _LevelNameOnlyWhenChanged);
			}
			if (this._BindLevelScore) {
				this.BindProperty(this.StartScreen.LevelScoreProperty, this.LevelScoreChanged, _LevelScoreOnlyWhenChanged);
			}
			if (this._BindLevelStartCount) {
				this.BindProperty(this.StartScreen.LevelStartCountProperty, this.LevelStartCountChanged, _LevelStartCountOnlyWhenChanged);
			}
			if (this._BindStageState) {
				this.BindProperty(this.StartScreen.StageStateProperty, this.StageStateChanged, _StageStateOnlyWhenChanged);
			}
			if (this._BindGAType) {
				this.BindProperty(this.StartScreen.GATypeProperty, this.GATypeChanged, _GATypeOnlyWhenChanged);
			}
			if (this._BindGBType) {
				this.BindProperty(this.StartScreen.GBTypeProperty, this.GBTypeChanged, _GBTypeOnlyWhenChanged);
			}
			if (this._BindGCType) {
				this.BindProperty(this.StartScreen.GCTypeProperty, this.GCTypeChanged, _GCTypeOnlyWhenChanged);
			}
			if (this._BindIsHavePhyToPlay) {
				this.BindProperty(this.StartScreen.IsHavePhyToPlayProperty, this.IsHavePhyToPlayChanged, _IsHavePhyToPlayOnlyWhenChanged);
			}
			if (this._BindSelectSkill) {
				this.BindProperty(this.StartScreen.SelectSkillProperty, this.SelectSkillChanged, _SelectSkillOnlyWhenChanged);
			}
			if (this._BindGACount) {
				this.BindProperty(this.StartScreen.GACountProperty, this.GACountChanged, _GACountOnlyWhenChanged);
			}
			if (this._BindGBCount) {
				this.BindProperty(this.StartScreen.GBCountProperty, this.GBCountChanged, _GBCountOnlyWhenChanged);
			}
			if (this._BindGCCount) {
				this.BindProperty(this.StartScreen.GCCountProperty, this.GCCountChanged, _GCCountOnlyWhenChanged);
			}
			if (this._BindIsUsingGBProp) {
				this.BindProperty(this.StartScreen.IsUsingGBPropProperty, this.IsUsingGBPropChanged, _IsUsingGBPropOnlyWhenChanged);
			}
			if (this._BindHaveBox) {
				this.BindProperty(this.StartScreen.HaveBoxProperty, this.HaveBoxChanged, _HaveBoxOnlyWhenChanged);
			}
		}
		
		/// <summary>
		/// Empty hook reached through BindProperty. Override it to update the UI with the new
		/// LevelName. It has no caller when _BindLevelName is false.
		/// </summary>
		public virtual void LevelNameChanged(string arg1) {
		}
		
		public virtual void LevelScoreChanged(int arg1) {
		}
		
		public virtual void LevelStartCountChanged(int arg1) {
		}
		
		public virtual void StageStateChanged(int arg1) {
		}
		
		public virtual void GATypeChanged(int arg1) {
		}
		
		public virtual void GBTypeChanged(int arg1) {
		}
		
		public virtual void GCTypeChanged(int arg1) {
		}
		
		/// <summary>
		/// Receives IsHavePhyToPlay updates when _BindIsHavePhyToPlay is true.
		/// </summary>
		public virtual void IsHavePhyToPlayChanged(bool arg1) {
		}
		
		public virtual void SelectSkillChanged(int arg1) {
		}
		
		public virtual void GACountChanged(int arg1) {
		}
		
		public virtual void GBCountChanged(int arg1) {
		}
		
		public virtual void GCCountChanged(int arg1) {
		}
		
		public virtual void IsUsingGBPropChanged(bool arg1) {
		}
		
		/// <summary>
		/// Last change hook, which does nothing until it is overridden.
		/// </summary>
		public virtual void HaveBoxChanged(bool arg1) {
		}
		
		/// <summary>
		/// Makes a new command whose Sender is the bound model and publishes it through OnNext to
		/// whatever subscribes to ClickStartGameButtonCmd. Every call creates a separate command
		/// object.
		/// </summary>
		public virtual void ExecuteClickStartGameButtonCmd() {
            StartScreen.ClickStartGameButtonCmd.OnNext(new ClickStartGameButtonCmdCommand() {
                           Sender = StartScreen
                     });
		}
		
		/// <summary>
		/// Same pattern as above, for ClickPlayRecordCmd.
		/// </summary>
		public virtual void ExecuteClickPlayRecordCmd() {
            StartScreen.ClickPlayRecordCmd.OnNext(new ClickPlayRecordCmdCommand() {
                           Sender = StartScreen
                     });
		}
		
		/// <summary>
		/// Publishes an UpdateStartScreenCommand, which carries no data here apart from Sender.
		/// </summary>
		public virtual void ExecuteUpdateStartScreen() {
            StartScreen.UpdateStartScreen.OnNext(new UpdateStartScreenCommand() {
                           Sender = StartScreen
                     });
		}
		
		public virtual void ExecuteClickScoreLockSelf() {
            StartScreen.ClickScoreLockSelf.OnNext(new ClickScoreLockSelfCommand() {
                           Sender = StartScreen
                     });
		}
		
		public virtual void ExecuteClickCloseToMenu() {
            StartScreen.ClickCloseToMenu.OnNext(new ClickCloseToMenuCommand() {
                           Sender = StartScreen
                     });
		}
		
		/// <summary>
		/// Sends a ChangeSelectSkillCmdCommand. This overload cannot say which skill to select; the
		/// overload that takes a command lets the caller build and pass in its own command object.
		/// </summary>
		public virtual void ExecuteChangeSelectSkillCmd() {
            StartScreen.ChangeSelectSkillCmd.OnNext(new ChangeSelectSkillCmdCommand() {
                           Sender = StartScreen
                     });
		}
		
		/// <summary>
		/// Overwrites any Sender the caller set with the bound model before publishing. A null
		/// command throws when Sender is assigned.
		/// </summary>
		public virtual void ExecuteClickStartGameButtonCmd(ClickStartGameButtonCmdCommand command) {
			command.Sender = StartScreen;
            StartScreen.ClickStartGameButtonCmd.OnNext(command);
		}
		
		public virtual void ExecuteClickPlayRecordCmd(ClickPlayRecordCmdCommand command) {
			command.Sender = StartScreen;
            StartScreen.ClickPlayRecordCmd.OnNext(command);
		}
		
		/// <summary>
		/// Lets the caller reuse or prefill an UpdateStartScreenCommand. Only Sender is changed
		/// before it is published.
		/// </summary>
		public virtual void ExecuteUpdateStartScreen(UpdateStartScreenCommand command) {
			command.Sender = StartScreen;
            StartScreen.UpdateStartScreen.OnNext(command);
		}
		
		public virtual void ExecuteClickScoreLockSelf(ClickScoreLockSelfCommand command) {
			command.Sender = StartScreen;
            StartScreen.ClickScoreLockSelf.OnNext(command);
		}
		
		public virtual void ExecuteClickCloseToMenu(ClickCloseToMenuCommand command) {
			command.Sender = StartScreen;
            StartScreen.ClickCloseToMenu.OnNext(command);
		}
		
		/// <summary>
		/// Same overwrite-then-publish order as the other overloads. Sender is always assigned
		/// before OnNext, so subscribers see the current model.
		/// </summary>
		public virtual void ExecuteChangeSelectSkillCmd(ChangeSelectSkillCmdCommand command) {
			command.Sender = StartScreen;
            StartScreen.ChangeSelectSkillCmd.OnNext(command);
		}
	}
}
