/*
 * Registers the map system's view model managers, controllers and root view model with the
 * container when Load runs. Each controller property builds its instance from the container the
 * first time it is read, unless injection assigned one earlier. Load reads each property, so it
 * registers whatever instance the property holds at that moment. MapRoot is created on its first
 * read as a view model named "MapRoot" and registered under that name at the end of Load.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;


namespace RenleDor.AEX
{
	public class MapSystemLoaderBase : SystemLoader
	{
		/// <summary>
		/// Each backing field stays null until the matching property's getter or setter fills it.
		/// </summary>
		private MapRootViewModel _MapRoot;
		private MapRootController _MapRootController;
		private LevelSelectScreenController _LevelSelectScreenController;
		private GamePlayScreenController _GamePlayScreenController;
		private MapCommonScreenController _MapCommonScreenController;
		private StageContentController _StageContentController;
		private LevelEntryController _LevelEntryController;
		private StageSkinItemController _StageSkinItemController;
		private HotAreaController _HotAreaController;

		/// <summary>
		/// The setter discards any value, so injection under "MapRoot" cannot replace the instance,
		/// and the getter returns the view model it created itself.
		/// </summary>
		[Inject("MapRoot")]
		public virtual MapRootViewModel MapRoot
		{
			get
			{
				if (_MapRoot == null)
				{
					// Created once; every later read returns the same view model.
					_MapRoot = this.CreateViewModel<MapRootViewModel>("MapRoot");
				}
				return _MapRoot;
			}
			set { }
		}

		/// <summary>
		/// Injection may assign the controller before Load runs; otherwise the getter builds it on
		/// first read.
		/// </summary>
		[Inject]
		public virtual MapRootController MapRootController
		{
			get
			{
				if (_MapRootController == null)
				{
					// The as-cast gives null if the container returns another type, and in that
					// case the next read tries to create it again.
					_MapRootController = Container.CreateInstance(typeof(MapRootController)) as MapRootController;
				}
				return _MapRootController;
			}
			set { _MapRootController = value; }
		}
		[Inject]
		public virtual LevelSelectScreenController LevelSelectScreenController
		{
			get
			{
				if (_LevelSelectScreenController == null)
				{
					_LevelSelectScreenController = Container.CreateInstance(typeof(LevelSelectScreenController)) as LevelSelectScreenController;
				}
				return _LevelSelectScreenController;
			}
			set { _LevelSelectScreenController = value; }
		}
		[Inject]
		public virtual GamePlayScreenController GamePlayScreenController
		{
			get
			{
				if (_GamePlayScreenController == null)
				{
					_GamePlayScreenController = Container.CreateInstance(typeof(GamePlayScreenController)) as GamePlayScreenController;
				}
				return _GamePlayScreenController;
			}
			set { _GamePlayScreenController = value; }
		}
		[Inject]
		public virtual MapCommonScreenController MapCommonScreenController
		{
			get
			{
				if (_MapCommonScreenController == null)
				{
					_MapCommonScreenController = Container.CreateInstance(typeof(MapCommonScreenController)) as MapCommonScreenController;
				}
				return _MapCommonScreenController;
			}
			set { _MapCommonScreenController = value; }
		}
		[Inject]
		public virtual StageContentController StageContentController
		{
			get
			{
				if (_StageContentController == null)
				{
					_StageContentController = Container.CreateInstance(typeof(StageContentController)) as StageContentController;
				}
				return _StageContentController;
			}
			set { _StageContentController = value; }
		}
		[Inject]
		public virtual LevelEntryController LevelEntryController
		{
			get
			{
				if (_LevelEntryController == null)
				{
					_LevelEntryController = Container.CreateInstance(typeof(LevelEntryController)) as LevelEntryController;
				}
				return _LevelEntryController;
			}
			set { _LevelEntryController = value; }
		}
		[Inject]
		public virtual StageSkinItemController StageSkinItemController
		{
			get
			{
				if (_StageSkinItemController == null)
				{
					_StageSkinItemController = Container.CreateInstance(typeof(StageSkinItemController)) as StageSkinItemController;
				}
				return _StageSkinItemController;
			}
			set { _StageSkinItemController = value; }
		}
		[Inject]
		public virtual HotAreaController HotAreaController
		{
			get
			{
				if (_HotAreaController == null)
				{
					_HotAreaController = Container.CreateInstance(typeof(HotAreaController)) as HotAreaController;
				}
				return _HotAreaController;
			}
			set { _HotAreaController = value; }
		}

		/// <summary>
		/// Each view model type gets a fresh manager registered just before its controller, so
		/// managers and controllers pair up by type.
		/// </summary>
		public override void Load()
		{
			Container.RegisterViewModelManager<MapRootViewModel>(new ViewModelManager<MapRootViewModel>());
			// Reading the property here creates the controller if injection has not supplied one,
			// so Load is where such instances first come into being.
			Container.RegisterController<MapRootController>(MapRootController);
			Container.RegisterViewModelManager<LevelSelectScreenViewModel>(new ViewModelManager<LevelSelectScreenViewModel>());
			Container.RegisterController<LevelSelectScreenController>(LevelSelectScreenController);
			Container.RegisterViewModelManager<GamePlayScreenViewModel>(new ViewModelManager<GamePlayScreenViewModel>());
			Container.RegisterController<GamePlayScreenController>(GamePlayScreenController);
			Container.RegisterViewModelManager<MapCommonScreenViewModel>(new ViewModelManager<MapCommonScreenViewModel>());
			Container.RegisterController<MapCommonScreenController>(MapCommonScreenController);
			Container.RegisterViewModelManager<StageContentViewModel>(new ViewModelManager<StageContentViewModel>());
			Container.RegisterController<StageContentController>(StageContentController);
			Container.RegisterViewModelManager<LevelEntryViewModel>(new ViewModelManager<LevelEntryViewModel>());
			Container.RegisterController<LevelEntryController>(LevelEntryController);
			Container.RegisterViewModelManager<StageSkinItemViewModel>(new ViewModelManager<StageSkinItemViewModel>());
			Container.RegisterController<StageSkinItemController>(StageSkinItemController);
			Container.RegisterViewModelManager<HotAreaViewModel>(new ViewModelManager<HotAreaViewModel>());
			Container.RegisterController<HotAreaController>(HotAreaController);
			// The root view model is registered last, by name, so named lookups for "MapRoot"
			// resolve to the instance the getter built.
			Container.RegisterViewModel<MapRootViewModel>(MapRoot, "MapRoot");
		}
	}
}
