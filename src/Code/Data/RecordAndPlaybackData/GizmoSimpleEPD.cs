
/*
 * Plain data holder that pairs the lookup keys LevelName and LSDIdx with an EPDTag and a
 * PrefabName; it has no behaviour.
 */
namespace RenleDor.AEX
{
	public class GizmoSimpleEPD
	{
		//-----------------------------------------
		//gizmo检索用键值
		public string LevelName;
		public int LSDIdx; //这个是在EPD表里面的index
		//-----------------------------------------
		
		//-----------------------------------------
		public int EPDTag;
		public string PrefabName;
		//-----------------------------------------

	}
}
