/*
 * Adds a TIIService field marked for injection and a plain public LimitActive flag, which the
 * base's Bind, Read and Write never touch.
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
	public class GameHudScreenViewModel : GameHudScreenViewModelBase 
	{
		[uFrame.IOC.Inject]
		public TIIService tiiService;

		public bool LimitActive;

		public GameHudScreenViewModel(IEventAggregator aggregator) : base(aggregator)
		{
		}
	}
}
