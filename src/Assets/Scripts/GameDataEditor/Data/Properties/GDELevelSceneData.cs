/*
 * Holds one level-scene record: a reference to a GDELevelMechanismData and a list of
 * GDEElementPropertyData, both persisted through GDEDataManager under _key, an underscore and the
 * field name. The dictionary holds not the mechanism itself but a string that is resolved through
 * GDEDataManager.DataDictionary. Resets cascade, so resetting a field here also calls ResetAll on
 * the mechanism or on every element.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDELevelSceneData : IGDEData
    {
        private GDELevelMechanismData _Mechanism;
        /// <summary>
        /// A public list with no setter logic. Edits to it reach the store only when Set_Elements
        /// is called.
        /// </summary>
        public List<GDEElementPropertyData> Elements;
        
        public GDELevelSceneData()
        {
            _key = string.Empty;
        }
        
        public GDELevelSceneData(string key)
        {
            _key = key;
        }
        
        #region KEY GETTERS
        
        private static string MechanismKey = "Mechanism";
        
        private static string ElementsKey = "Elements";
        
        #endregion
        
        #region PROPERTIES
        
        public GDELevelMechanismData Mechanism
        {
            get { return _Mechanism; }
            set
            {
                if (_Mechanism != value)
                {
                    _Mechanism = value;
                    GDEDataManager.SetCustom(_key + "_" + MechanismKey, _Mechanism);
                }
            }
        }
        
        #endregion
        
        #region CUSTOM LIST PROPERTY SETTERS
        
        public void Set_Elements()
        {
            GDEDataManager.SetCustomList(_key + "_" + ElementsKey, Elements);
        }
        
        #endregion
        
        public override void LoadFromDict(string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
        {
            _key = dataKey;
            
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            
            // Load Single data
            string MechanismVal;
            // The dictionary stores a key string here, and TryGetCustom uses it to look up the
            // mechanism object in DataDictionary.
            dict.TryGetString(MechanismKey, out MechanismVal);
            GDEDataManager.DataDictionary.TryGetCustom(MechanismVal, out _Mechanism);
            
            // Load list data
            dict.TryGetCustomList(ElementsKey, out Elements);
            
            LoadFromSavedData(dataKey);
        }
        
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            
            // Load Single data
            _Mechanism = GDEDataManager.GetCustom(_key + "_" + MechanismKey, _Mechanism);
            
            // Load list data
            Elements = GDEDataManager.GetCustomList(_key + "_" + ElementsKey, Elements);
        }
        
        #region RESETS
        
        /// <summary>
        /// First restores the reference from the dictionary. It then passes the stored value
        /// through the Mechanism setter, which writes to the store only when that value differs
        /// from the one just resolved. Last, it resets every field of the resulting mechanism.
        /// </summary>
        public void Reset_Mechanism()
        {
            GDEDataManager.ResetToDefault(_key, MechanismKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            string MechanismVal;
            dict.TryGetString(MechanismKey, out MechanismVal);
            GDEDataManager.DataDictionary.TryGetCustom(MechanismVal, out _Mechanism);
            
            Mechanism = GDEDataManager.GetCustom<GDELevelMechanismData>(_key + "_" + MechanismKey, _Mechanism);
            Mechanism.ResetAll();
        }
        
        public void Reset_Elements()
        {
            GDEDataManager.ResetToDefault(_key, ElementsKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetCustomList(ElementsKey, out Elements);
            
            Elements = GDEDataManager.GetCustomList<GDEElementPropertyData>(_key + "_" + ElementsKey, Elements);
            Elements.ForEach((x) => x.ResetAll());
        }
        
        /// <summary>
        /// Resets both stored entries, lets the two field resets cascade into the nested records,
        /// and reloads this record last so its fields are read after all the resets.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, MechanismKey);
            GDEDataManager.ResetToDefault(_key, ElementsKey);
            
            Reset_Mechanism();
            Reset_Elements();
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            LoadFromDict(_key, dict);
        }
        
        #endregion
    }
}
