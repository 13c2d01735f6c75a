/*
 * Holds one moving-object record: Loops, LoopType, SubElementTag, a prefab name string, a Vector3
 * position and a list of GDEMovingStepPropertyData. Each scalar setter writes a changed value to
 * GDEDataManager under _key, an underscore and the field name. The step list is a public field,
 * and only Set_MovingStepInfo saves it. LoadFromDict reads the dictionary first and then the
 * store. ResetAll resets this record's entries, resets every step in the list and then reloads.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    public class GDEMovingObjectPropertyData : IGDEData
    {
        private int _Loops;
        private int _LoopType;
        private int _SubElementTag;
        private string _SubElementPrefabName;
        private Vector3 _SubElementPosition;
        /// <summary>
        /// Callers may edit this list in place, but those edits reach the store only through
        /// Set_MovingStepInfo. LoadFromDict, LoadFromSavedData and Reset_MovingStepInfo all replace
        /// the list reference outright.
        /// </summary>
        public List<GDEMovingStepPropertyData> MovingStepInfo;
        
        public GDEMovingObjectPropertyData()
        {
            _key = string.Empty;
        }
        
        public GDEMovingObjectPropertyData(string key)
        {
            _key = key;
        }
        
        #region KEY GETTERS
        
        private static string LoopsKey = "Loops";
        
        private static string LoopTypeKey = "LoopType";
        
        private static string SubElementTagKey = "SubElementTag";
        
        private static string SubElementPrefabNameKey = "SubElementPrefabName";
        
        private static string SubElementPositionKey = "SubElementPosition";
        
        private static string MovingStepInfoKey = "MovingStepInfo";
        
        #endregion
        
        #region PROPERTIES
        
        public int Loops
        {
            get { return _Loops; }
            set
            {
                if (_Loops != value)
                {
                    _Loops = value;
                    GDEDataManager.SetInt(_key + "_" + LoopsKey, _Loops);
                }
            }
        }
        
        public int LoopType
        {
            get { return _LoopType; }
            set
            {
                if (_LoopType != value)
                {
                    _LoopType = value;
                    GDEDataManager.SetInt(_key + "_" + LoopTypeKey, _LoopType);
                }
            }
        }
        
        public int SubElementTag
        {
            get { return _SubElementTag; }
            set
            {
                if (_SubElementTag != value)
                {
                    _SubElementTag = value;
                    GDEDataManager.SetInt(_key + "_" + SubElementTagKey, _SubElementTag);
                }
            }
        }
        
        public string SubElementPrefabName
        {
            get { return _SubElementPrefabName; }
            set
            {
                if (_SubElementPrefabName != value)
                {
                    _SubElementPrefabName = value;
                    GDEDataManager.SetString(_key + "_" + SubElementPrefabNameKey, _SubElementPrefabName);
                }
            }
        }
        
        public Vector3 SubElementPosition
        {
            get { return _SubElementPosition; }
            set
            {
                // Unity's Vector3 inequality is approximate, so a new position within its small
                // tolerance of the current one is neither kept nor written.
                if (_SubElementPosition != value)
                {
                    _SubElementPosition = value;
                    // SetVector3 here pairs with the GetVector3 read in LoadFromSavedData under
                    // the same composed key.
                    GDEDataManager.SetVector3(_key + "_" + SubElementPositionKey, _SubElementPosition);
                }
            }
        }
        
        #endregion
        
        #region CUSTOM LIST PROPERTY SETTERS
        
        public void Set_MovingStepInfo()
        {
            GDEDataManager.SetCustomList(_key + "_" + MovingStepInfoKey, MovingStepInfo);
        }
        
        #endregion
        
        /// <summary>
        /// Uses the same two-layer load as the other records: dictionary values first, then
        /// LoadFromSavedData with those values passed as fallbacks.
        /// </summary>
        public override void LoadFromDict(string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
        {
            _key = dataKey;
            
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            
            dict.TryGetInt(LoopsKey, out _Loops);
            
            dict.TryGetInt(LoopTypeKey, out _LoopType);
            
            dict.TryGetInt(SubElementTagKey, out _SubElementTag);
            
            dict.TryGetString(SubElementPrefabNameKey, out _SubElementPrefabName);
            
            // The position has its own typed reader, and its dictionary key is the bare field
            // name.
            dict.TryGetVector3(SubElementPositionKey, out _SubElementPosition);
            
            // Load list data
            dict.TryGetCustomList(MovingStepInfoKey, out MovingStepInfo);
            
            LoadFromSavedData(dataKey);
        }
        
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            
            _Loops = GDEDataManager.GetInt(_key + "_" + LoopsKey, _Loops);
            
            _LoopType = GDEDataManager.GetInt(_key + "_" + LoopTypeKey, _LoopType);
            
            _SubElementTag = GDEDataManager.GetInt(_key + "_" + SubElementTagKey, _SubElementTag);
            
            _SubElementPrefabName = GDEDataManager.GetString(_key + "_" + SubElementPrefabNameKey, _SubElementPrefabName);
            
            // Below, GetCustomList receives the list just read from the dictionary as its second
            // argument, and its result replaces MovingStepInfo.
            _SubElementPosition = GDEDataManager.GetVector3(_key + "_" + SubElementPositionKey, _SubElementPosition);
            
            // Load list data
            MovingStepInfo = GDEDataManager.GetCustomList(_key + "_" + MovingStepInfoKey, MovingStepInfo);
        }
        
        #region RESETS
            
        /// <summary>
        /// Each scalar reset resets one stored entry, fetches the dictionary for _key and rereads
        /// only that field, leaving the other fields as they are.
        /// </summary>
        public void Reset_Loops()
        {
            GDEDataManager.ResetToDefault(_key, LoopsKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(LoopsKey, out _Loops);
        }
        
        public void Reset_LoopType()
        {
            GDEDataManager.ResetToDefault(_key, LoopTypeKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(LoopTypeKey, out _LoopType);
        }
        
        public void Reset_SubElementTag()
        {
            GDEDataManager.ResetToDefault(_key, SubElementTagKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(SubElementTagKey, out _SubElementTag);
        }
        
        public void Reset_SubElementPrefabName()
        {
            GDEDataManager.ResetToDefault(_key, SubElementPrefabNameKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(SubElementPrefabNameKey, out _SubElementPrefabName);
        }
        
        public void Reset_SubElementPosition()
        {
            GDEDataManager.ResetToDefault(_key, SubElementPositionKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetVector3(SubElementPositionKey, out _SubElementPosition);
        }
        
        /// <summary>
        /// Unlike the scalar resets, this one also passes the dictionary list through GetCustomList
        /// and then calls ResetAll on every step, so each step's own entries are reset too.
        /// </summary>
        public void Reset_MovingStepInfo()
        {
            GDEDataManager.ResetToDefault(_key, MovingStepInfoKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetCustomList(MovingStepInfoKey, out MovingStepInfo);
            
            MovingStepInfo = GDEDataManager.GetCustomList<GDEMovingStepPropertyData>(_key + "_" + MovingStepInfoKey, MovingStepInfo);
            // On an empty list ForEach does nothing, so only this record's list entry is reset.
            MovingStepInfo.ForEach((x) => x.ResetAll());
        }
        
        /// <summary>
        /// Resets all six stored entries and cascades into the steps through Reset_MovingStepInfo.
        /// It then reloads the whole record, which reads MovingStepInfo again from the dictionary
        /// and the store.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, MovingStepInfoKey);
            GDEDataManager.ResetToDefault(_key, LoopsKey);
            GDEDataManager.ResetToDefault(_key, LoopTypeKey);
            GDEDataManager.ResetToDefault(_key, SubElementPrefabNameKey);
            GDEDataManager.ResetToDefault(_key, SubElementPositionKey);
            GDEDataManager.ResetToDefault(_key, SubElementTagKey);
            
            Reset_MovingStepInfo();
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            // A null dictionary from Get sends LoadFromDict straight to the store-only path.
            LoadFromDict(_key, dict);
        }
        
        #endregion
    }
}
