/*
 * Achievement screen view model whose SiblingIndex getter always returns 6, even after a set, and
 * which holds FirstAchievementIndex, starting at 0.
 */
namespace RenleDor.AEX
{
	using uFrame.MVVM;
	using UniRx;

	using uFrame.IOC;
	using uFrame.Kernel;


	public class AchievementScreenViewModel : AchievementScreenViewModelBase
	{
		// 첫 업적의 인덱스
		public int FirstAchievementIndex = 0;

		public AchievementScreenViewModel(IEventAggregator aggregator)
			: base(aggregator)
		{
		}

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
	}
}
