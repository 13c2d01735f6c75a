/*
 * A serializable record of a level's id, title, scene name and tutorial flag.
 */
using System;

namespace RenleDor.AEX
{
    [Serializable]
    public class LevelInfo
    {
        public int Id;

        public string Title;

        public string LevelScene;

        public bool IsTutorial;
    }
}
