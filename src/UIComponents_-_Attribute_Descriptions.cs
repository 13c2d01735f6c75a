using uFrame.Attributes;
using UniRx;
namespace RenleDor.AEX
{
    public partial class VideoSubScreenViewBase
    {
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
        [UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _CureentStageNumber;
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
        public string _StageName;
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public int _RecordCount;
        /// <summary>
        /// Context containing state required by sub item bindings.
        /// </summary>	
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RecordCollectionItemparent")]
    	[UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        [UFGroup("RecordCollectionItem")]
        protected UnityEngine.Transform _RecordCollectionItemParent;
        /// <summary>
        /// Context containing state required by sub item bindings.
        /// </summary>	    
		[UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RecordCollectionItemviewFirst")]
        [UFGroup("RecordCollectionItem")]
        protected bool _RecordCollectionItemViewFirst;
        /// <summary>
        /// Context containing state required by one way property bindings.
        /// </summary>		
        [UFGroup("StageName")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StageNameonlyWhenChanged")]
		[UnityEngine.HideInInspector]
        protected bool _StageNameOnlyWhenChanged;
        /// <summary>
        /// Context containing state required by one way property bindings.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        [UFGroup("RecordCount")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_RecordCountonlyWhenChanged")]
        protected bool _RecordCountOnlyWhenChanged;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
		[UFToggleGroup("RecordCollectionItem")]
		[UnityEngine.HideInInspector]
        public bool _BindRecordCollectionItem = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
		[UnityEngine.HideInInspector]
        [UFToggleGroup("StageName")]
        public bool _BindStageName = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UFToggleGroup("ActiveMinMapCmd")]
		[UnityEngine.HideInInspector]
        public bool _BindActiveMinMapCmd = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
		[UnityEngine.HideInInspector]
        [UFToggleGroup("RecordCount")]
        public bool _BindRecordCount = true;
    }
}
namespace RenleDor.AEX
{
    public partial class LevelUpScreenViewBase
    {
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
        [UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public int _CurrentLevel;
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
        [UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        public float _LineLength;
        /// <summary>
        /// Context containing state required by one way property bindings.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("CurrentLevel")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_CurrentLevelonlyWhenChanged")]
        protected bool _CurrentLevelOnlyWhenChanged;
        /// <summary>
        /// Context containing state required by one way property bindings.
        /// </summary>		
        [UFGroup("LineLength")]
        [UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_LineLengthonlyWhenChanged")]
        protected bool _LineLengthOnlyWhenChanged;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
		[UFToggleGroup("CurrentLevel")]
		[UnityEngine.HideInInspector]
        public bool _BindCurrentLevel = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UnityEngine.HideInInspector]
        [UFToggleGroup("LineLength")]
        public bool _BindLineLength = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UFToggleGroup("GetRewardCmd")]
		[UnityEngine.HideInInspector]
        public bool _BindGetRewardCmd = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UFToggleGroup("UpdateLevelUpScreenCmd")]
		[UnityEngine.HideInInspector]
        public bool _BindUpdateLevelUpScreenCmd = true;
    }
}
namespace RenleDor.AEX
{
    public partial class BuyTipScreenViewBase
    {
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
        [UnityEngine.SerializeField]
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
        public string _IsBuyDiamond;
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public BuyTipState _State;
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public int _NeedDiamondCount;
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public int _NeedBuyDiamondCount;
        /// <summary>
        /// Context containing state required by one way property bindings.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("State")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_StateonlyWhenChanged")]
        [UnityEngine.SerializeField]
        protected bool _StateOnlyWhenChanged;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UFToggleGroup("State")]
		[UnityEngine.HideInInspector]
        public bool _BindState = true;
    }
}
namespace RenleDor.AEX
{
    public partial class OpenBoxScreenViewBase
    {
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UFToggleGroup("ShowGiftCmd")]
		[UnityEngine.HideInInspector]
        public bool _BindShowGiftCmd = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UFToggleGroup("GetDoubleAwardCmd")]
		[UnityEngine.HideInInspector]
        public bool _BindGetDoubleAwardCmd = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
		[UnityEngine.HideInInspector]
        [UFToggleGroup("ShowSnailCmd")]
        public bool _BindShowSnailCmd = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
		[UnityEngine.HideInInspector]
        [UFToggleGroup("ShowButtons")]
        public bool _BindShowButtons = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UFToggleGroup("FlyIndexGiftCmd")]
		[UnityEngine.HideInInspector]
        public bool _BindFlyIndexGiftCmd = true;
    }
}
namespace RenleDor.AEX
{
    public partial class TipScreenViewBase
    {
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public string _Discribe;
        /// <summary>
        /// Context containing state required by one way property bindings.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("Discribe")]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_DiscribeonlyWhenChanged")]
        protected bool _DiscribeOnlyWhenChanged;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UFToggleGroup("Discribe")]
		[UnityEngine.HideInInspector]
        public bool _BindDiscribe = true;
    }
}
namespace RenleDor.AEX
{
    public partial class EnsureScreenViewBase
    {
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public string _Title;
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public string _Discribe;
        /// <summary>
        /// Context containing state required by one way property bindings.
        /// </summary>		
        [UFGroup("Discribe")]
		[UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_DiscribeonlyWhenChanged")]
        protected bool _DiscribeOnlyWhenChanged;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
		[UnityEngine.HideInInspector]
        [UFToggleGroup("Discribe")]
        public bool _BindDiscribe = true;
    }
}
namespace RenleDor.AEX
{
    public partial class DiamondBuyTipPanelViewBase
    {
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField]
        public string _Describe;
        /// <summary>
        /// Context containing state required by data view model properties.
        /// </summary>		
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        public int _NeedDiamondCount;
        /// <summary>
        /// Context containing state required by one way property bindings.
        /// </summary>		
        [UFGroup("Describe")]
		[UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_DescribeonlyWhenChanged")]
        protected bool _DescribeOnlyWhenChanged;
        /// <summary>
        /// Context containing state required by one way property bindings.
        /// </summary>		
		[UnityEngine.HideInInspector]
        [UFGroup("NeedDiamondCount")]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_NeedDiamondCountonlyWhenChanged")]
        [UnityEngine.SerializeField]
        protected bool _NeedDiamondCountOnlyWhenChanged;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UFToggleGroup("Describe")]
		[UnityEngine.HideInInspector]
        public bool _BindDescribe = true;
        /// <summary>
        /// Whether to bind or not bind the current view model [toggle] 
        /// </summary>
        [UFToggleGroup("NeedDiamondCount")]
		[UnityEngine.HideInInspector]
        public bool _BindNeedDiamondCount = true;
    }
}
