using System;

using uFrame.Attributes;
using uFrame.Serialization;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

namespace RenleDor.AEX
{
    /// <summary>
    /// This class is meant for extending the view model functionality. This is the preferred class to modify.
    /// NOTE: Do not modify the code in FooBarViewModelBase, instead inherit from it and override it's functionality.
    /// </summary>
    public class LevelUpScreenViewModel : LevelUpScreenViewModelBase
    {
        #region Defines
        public bool HaveReward { get { return (DiamondAdd != 0 || HeartAdd != 0|| SnailSkinIdAdd != 0); } }
        public bool HaveLimitAdd { get { return (TicketLimitAdd != 0 || HeartLimitAdd != 0|| TowerLimitAdd != 0); } }
        #endregion

        #region Defination
        /// <summary>
        /// UI 跳转时需要用到的参数
        /// </summary>
        public Type BackMenueScreenType;
        /// <summary>
        /// UI 升级的过程中需要用到的参数
        /// </summary>
        public int OldGrad;
        public float OldLineLenth;

        /// <summary>
        /// 当前级变动后的值
        /// </summary>
        public int TicketLimitAdd;
        public int HeartLimitAdd ;
        public int TowerLimitAdd;
        public int BoxLimitAdd;
        /// <summary>
        /// 等级获得的奖励
        /// </summary>
        public int DiamondAdd=0;
        public int HeartAdd=0;
        public int SnailSkinIdAdd=0;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelUpScreenViewModel"/> class.
        /// </summary>
        /// <param name="aggregator">IEventAggregator. This is used to communicate between view models.  
        /// Search for EventAggregator in the ufame documentation.
        /// </param>
        public LevelUpScreenViewModel(IEventAggregator aggregator)
            : base(aggregator)
        {
        }
    }
}
