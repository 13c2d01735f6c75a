/*
 * Describes one grade as fifteen independent fields: the grade number, the experience it needs,
 * two float values and a set of integer reward and count fields. Every property is a bare get/set
 * over its backing field with no range or sign check, so a value such as a negative NeedExp is
 * kept as given.
 */
namespace RenleDor.AEX
{
	/// <summary>
	/// Base of GradeInfo.
	/// </summary>
	public class GradeInfoBase
	{
		private int _Grade;
		private int _NeedExp;
		private float _LineLength;
		private int _RewardGold;
		/// <summary>
		/// Because this is a float, fractional rates are kept exactly as assigned. It defaults to
		/// 0f like LineLength.
		/// </summary>
		private float _ScoreAdditionRate;
		private int _UnlockSkillId;
		/// <summary>
		/// The s_ and p_ groups share the suffixes ticket, infinite and explorer, and s_box appears
		/// only in the first group. All of these default to 0.
		/// </summary>
		private int _s_ticket;
		private int _s_infinite;
		private int _s_explorer;
		private int _s_box;
		private int _RewardDiamond;
		private int _RewardPhysical;
		private int _p_ticket;
		private int _p_infinite;
		private int _p_explorer;

		/// <summary>
		/// Leaves every field at its default of 0 or 0f. The grade table has to be filled in
		/// through the setters.
		/// </summary>
		public GradeInfoBase ()
		{
		}

		#region Callback

		public int Grade {
			get { return _Grade; }
			set { _Grade = value; }
		} 

		public int NeedExp {
			get { return _NeedExp; }
			set { _NeedExp = value; }
		} 

		public float LineLength {
			get { return _LineLength; }
			set { _LineLength = value; }
		} 

		public int RewardGold {
			get { return _RewardGold; }
			set { _RewardGold = value; }
		} 

		public float ScoreAdditionRate {
			get { return _ScoreAdditionRate; }
			set { _ScoreAdditionRate = value; }
		} 

		public int UnlockSkillId {
			get { return _UnlockSkillId; }
			set { _UnlockSkillId = value; }
		} 

		public int s_ticket {
			get { return _s_ticket; }
			set { _s_ticket = value; }
		} 

		public int s_infinite {
			get { return _s_infinite; }
			set { _s_infinite = value; }
		} 

		public int s_explorer {
			get { return _s_explorer; }
			set { _s_explorer = value; }
		} 

		public int s_box {
			get { return _s_box; }
			set { _s_box = value; }
		} 

		public int RewardDiamond {
			get { return _RewardDiamond; }
			set { _RewardDiamond = value; }
		} 

		public int RewardPhysical {
			get { return _RewardPhysical; }
			set { _RewardPhysical = value; }
		} 

		public int p_ticket {
			get { return _p_ticket; }
			set { _p_ticket = value; }
		} 

		public int p_infinite {
			get { return _p_infinite; }
			set { _p_infinite = value; }
		} 

		public int p_explorer {
			get { return _p_explorer; }
			set { _p_explorer = value; }
		}

		#endregion
	}
}
