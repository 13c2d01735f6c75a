/*
 * Extends the generated lose-screen view model with three container-injected services and a flag
 * that is recomputed from data-service state on every read.
 */
using System.Collections.Generic;
using RenleDor.AEX;
using UnityEngine;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.Serialization;

namespace RenleDor.AEX
{
	public class LoseScreenViewModel : LoseScreenViewModelBase 
	{
		[uFrame.IOC.Inject]
		public TIIService tiiService;
		[uFrame.IOC.Inject]
		public MenuService menuService;
		[uFrame.IOC.Inject]
		public DataService dataService;

		public LoseScreenViewModel(IEventAggregator aggregator) : base(aggregator)
		{
		}

		public bool IsUsingGBProp 
		{
			get {
				// True only when GetRemainSecond returns a positive count, given the stored start
				// time and the integer limit_time of the infinite game prop.
				return this.dataService.GetRemainSecond(this.dataService.UserCommonInfo.GBStartUseTime, Newtonsoft.Json.Linq.Extensions.Value<int>((System.Collections.Generic.IEnumerable<Newtonsoft.Json.Linq.JToken>)this.dataService.GeneralInfo.GamePropsDic["infinite"]["limit_time"])) > 0;
			}
		}
	}
}
