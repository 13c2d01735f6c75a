/*
 * Holds eighteen independent fields: identity strings, ownership and status flags, like and cost
 * counts, a creation time, a duration and a frame position. Each property is a bare get/set, so no
 * relation between fields is enforced. For example, CurrentFrame may exceed MaxFrame, or
 * AlreadyLike may be true while Like is 0.
 */
using System;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of ReplayInfo.
	/// </summary>
	public class ReplayInfoBase
	{
		private string _PlayFabId;
		private string _StageId;
		private bool _IsSelf;
		private int _Like;
		/// <summary>
		/// The Already flags default to false and are independent of Like and of the NeedDiamonds
		/// and NeedGolds counts.
		/// </summary>
		private bool _AlreadyLike;
		private bool _AlreadyPay;
		private bool _AlreadyPassed;
		/// <summary>
		/// Both costs default to 0 and accept negative values, since no sign check is made.
		/// </summary>
		private int _NeedDiamonds;
		private int _NeedGolds;
		private string _S3Value;
		private bool _IsDirectPlay;
		/// <summary>
		/// DateTime is a value type, so this field defaults to DateTime.MinValue rather than null.
		/// </summary>
		private DateTime _CreateTime;
		/// <summary>
		/// The property shares its name with its System.TimeSpan type, and the field defaults to
		/// TimeSpan.Zero.
		/// </summary>
		private TimeSpan _TimeSpan;
		/// <summary>
		/// Both frame counters default to 0 and are plain ints with no bound tying one to the
		/// other.
		/// </summary>
		private int _CurrentFrame;
		private int _MaxFrame;
		private string _DisplayName;
		private bool _IsTutorialStage;
		private bool _IsNonFreeTutorial;

		public ReplayInfoBase ()
		{
		}

		#region Callback

		public string PlayFabId {
			get { return _PlayFabId; }
			set { _PlayFabId = value; }
		} 

		public string StageId {
			get { return _StageId; }
			set { _StageId = value; }
		} 

		public bool IsSelf {
			get { return _IsSelf; }
			set { _IsSelf = value; }
		} 

		public int Like {
			get { return _Like; }
			set { _Like = value; }
		} 

		public bool AlreadyLike {
			get { return _AlreadyLike; }
			set { _AlreadyLike = value; }
		} 

		public bool AlreadyPay {
			get { return _AlreadyPay; }
			set { _AlreadyPay = value; }
		} 

		public bool AlreadyPassed {
			get { return _AlreadyPassed; }
			set { _AlreadyPassed = value; }
		} 

		public int NeedDiamonds {
			get { return _NeedDiamonds; }
			set { _NeedDiamonds = value; }
		} 

		public int NeedGolds {
			get { return _NeedGolds; }
			set { _NeedGolds = value; }
		} 

		public string S3Value {
			get { return _S3Value; }
			set { _S3Value = value; }
		} 

		public bool IsDirectPlay {
			get { return _IsDirectPlay; }
			set { _IsDirectPlay = value; }
		} 

		public DateTime CreateTime {
			get { return _CreateTime; }
			set { _CreateTime = value; }
		} 

		public TimeSpan TimeSpan {
			get { return _TimeSpan; }
			set { _TimeSpan = value; }
		} 

		public int CurrentFrame {
			get { return _CurrentFrame; }
			set { _CurrentFrame = value; }
		} 

		public int MaxFrame {
			get { return _MaxFrame; }
			set { _MaxFrame = value; }
		} 

		public string DisplayName {
			get { return _DisplayName; }
			set { _DisplayName = value; }
		} 

		public bool IsTutorialStage {
			get { return _IsTutorialStage; }
			set { _IsTutorialStage = value; }
		} 

		public bool IsNonFreeTutorial {
			get { return _IsNonFreeTutorial; }
			set { _IsNonFreeTutorial = value; }
		}

		#endregion
	}
}
