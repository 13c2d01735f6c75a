/*
 * Keeps a current Grade and Exp beside a previous LastGrade and LastExp, plus a HasNewChanged flag
 * and a GradeInfos list. Every property is a bare get/set, so nothing keeps the last and current
 * pairs or the flag in step.
 */
using System.Collections.Generic;

namespace RenleDor.AEX
{
	/// <summary>
	/// Base of ExperienceData.
	/// </summary>
	public class ExperienceDataBase
	{
		private int _LastGrade;
		private int _LastExp;
		private bool _HasNewChanged;
		private int _Grade;
		private int _Exp;
		/// <summary>
		/// Starts null. The setter keeps the caller's List reference, so later edits to that list
		/// show through GradeInfos.
		/// </summary>
		private List<GradeInfo> _GradeInfos;

		public ExperienceDataBase ()
		{
		}

		#region Callback

		public int LastGrade {
			get { return _LastGrade; }
			set { _LastGrade = value; }
		} 

		public int LastExp {
			get { return _LastExp; }
			set { _LastExp = value; }
		} 

		public bool HasNewChanged {
			get { return _HasNewChanged; }
			set { _HasNewChanged = value; }
		} 

		public int Grade {
			get { return _Grade; }
			set { _Grade = value; }
		} 

		public int Exp {
			get { return _Exp; }
			set { _Exp = value; }
		} 

		public List<GradeInfo> GradeInfos {
			get { return _GradeInfos; }
			set { _GradeInfos = value; }
		}

		#endregion
	}
}
