/*
 * Holds plain per-screen settings on top of the role screen's base view model: four upper limits,
 * two box-opening costs, the current language, a magic-box flag and two optional prop states. The
 * IOC container fills the TII service field, and none of these fields is observable or serialized
 * by the code here.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using uFrame.IOC;
using uFrame.Serialization;
using uFrame.Attributes;
using UnityEngine;
namespace RenleDor.AEX
{
    public class RoleScreenViewModel : RoleScreenViewModelBase
    {
        public int GAPropMaxValue;
        
        public int GBPropMaxValue;
        
        public int GCPropMaxValue;
        
        public int GBoxMaxValue;
        
        /// <summary>
        /// The container assigns this through the [Inject] attribute after construction, so it is
        /// null inside the constructor.
        /// </summary>
        [Inject]
        public TIIService tiiService;
        
        /// <summary>
        /// 开宝箱需要的钻石数量
        /// </summary>
        public int OpenBoxNeedDiamond;
        
        /// <summary>
        /// 开宝箱需要等待的时间
        /// </summary>
        public int OpenBoxNeedTime;
        
        /// <summary>
        /// 当前使用语言
        /// </summary>
        public string CurrentUseLangeuage;
        
        /// <summary>
        /// 魔法宝箱已经打开
        /// </summary>
        public bool MagicOpen = false;
        
        /// <summary>
        /// Nullable so that null can mean no state has been chosen yet, which is the starting value
        /// for both prop-state fields.
        /// </summary>
        public PropState? PropInfiniteState = null;
        
        public PropState? PropExplorerState = null;
        
        public RoleScreenViewModel (IEventAggregator aggregator) : base (aggregator)
        {
        }
    }
}
