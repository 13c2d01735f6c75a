/*
 * Holds one moving-step record: PathType, EaseType, Loops and LoopType as ints, Duration and Delay
 * as floats, and a list of Vector3 points. Each scalar setter writes a changed value to
 * GDEDataManager under _key, an underscore and the field name, while the point list is saved only
 * by Set_PathData. LoadFromDict reads the dictionary and then the store.
 * GDEMovingObjectPropertyData keeps a list of these records and calls ResetAll on each one during
 * its own reset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    public class GDEMovingStepPropertyData : IGDEData
    {
        /// <summary>
        /// The load and reset methods assign these fields directly, so only the setters write to
        /// the store.
        /// </summary>
        private int _PathType;
        private int _EaseType;
        private int _Loops;
        private int _LoopType;
        private float _Duration;
        private float _Delay;
        /// <summary>
        /// Adding, removing or moving points changes only memory until Set_PathData writes the
        /// whole list.
        /// </summary>
        public List<Vector3> PathData;
        
        public GDEMovingStepPropertyData()
        {
            _key = string.Empty;
        }
        
        public GDEMovingStepPropertyData(string key)
        {
            _key = key;
        }
        
        #region KEY GETTERS
        
        /// <summary>
        /// Loops and LoopType share their names with fields of GDEMovingObjectPropertyData. Their
        /// store keys stay apart only as long as the two records' _key values differ.
        /// </summary>
        private static string PathTypeKey = "PathType";
        
        private static string EaseTypeKey = "EaseType";
        
        private static string LoopsKey = "Loops";
        
        private static string LoopTypeKey = "LoopType";
        
        private static string DurationKey = "Duration";
        
        private static string DelayKey = "Delay";
        
        private static string PathDataKey = "PathData";
        
        #endregion
        
        #region PROPERTIES
        
        public int PathType
        {
            get { return _PathType; }
            set
            {
                if (_PathType != value)
                {
                    _PathType = value;
                    GDEDataManager.SetInt(_key + "_" + PathTypeKey, _PathType);
                }
            }
        }
        
        public int EaseType
        {
            get { return _EaseType; }
            set
            {
                if (_EaseType != value)
                {
                    _EaseType = value;
                    GDEDataManager.SetInt(_key + "_" + EaseTypeKey, _EaseType);
                }
            }
        }
        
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
        
        public float Duration
        {
            get { return _Duration; }
            set
            {
                // Floats are compared exactly here, so even a change from 1.0 to 1.0000001 counts
                // as a change and is written.
                if (_Duration != value)
                {
                    _Duration = value;
                    GDEDataManager.SetFloat(_key + "_" + DurationKey, _Duration);
                }
            }
        }
        
        public float Delay
        {
            get { return _Delay; }
            set
            {
                if (_Delay != value)
                {
                    _Delay = value;
                    GDEDataManager.SetFloat(_key + "_" + DelayKey, _Delay);
                }
            }
        }
        
        #endregion
        
        #region SINGLE LIST PROPERTY SETTERS
        
        public void Set_PathData()
        {
            // The whole list goes under one key, so all edits made since the last call are saved
            // together.
            GDEDataManager.SetVector3List(_key + "_" + PathDataKey, PathData);
        }
        
        #endregion
        
        /// <summary>
        /// Dictionary values are read first, then LoadFromSavedData passes each one as the fallback
        /// argument to the matching store getter.
        /// </summary>
        public override void LoadFromDict(string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
        {
            _key = dataKey;
            
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            
            dict.TryGetInt(PathTypeKey, out _PathType);
            
            dict.TryGetInt(EaseTypeKey, out _EaseType);
            
            dict.TryGetInt(LoopsKey, out _Loops);
            
            dict.TryGetInt(LoopTypeKey, out _LoopType);
            
            dict.TryGetFloat(DurationKey, out _Duration);
            
            dict.TryGetFloat(DelayKey, out _Delay);
            
            // Load list data
            dict.TryGetVector3List(PathDataKey, out PathData);
            
            LoadFromSavedData(dataKey);
        }
        
        /// <summary>
        /// Rebinds _key and rereads every field and the point list from the store, passing the
        /// current values as second arguments, so the result depends on what the fields held before
        /// the call.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            
            _PathType = GDEDataManager.GetInt(_key + "_" + PathTypeKey, _PathType);
            
            _EaseType = GDEDataManager.GetInt(_key + "_" + EaseTypeKey, _EaseType);
            
            _Loops = GDEDataManager.GetInt(_key + "_" + LoopsKey, _Loops);
            
            _LoopType = GDEDataManager.GetInt(_key + "_" + LoopTypeKey, _LoopType);
            
            _Duration = GDEDataManager.GetFloat(_key + "_" + DurationKey, _Duration);
            
            _Delay = GDEDataManager.GetFloat(_key + "_" + DelayKey, _Delay);
            
            // Load list data
            PathData = GDEDataManager.GetVector3List(_key + "_" + PathDataKey, PathData);
        }
        
        #region RESETS
            
        /// <summary>
        /// Each reset resets one stored entry, fetches the dictionary for _key and rereads only
        /// that field from it.
        /// </summary>
        public void Reset_PathType()
        {
            GDEDataManager.ResetToDefault(_key, PathTypeKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(PathTypeKey, out _PathType);
        }
        
        public void Reset_EaseType()
        {
            GDEDataManager.ResetToDefault(_key, EaseTypeKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(EaseTypeKey, out _EaseType);
        }
        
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
        
        public void Reset_Duration()
        {
            GDEDataManager.ResetToDefault(_key, DurationKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetFloat(DurationKey, out _Duration);
        }
        
        public void Reset_Delay()
        {
            GDEDataManager.ResetToDefault(_key, DelayKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetFloat(DelayKey, out _Delay);
        }
        
        /// <summary>
        /// Unlike GDEMovingObjectPropertyData's list reset, this one reads the points back from the
        /// dictionary alone, with no store read afterwards and no per-item reset, because the items
        /// are plain Vector3 values.
        /// </summary>
        public void Reset_PathData()
        {
            GDEDataManager.ResetToDefault(_key, PathDataKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetVector3List(PathDataKey, out PathData);
        }
        
        /// <summary>
        /// Resets all seven entries, including the point list, then reloads through LoadFromDict,
        /// which reads the dictionary first and then the store for every field.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, DurationKey);
            GDEDataManager.ResetToDefault(_key, DelayKey);
            GDEDataManager.ResetToDefault(_key, PathDataKey);
            GDEDataManager.ResetToDefault(_key, PathTypeKey);
            GDEDataManager.ResetToDefault(_key, EaseTypeKey);
            GDEDataManager.ResetToDefault(_key, LoopsKey);
            GDEDataManager.ResetToDefault(_key, LoopTypeKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            // With a null dictionary from Get, LoadFromDict falls back to the store-only load.
            LoadFromDict(_key, dict);
        }
        
        #endregion
    }
}
