/*
 * Sets up the game's uFrame MVVM wiring: one shared level manager view model and 34 controllers.
 * Each is held in a private field and exposed through an injectable, overridable property. Each
 * property getter creates its object on first read and returns the cached one afterwards, while
 * the controller setters let an outside assignment replace the cached instance. Load reads those
 * properties in a fixed sequence. It pairs every controller with a new view model manager for its
 * view model type and registers the controller in the container. It registers the level manager
 * last, under the name "LevelManager". The derived loader below overrides Load only to call this
 * one.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using RenleDor.AEX;


namespace RenleDor.AEX
{
	/// <summary>
	/// Every property is virtual, so a subclass can change how a given controller or the level
	/// manager is obtained. Load is the override point that the derived GameSystemLoader chains
	/// through base.Load().
	/// </summary>
	public class GameSystemLoaderBase : SystemLoader
	{
		/// <summary>
		/// Cache behind the LevelManager property; it stays null until the getter first runs,
		/// because the property's setter never writes to it.
		/// </summary>
		private LevelManagerViewModel _LevelManager;
		/// <summary>
		/// Cache for GameController and the first of 34 controller fields, one per controller type
		/// that Load registers; each is null until its getter creates an instance or its setter
		/// assigns one.
		/// </summary>
		private GameController _GameController;
		private MainObjectController _MainObjectController;
		private WorldEdgeController _WorldEdgeController;
		private PathObjectController _PathObjectController;
		private CollectableObjectController _CollectableObjectController;
		private TargetObjectController _TargetObjectController;
		private MainObject_SkillNormalController _MainObject_SkillNormalController;
		private MainObject_SkillJumpController _MainObject_SkillJumpController;
		private GameMechanismController _GameMechanismController;
		private MainObject_SkillMoveForwardController _MainObject_SkillMoveForwardController;
		private MainObject_SkillDropController _MainObject_SkillDropController;
		private GizmoController _GizmoController;
		private RotateGizmoController _RotateGizmoController;
		private ProhibitedZoneController _ProhibitedZoneController;
		private StageElementController _StageElementController;
		private WorldElementController _WorldElementController;
		private ConveyingBeltGizmoController _ConveyingBeltGizmoController;
		private CommonGizmoController _CommonGizmoController;
		private GizmoPartController _GizmoPartController;
		private MovingGizmoController _MovingGizmoController;
		private TrailObjectController _TrailObjectController;
		private GainStuffController _GainStuffController;
		private GainObjectController _GainObjectController;
		private GizmoBeltController _GizmoBeltController;
		private GizmoWoodController _GizmoWoodController;
		private GizmoAxisController _GizmoAxisController;
		private GameLimitController _GameLimitController;
		private ComboController _ComboController;
		private MainObject_SkillStarMagnetController _MainObject_SkillStarMagnetController;
		private MainObject_SkillResurrectController _MainObject_SkillResurrectController;
		private MainObject_SkillHalfGravityController _MainObject_SkillHalfGravityController;
		private GizmoPortalController _GizmoPortalController;
		private GizmoPortalColliderController _GizmoPortalColliderController;
		/// <summary>
		/// Last controller cache; the fields run in the same sequence as the pairs registered in
		/// Load.
		/// </summary>
		private GizmoBlobController _GizmoBlobController;
	
		/// <summary>
		/// The named Inject ties this property to the key "LevelManager", the same name Load
		/// registers the view model under, so injection and registration refer to one entry.
		/// </summary>
		[Inject("LevelManager")]
		public virtual LevelManagerViewModel LevelManager
		{
			get
			{
				// First read only: a null cache means no view model exists yet, so one is created;
				// every later read returns that same object.
				if (_LevelManager == null)
				{
					// CreateViewModel is given the identifier "LevelManager", matching the name
					// used at injection and at registration, so the view model built here is the
					// one later looked up by that name.
					_LevelManager = this.CreateViewModel<LevelManagerViewModel>("LevelManager");
				}
				// Returns the cached view model, whether it was created just now or on an earlier
				// read.
				return _LevelManager;
			}
			// The empty setter discards any assigned value, so an injected or assigned view model
			// never replaces the cache; the property only ever yields the instance its getter
			// built.
			set { }
		}

		/// <summary>
		/// Inject with no name, unlike LevelManager's, so no string key is involved for this
		/// member.
		/// </summary>
		[Inject]
		public virtual GameController GameController
		{
			get
			{
				// Lazy creation: when neither injection nor an earlier read has filled the field,
				// the container builds the controller; once set, the same controller is returned
				// on every read, including the read in Load.
				if (_GameController == null)
				{
					// The as cast yields null if the created object is not a GameController; in
					// that case the field stays null and the next read tries creating again.
					_GameController = Container.CreateInstance(typeof(GameController)) as GameController;
				}
				return _GameController;
			}
			// Unlike LevelManager, this setter stores the value, so a controller assigned or
			// injected before Load is the one Load registers instead of a freshly created one.
			set { _GameController = value; }
		}
		/// <summary>
		/// MainObjectController and each following property repeat GameController's pattern
		/// exactly: null check, container-created instance on first read, cached return, storing
		/// setter.
		/// </summary>
		[Inject]
		public virtual MainObjectController MainObjectController
		{
			get
			{
				if (_MainObjectController == null)
				{
					_MainObjectController = Container.CreateInstance(typeof(MainObjectController)) as MainObjectController;
				}
				return _MainObjectController;
			}
			set { _MainObjectController = value; }
		}
		[Inject]
		public virtual WorldEdgeController WorldEdgeController
		{
			get
			{
				if (_WorldEdgeController == null)
				{
					_WorldEdgeController = Container.CreateInstance(typeof(WorldEdgeController)) as WorldEdgeController;
				}
				return _WorldEdgeController;
			}
			set { _WorldEdgeController = value; }
		}
		[Inject]
		public virtual PathObjectController PathObjectController
		{
			get
			{
				if (_PathObjectController == null)
				{
					_PathObjectController = Container.CreateInstance(typeof(PathObjectController)) as PathObjectController;
				}
				return _PathObjectController;
			}
			set { _PathObjectController = value; }
		}
		[Inject]
		public virtual CollectableObjectController CollectableObjectController
		{
			get
			{
				if (_CollectableObjectController == null)
				{
					_CollectableObjectController = Container.CreateInstance(typeof(CollectableObjectController)) as CollectableObjectController;
				}
				return _CollectableObjectController;
			}
			set { _CollectableObjectController = value; }
		}
		[Inject]
		public virtual TargetObjectController TargetObjectController
		{
			get
			{
				if (_TargetObjectController == null)
				{
					_TargetObjectController = Container.CreateInstance(typeof(TargetObjectController)) as TargetObjectController;
				}
				return _TargetObjectController;
			}
			set { _TargetObjectController = value; }
		}
		[Inject]
		public virtual MainObject_SkillNormalController MainObject_SkillNormalController
		{
			get
			{
				if (_MainObject_SkillNormalController == null)
				{
					// The skill controllers follow the same rule: each getter only ever creates
					// its own type, so every skill has a separate controller instance.
					_MainObject_SkillNormalController = Container.CreateInstance(typeof(MainObject_SkillNormalController)) as MainObject_SkillNormalController;
				}
				return _MainObject_SkillNormalController;
			}
			set { _MainObject_SkillNormalController = value; }
		}
		[Inject]
		public virtual MainObject_SkillJumpController MainObject_SkillJumpController
		{
			get
			{
				if (_MainObject_SkillJumpController == null)
				{
					_MainObject_SkillJumpController = Container.CreateInstance(typeof(MainObject_SkillJumpController)) as MainObject_SkillJumpController;
				}
				return _MainObject_SkillJumpController;
			}
			set { _MainObject_SkillJumpController = value; }
		}
		[Inject]
		public virtual GameMechanismController GameMechanismController
		{
			get
			{
				if (_GameMechanismController == null)
				{
					_GameMechanismController = Container.CreateInstance(typeof(GameMechanismController)) as GameMechanismController;
				}
				return _GameMechanismController;
			}
			set { _GameMechanismController = value; }
		}
		[Inject]
		public virtual MainObject_SkillMoveForwardController MainObject_SkillMoveForwardController
		{
			get
			{
				if (_MainObject_SkillMoveForwardController == null)
				{
					_MainObject_SkillMoveForwardController = Container.CreateInstance(typeof(MainObject_SkillMoveForwardController)) as MainObject_SkillMoveForwardController;
				}
				return _MainObject_SkillMoveForwardController;
			}
			set { _MainObject_SkillMoveForwardController = value; }
		}
		[Inject]
		public virtual MainObject_SkillDropController MainObject_SkillDropController
		{
			get
			{
				if (_MainObject_SkillDropController == null)
				{
					_MainObject_SkillDropController = Container.CreateInstance(typeof(MainObject_SkillDropController)) as MainObject_SkillDropController;
				}
				return _MainObject_SkillDropController;
			}
			set { _MainObject_SkillDropController = value; }
		}
		/// <summary>
		/// Each property has its own cache, so overriding this one in a subclass changes only what
		/// Load registers for GizmoController and leaves every other controller untouched.
		/// </summary>
		[Inject]
		public virtual GizmoController GizmoController
		{
			get
			{
				if (_GizmoController == null)
				{
					_GizmoController = Container.CreateInstance(typeof(GizmoController)) as GizmoController;
				}
				return _GizmoController;
			}
			set { _GizmoController = value; }
		}
		[Inject]
		public virtual RotateGizmoController RotateGizmoController
		{
			get
			{
				if (_RotateGizmoController == null)
				{
					_RotateGizmoController = Container.CreateInstance(typeof(RotateGizmoController)) as RotateGizmoController;
				}
				return _RotateGizmoController;
			}
			set { _RotateGizmoController = value; }
		}
		[Inject]
		public virtual ProhibitedZoneController ProhibitedZoneController
		{
			get
			{
				if (_ProhibitedZoneController == null)
				{
					_ProhibitedZoneController = Container.CreateInstance(typeof(ProhibitedZoneController)) as ProhibitedZoneController;
				}
				return _ProhibitedZoneController;
			}
			set { _ProhibitedZoneController = value; }
		}
		[Inject]
		public virtual StageElementController StageElementController
		{
			get
			{
				if (_StageElementController == null)
				{
					_StageElementController = Container.CreateInstance(typeof(StageElementController)) as StageElementController;
				}
				return _StageElementController;
			}
			set { _StageElementController = value; }
		}
		[Inject]
		public virtual WorldElementController WorldElementController
		{
			get
			{
				if (_WorldElementController == null)
				{
					_WorldElementController = Container.CreateInstance(typeof(WorldElementController)) as WorldElementController;
				}
				return _WorldElementController;
			}
			set { _WorldElementController = value; }
		}
		[Inject]
		public virtual ConveyingBeltGizmoController ConveyingBeltGizmoController
		{
			get
			{
				if (_ConveyingBeltGizmoController == null)
				{
					_ConveyingBeltGizmoController = Container.CreateInstance(typeof(ConveyingBeltGizmoController)) as ConveyingBeltGizmoController;
				}
				return _ConveyingBeltGizmoController;
			}
			set { _ConveyingBeltGizmoController = value; }
		}
		[Inject]
		public virtual CommonGizmoController CommonGizmoController
		{
			get
			{
				if (_CommonGizmoController == null)
				{
					_CommonGizmoController = Container.CreateInstance(typeof(CommonGizmoController)) as CommonGizmoController;
				}
				return _CommonGizmoController;
			}
			set { _CommonGizmoController = value; }
		}
		/// <summary>
		/// Reading this property outside Load, for example from a subclass, triggers creation just
		/// as Load's read would, and Load then registers that same instance.
		/// </summary>
		[Inject]
		public virtual GizmoPartController GizmoPartController
		{
			get
			{
				if (_GizmoPartController == null)
				{
					_GizmoPartController = Container.CreateInstance(typeof(GizmoPartController)) as GizmoPartController;
				}
				return _GizmoPartController;
			}
			set { _GizmoPartController = value; }
		}
		[Inject]
		public virtual MovingGizmoController MovingGizmoController
		{
			get
			{
				if (_MovingGizmoController == null)
				{
					_MovingGizmoController = Container.CreateInstance(typeof(MovingGizmoController)) as MovingGizmoController;
				}
				return _MovingGizmoController;
			}
			set { _MovingGizmoController = value; }
		}
		[Inject]
		public virtual TrailObjectController TrailObjectController
		{
			get
			{
				if (_TrailObjectController == null)
				{
					_TrailObjectController = Container.CreateInstance(typeof(TrailObjectController)) as TrailObjectController;
				}
				return _TrailObjectController;
			}
			set { _TrailObjectController = value; }
		}
		[Inject]
		public virtual GainStuffController GainStuffController
		{
			get
			{
				if (_GainStuffController == null)
				{
					_GainStuffController = Container.CreateInstance(typeof(GainStuffController)) as GainStuffController;
				}
				return _GainStuffController;
			}
			set { _GainStuffController = value; }
		}
		[Inject]
		public virtual GainObjectController GainObjectController
		{
			get
			{
				if (_GainObjectController == null)
				{
					_GainObjectController = Container.CreateInstance(typeof(GainObjectController)) as GainObjectController;
				}
				return _GainObjectController;
			}
			set { _GainObjectController = value; }
		}
		[Inject]
		public virtual GizmoBeltController GizmoBeltController
		{
			get
			{
				if (_GizmoBeltController == null)
				{
					_GizmoBeltController = Container.CreateInstance(typeof(GizmoBeltController)) as GizmoBeltController;
				}
				return _GizmoBeltController;
			}
			set { _GizmoBeltController = value; }
		}
		[Inject]
		public virtual GizmoWoodController GizmoWoodController
		{
			get
			{
				if (_GizmoWoodController == null)
				{
					_GizmoWoodController = Container.CreateInstance(typeof(GizmoWoodController)) as GizmoWoodController;
				}
				return _GizmoWoodController;
			}
			set { _GizmoWoodController = value; }
		}
		[Inject]
		public virtual GizmoAxisController GizmoAxisController
		{
			get
			{
				if (_GizmoAxisController == null)
				{
					_GizmoAxisController = Container.CreateInstance(typeof(GizmoAxisController)) as GizmoAxisController;
				}
				return _GizmoAxisController;
			}
			set { _GizmoAxisController = value; }
		}
		[Inject]
		public virtual GameLimitController GameLimitController
		{
			get
			{
				if (_GameLimitController == null)
				{
					_GameLimitController = Container.CreateInstance(typeof(GameLimitController)) as GameLimitController;
				}
				return _GameLimitController;
			}
			set { _GameLimitController = value; }
		}
		[Inject]
		public virtual ComboController ComboController
		{
			get
			{
				if (_ComboController == null)
				{
					_ComboController = Container.CreateInstance(typeof(ComboController)) as ComboController;
				}
				return _ComboController;
			}
			set { _ComboController = value; }
		}
		[Inject]
		public virtual MainObject_SkillStarMagnetController MainObject_SkillStarMagnetController
		{
			get
			{
				if (_MainObject_SkillStarMagnetController == null)
				{
					_MainObject_SkillStarMagnetController = Container.CreateInstance(typeof(MainObject_SkillStarMagnetController)) as MainObject_SkillStarMagnetController;
				}
				return _MainObject_SkillStarMagnetController;
			}
			set { _MainObject_SkillStarMagnetController = value; }
		}
		[Inject]
		public virtual MainObject_SkillResurrectController MainObject_SkillResurrectController
		{
			get
			{
				if (_MainObject_SkillResurrectController == null)
				{
					_MainObject_SkillResurrectController = Container.CreateInstance(typeof(MainObject_SkillResurrectController)) as MainObject_SkillResurrectController;
				}
				return _MainObject_SkillResurrectController;
			}
			set { _MainObject_SkillResurrectController = value; }
		}
		[Inject]
		public virtual MainObject_SkillHalfGravityController MainObject_SkillHalfGravityController
		{
			get
			{
				if (_MainObject_SkillHalfGravityController == null)
				{
					_MainObject_SkillHalfGravityController = Container.CreateInstance(typeof(MainObject_SkillHalfGravityController)) as MainObject_SkillHalfGravityController;
				}
				return _MainObject_SkillHalfGravityController;
			}
			set { _MainObject_SkillHalfGravityController = value; }
		}
		[Inject]
		public virtual GizmoPortalController GizmoPortalController
		{
			get
			{
				if (_GizmoPortalController == null)
				{
					_GizmoPortalController = Container.CreateInstance(typeof(GizmoPortalController)) as GizmoPortalController;
				}
				return _GizmoPortalController;
			}
			set { _GizmoPortalController = value; }
		}
		[Inject]
		public virtual GizmoPortalColliderController GizmoPortalColliderController
		{
			get
			{
				if (_GizmoPortalColliderController == null)
				{
					_GizmoPortalColliderController = Container.CreateInstance(typeof(GizmoPortalColliderController)) as GizmoPortalColliderController;
				}
				return _GizmoPortalColliderController;
			}
			set { _GizmoPortalColliderController = value; }
		}
		/// <summary>
		/// Final controller property; its value is the last controller Load registers before the
		/// level manager.
		/// </summary>
		[Inject]
		public virtual GizmoBlobController GizmoBlobController
		{
			get
			{
				if (_GizmoBlobController == null)
				{
					_GizmoBlobController = Container.CreateInstance(typeof(GizmoBlobController)) as GizmoBlobController;
				}
				return _GizmoBlobController;
			}
			// The storing setter here, as in every controller property, lets a subclass or
			// injection supply GizmoBlobController before Load runs.
			set { _GizmoBlobController = value; }
		}

		/// <summary>
		/// Registers 34 view model manager and controller pairs, then the level manager. Reading
		/// each controller property here creates any controller not already set, so instances come
		/// into being in this method unless something read or assigned them first. Each call passes
		/// a new ViewModelManager, so no manager is shared between view model types.
		/// </summary>
		public override void Load()
		{
			// Each pair registers the manager for a view model type immediately before the
			// controller of the matching name, e.g. GameViewModel's manager, then GameController.
			Container.RegisterViewModelManager<GameViewModel>(new ViewModelManager<GameViewModel>());
			// Reading GameController here runs its getter; with the field still null, the
			// container creates the controller at this point.
			Container.RegisterController<GameController>(GameController);
			Container.RegisterViewModelManager<MainObjectViewModel>(new ViewModelManager<MainObjectViewModel>());
			Container.RegisterController<MainObjectController>(MainObjectController);
			Container.RegisterViewModelManager<WorldEdgeViewModel>(new ViewModelManager<WorldEdgeViewModel>());
			Container.RegisterController<WorldEdgeController>(WorldEdgeController);
			Container.RegisterViewModelManager<PathObjectViewModel>(new ViewModelManager<PathObjectViewModel>());
			Container.RegisterController<PathObjectController>(PathObjectController);
			Container.RegisterViewModelManager<CollectableObjectViewModel>(new ViewModelManager<CollectableObjectViewModel>());
			Container.RegisterController<CollectableObjectController>(CollectableObjectController);
			Container.RegisterViewModelManager<TargetObjectViewModel>(new ViewModelManager<TargetObjectViewModel>());
			Container.RegisterController<TargetObjectController>(TargetObjectController);
			Container.RegisterViewModelManager<MainObject_SkillNormalViewModel>(new ViewModelManager<MainObject_SkillNormalViewModel>());
			Container.RegisterController<MainObject_SkillNormalController>(MainObject_SkillNormalController);
			Container.RegisterViewModelManager<MainObject_SkillJumpViewModel>(new ViewModelManager<MainObject_SkillJumpViewModel>());
			Container.RegisterController<MainObject_SkillJumpController>(MainObject_SkillJumpController);
			Container.RegisterViewModelManager<GameMechanismViewModel>(new ViewModelManager<GameMechanismViewModel>());
			Container.RegisterController<GameMechanismController>(GameMechanismController);
			Container.RegisterViewModelManager<MainObject_SkillMoveForwardViewModel>(new ViewModelManager<MainObject_SkillMoveForwardViewModel>());
			Container.RegisterController<MainObject_SkillMoveForwardController>(MainObject_SkillMoveForwardController);
			Container.RegisterViewModelManager<MainObject_SkillDropViewModel>(new ViewModelManager<MainObject_SkillDropViewModel>());
			Container.RegisterController<MainObject_SkillDropController>(MainObject_SkillDropController);
			Container.RegisterViewModelManager<GizmoViewModel>(new ViewModelManager<GizmoViewModel>());
			Container.RegisterController<GizmoController>(GizmoController);
			Container.RegisterViewModelManager<RotateGizmoViewModel>(new ViewModelManager<RotateGizmoViewModel>());
			Container.RegisterController<RotateGizmoController>(RotateGizmoController);
			Container.RegisterViewModelManager<ProhibitedZoneViewModel>(new ViewModelManager<ProhibitedZoneViewModel>());
			Container.RegisterController<ProhibitedZoneController>(ProhibitedZoneController);
			Container.RegisterViewModelManager<StageElementViewModel>(new ViewModelManager<StageElementViewModel>());
			Container.RegisterController<StageElementController>(StageElementController);
			Container.RegisterViewModelManager<WorldElementViewModel>(new ViewModelManager<WorldElementViewModel>());
			Container.RegisterController<WorldElementController>(WorldElementController);
			Container.RegisterViewModelManager<ConveyingBeltGizmoViewModel>(new ViewModelManager<ConveyingBeltGizmoViewModel>());
			Container.RegisterController<ConveyingBeltGizmoController>(ConveyingBeltGizmoController);
			Container.RegisterViewModelManager<CommonGizmoViewModel>(new ViewModelManager<CommonGizmoViewModel>());
			Container.RegisterController<CommonGizmoController>(CommonGizmoController);
			Container.RegisterViewModelManager<GizmoPartViewModel>(new ViewModelManager<GizmoPartViewModel>());
			Container.RegisterController<GizmoPartController>(GizmoPartController);
			Container.RegisterViewModelManager<MovingGizmoViewModel>(new ViewModelManager<MovingGizmoViewModel>());
			Container.RegisterController<MovingGizmoController>(MovingGizmoController);
			Container.RegisterViewModelManager<TrailObjectViewModel>(new ViewModelManager<TrailObjectViewModel>());
			Container.RegisterController<TrailObjectController>(TrailObjectController);
			Container.RegisterViewModelManager<GainStuffViewModel>(new ViewModelManager<GainStuffViewModel>());
			Container.RegisterController<GainStuffController>(GainStuffController);
			Container.RegisterViewModelManager<GainObjectViewModel>(new ViewModelManager<GainObjectViewModel>());
			Container.RegisterController<GainObjectController>(GainObjectController);
			Container.RegisterViewModelManager<GizmoBeltViewModel>(new ViewModelManager<GizmoBeltViewModel>());
			Container.RegisterController<GizmoBeltController>(GizmoBeltController);
			Container.RegisterViewModelManager<GizmoWoodViewModel>(new ViewModelManager<GizmoWoodViewModel>());
			Container.RegisterController<GizmoWoodController>(GizmoWoodController);
			Container.RegisterViewModelManager<GizmoAxisViewModel>(new ViewModelManager<GizmoAxisViewModel>());
			Container.RegisterController<GizmoAxisController>(GizmoAxisController);
			Container.RegisterViewModelManager<GameLimitViewModel>(new ViewModelManager<GameLimitViewModel>());
			Container.RegisterController<GameLimitController>(GameLimitController);
			Container.RegisterViewModelManager<ComboViewModel>(new ViewModelManager<ComboViewModel>());
			Container.RegisterController<ComboController>(ComboController);
			Container.RegisterViewModelManager<MainObject_SkillStarMagnetViewModel>(new ViewModelManager<MainObject_SkillStarMagnetViewModel>());
			Container.RegisterController<MainObject_SkillStarMagnetController>(MainObject_SkillStarMagnetController);
			Container.RegisterViewModelManager<MainObject_SkillResurrectViewModel>(new ViewModelManager<MainObject_SkillResurrectViewModel>());
			Container.RegisterController<MainObject_SkillResurrectController>(MainObject_SkillResurrectController);
			Container.RegisterViewModelManager<MainObject_SkillHalfGravityViewModel>(new ViewModelManager<MainObject_SkillHalfGravityViewModel>());
			Container.RegisterController<MainObject_SkillHalfGravityController>(MainObject_SkillHalfGravityController);
			Container.RegisterViewModelManager<GizmoPortalViewModel>(new ViewModelManager<GizmoPortalViewModel>());
			Container.RegisterController<GizmoPortalController>(GizmoPortalController);
			Container.RegisterViewModelManager<GizmoPortalColliderViewModel>(new ViewModelManager<GizmoPortalColliderViewModel>());
			Container.RegisterController<GizmoPortalColliderController>(GizmoPortalColliderController);
			Container.RegisterViewModelManager<GizmoBlobViewModel>(new ViewModelManager<GizmoBlobViewModel>());
			// Last pair: GizmoBlob completes the 34 controller registrations, which follow the 68
			// Register calls counted in pairs above.
			Container.RegisterController<GizmoBlobController>(GizmoBlobController);

			// Reading LevelManager runs its getter, creating the view model if needed. That same
			// instance is then registered under the name "LevelManager", which the named Inject on
			// the property also uses.
			Container.RegisterViewModel<LevelManagerViewModel>(LevelManager, "LevelManager");

		}
	}
}
