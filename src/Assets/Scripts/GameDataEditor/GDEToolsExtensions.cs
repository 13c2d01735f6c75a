namespace RenleDor.AEX
{
    public static class GDEToolsExtensions
    {
        /// <summary>
        /// The Tag of an element in the level-design data (GDEElementPropertyData.Tag, MovingObject.SubElementTag).
        /// </summary>
        public enum ItemTagsAdventure
        {
            IG_BiLL = 0,
            IG_STONE = 1,
            IG_STAR = 2,
            IG_GIZMOROTATE = 3,
            IG_CONVAYINGBELT = 4,
            IG_PROHIBITEDZONE = 5,
            IG_GIZMOS = 6,
            IG_GIZMOMOVING = 7,
            IG_WOOD = 8,
            IG_AXIS = 9,
            IG_PORTAL = 10,
            IG_BLOB = 11,
            IG_BLACK_HOLE = 12,
            IG_BLACK_HOLE_REWARD = 13,
        }
    }
}
