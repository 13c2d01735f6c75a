/*
 * Adds client-side state to the physical-interaction screen model: ad-wait and price observables,
 * the send/receive mode, select-all flags and an ad reward count taken from game config. The base
 * Read and Write never touch these members, so they are not serialized with the screen.
 */
namespace RenleDor.AEX
{
	using uFrame.MVVM;
	using UniRx;

	using uFrame.IOC;
	using uFrame.Kernel;
	using Newtonsoft.Json.Linq;
	using UnityEngine;
	
	public class PhysicalInteractionScreenViewModel : PhysicalInteractionScreenViewModelBase
	{
		public string NeedMoney;
		public string CurrentPlayFabId;

		private ReactiveProperty<bool> sendSelectAll;
		private ReactiveProperty<bool> receiveSelectAll;
		private ReactiveProperty<bool> sendCanSelectAll;
		private ReactiveProperty<bool> receiveCanSelectAll;

		public ReactiveProperty<bool> IsWaitingAds = new ReactiveProperty<bool>(false);

		// 체력 채우기 가격.
		public ReactiveProperty<string> PhysilcalPrice = new ReactiveProperty<string>();

		// 받기 보내기용
		public WReactiveProperty<PhysicalScreenSendReceiveType> PhysicalScreenSendReceiveType = new WReactiveProperty<PhysicalScreenSendReceiveType>();
		
		public bool NeedPlayCpAnim = false;
		public int OldCount = 0;
		public PhysicalInteractionScreenViewModel(IEventAggregator aggregator)
			: base(aggregator)
		{
		}

		/// <summary>
		/// The getter always returns 6 and ignores whatever value the setter passed on to the base.
		/// </summary>
		public override int SiblingIndex
		{
			get
			{
				return 6;
			}
			set
			{
				base.SiblingIndex = value;
			}
		}

		/// <summary>
		/// Created with false on first read and never replaced, so every caller and subscriber
		/// shares one instance; the other three select-all properties follow the same pattern.
		/// </summary>
		public ReactiveProperty<bool> SendSelectAll
		{
			get
			{
				if(sendSelectAll == null)
				{
					sendSelectAll = new ReactiveProperty<bool>(false);
				}

				return sendSelectAll;
			}
		}

		public ReactiveProperty<bool> ReceiveSelectAll
		{
			get
			{
				if(receiveSelectAll == null)
				{
					receiveSelectAll = new ReactiveProperty<bool>(false);
				}

				return receiveSelectAll;
			}
		}

		public ReactiveProperty<bool> ReceiveCanSelectAll
		{
			get
			{
				if(receiveCanSelectAll == null)
				{
					receiveCanSelectAll = new ReactiveProperty<bool>(false);
				}

				return receiveCanSelectAll;
			}
		}

		public ReactiveProperty<bool> SendCanSelectAll
		{
			get
			{
				if(sendCanSelectAll == null)
				{
					sendCanSelectAll = new ReactiveProperty<bool>(false);
				}

				return sendCanSelectAll;
			}
		}

		/// <summary>
		/// Looked up in MiscTable on every access instead of being cached, and converted to int
		/// with Json.NET's Value&lt;int&gt;.
		/// </summary>
		public int AdsGetCpCount
		{
			get
			{
				return DataService.instance.GeneralInfo.MiscTable["CNGetCPCount"]["v0"].Value<int>();
			}
		}
	}
}
