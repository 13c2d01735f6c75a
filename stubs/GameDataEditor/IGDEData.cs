// Stands in for Game Data Editor's IGDEData: the base of the generated data classes (a key, loaded from a data entry or from the values saved in the run).
using System.Collections.Generic;

namespace GameDataEditor
{
    public abstract class IGDEData
    {
        protected string _key;

        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

        public abstract void LoadFromSavedData(string dataKey);
    }
}
