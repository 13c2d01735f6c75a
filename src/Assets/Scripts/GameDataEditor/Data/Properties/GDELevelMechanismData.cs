/*
 * Holds one level-mechanism record of nine values (one bool, five ints, three strings) and keeps
 * them in step with GDEDataManager's store. Each value sits in a private field. Its property
 * setter writes a change straight to the store under _key, an underscore and the field name, so a
 * record keyed Level1 stores MaxStep as Level1_MaxStep. LoadFromDict takes values from a
 * dictionary first and then calls LoadFromSavedData to read the store over them. Each Reset method
 * asks the store to reset one entry, then rereads that field from the dictionary that
 * GDEDataManager.Get returns for _key.
 */
namespace GameDataEditor
{
    public class GDELevelMechanismData : IGDEData
    {
        /// <summary>
        /// The load and reset methods assign these fields directly, not through the setters, so
        /// those paths never write to the store.
        /// </summary>
        private bool _LiveOnStart;
        private int _MaxStep;
        private int _AvgTime;
        private int _TIIReplayOC;
        private int _TIIReplayNT;
        private int _TIIReplayRC;
        private string _TIITextSuff;
        private string _TIIAnimSuff;
        private string _TIIReplaySuff;
        
        public GDELevelMechanismData()
        {
            _key = string.Empty;
        }
        
        /// <summary>
        /// The key is only kept here and nothing is read yet, so every field holds its C# default
        /// (false, 0 or null) until LoadFromDict or LoadFromSavedData runs.
        /// </summary>
        public GDELevelMechanismData(string key)
        {
            _key = key;
        }
        
        #region KEY GETTERS
        
        /// <summary>
        /// Each constant is both the bare key looked up in the dictionary and the suffix of the
        /// store key, so renaming one stops it matching data already written under the old name.
        /// </summary>
        private static string LiveOnStartKey = "LiveOnStart";
        
        private static string MaxStepKey = "MaxStep";
        
        private static string AvgTimeKey = "AvgTime";
        
        private static string TIIReplayOCKey = "TIIReplayOC";
        
        private static string TIIReplayNTKey = "TIIReplayNT";
        
        private static string TIIReplayRCKey = "TIIReplayRC";
        
        private static string TIITextSuffKey = "TIITextSuff";
        
        private static string TIIAnimSuffKey = "TIIAnimSuff";
        
        private static string TIIReplaySuffKey = "TIIReplaySuff";
        
        #endregion
        
        #region PROPERTIES
        
        public bool LiveOnStart
        {
            get { return _LiveOnStart; }
            set
            {
                // Assigning the value already held skips the store write. The string setters use
                // the same guard, and C# string inequality compares contents, so an equal but
                // separate string also writes nothing.
                if (_LiveOnStart != value)
                {
                    _LiveOnStart = value;
                    // The store key is composed on every write, so a setter used after _key
                    // changes writes under the new key, not the old one.
                    GDEDataManager.SetBool(_key + "_" + LiveOnStartKey, _LiveOnStart);
                }
            }
        }
        
        public int MaxStep
        {
            get { return _MaxStep; }
            set
            {
                if (_MaxStep != value)
                {
                    _MaxStep = value;
                    GDEDataManager.SetInt(_key + "_" + MaxStepKey, _MaxStep);
                }
            }
        }
        
        public int AvgTime
        {
            get { return _AvgTime; }
            set
            {
                if (_AvgTime != value)
                {
                    _AvgTime = value;
                    GDEDataManager.SetInt(_key + "_" + AvgTimeKey, _AvgTime);
                }
            }
        }
        
        public int TIIReplayOC
        {
            get { return _TIIReplayOC; }
            set
            {
                if (_TIIReplayOC != value)
                {
                    _TIIReplayOC = value;
                    GDEDataManager.SetInt(_key + "_" + TIIReplayOCKey, _TIIReplayOC);
                }
            }
        }
        
        public int TIIReplayNT
        {
            get { return _TIIReplayNT; }
            set
            {
                if (_TIIReplayNT != value)
                {
                    _TIIReplayNT = value;
                    GDEDataManager.SetInt(_key + "_" + TIIReplayNTKey, _TIIReplayNT);
                }
            }
        }
        
        public int TIIReplayRC
        {
            get { return _TIIReplayRC; }
            set
            {
                if (_TIIReplayRC != value)
                {
                    _TIIReplayRC = value;
                    GDEDataManager.SetInt(_key + "_" + TIIReplayRCKey, _TIIReplayRC);
                }
            }
        }
        
        public string TIITextSuff
        {
            get { return _TIITextSuff; }
            set
            {
                if (_TIITextSuff != value)
                {
                    _TIITextSuff = value;
                    GDEDataManager.SetString(_key + "_" + TIITextSuffKey, _TIITextSuff);
                }
            }
        }
        
        public string TIIAnimSuff
        {
            get { return _TIIAnimSuff; }
            set
            {
                if (_TIIAnimSuff != value)
                {
                    _TIIAnimSuff = value;
                    GDEDataManager.SetString(_key + "_" + TIIAnimSuffKey, _TIIAnimSuff);
                }
            }
        }
        
        public string TIIReplaySuff
        {
            get { return _TIIReplaySuff; }
            set
            {
                if (_TIIReplaySuff != value)
                {
                    _TIIReplaySuff = value;
                    GDEDataManager.SetString(_key + "_" + TIIReplaySuffKey, _TIIReplaySuff);
                }
            }
        }
        
        #endregion
        
        /// <summary>
        /// Loads in two layers. Dictionary values land in the fields first, then LoadFromSavedData
        /// passes each one as the second argument of the store getter. For example, a dict MaxStep
        /// of 10 leads to GetInt(Level1_MaxStep, 10), and that call's result becomes the field.
        /// </summary>
        public override void LoadFromDict(string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
        {
            // _key is set before either branch because the store keys composed in
            // LoadFromSavedData and every later setter or reset depend on it.
            _key = dataKey;
            
            // With no dictionary, only the store is read, and the values the fields already hold
            // are passed as fallbacks.
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            
            // Dictionary keys are the bare field names, without the _key prefix the store uses.
            dict.TryGetBool(LiveOnStartKey, out _LiveOnStart);
            
            dict.TryGetInt(MaxStepKey, out _MaxStep);
            
            dict.TryGetInt(AvgTimeKey, out _AvgTime);
            
            dict.TryGetInt(TIIReplayOCKey, out _TIIReplayOC);
            
            dict.TryGetInt(TIIReplayNTKey, out _TIIReplayNT);
            
            dict.TryGetInt(TIIReplayRCKey, out _TIIReplayRC);
            
            dict.TryGetString(TIITextSuffKey, out _TIITextSuff);
            
            dict.TryGetString(TIIAnimSuffKey, out _TIIAnimSuff);
            
            dict.TryGetString(TIIReplaySuffKey, out _TIIReplaySuff);
            
            // This runs after the dictionary reads so the freshly read values become the
            // fallbacks. Calling it first would let the dictionary values overwrite whatever the
            // store returned.
            LoadFromSavedData(dataKey);
        }
        
        /// <summary>
        /// Rebinds _key and rereads all nine fields from the store. Each call passes the field's
        /// current value as its second argument, so the outcome depends on what the fields held
        /// beforehand.
        /// </summary>
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            
            _LiveOnStart = GDEDataManager.GetBool(_key + "_" + LiveOnStartKey, _LiveOnStart);
            
            _MaxStep = GDEDataManager.GetInt(_key + "_" + MaxStepKey, _MaxStep);
            
            _AvgTime = GDEDataManager.GetInt(_key + "_" + AvgTimeKey, _AvgTime);
            
            _TIIReplayOC = GDEDataManager.GetInt(_key + "_" + TIIReplayOCKey, _TIIReplayOC);
            
            _TIIReplayNT = GDEDataManager.GetInt(_key + "_" + TIIReplayNTKey, _TIIReplayNT);
            
            _TIIReplayRC = GDEDataManager.GetInt(_key + "_" + TIIReplayRCKey, _TIIReplayRC);
            
            _TIITextSuff = GDEDataManager.GetString(_key + "_" + TIITextSuffKey, _TIITextSuff);
            
            _TIIAnimSuff = GDEDataManager.GetString(_key + "_" + TIIAnimSuffKey, _TIIAnimSuff);
            
            _TIIReplaySuff = GDEDataManager.GetString(_key + "_" + TIIReplaySuffKey, _TIIReplaySuff);
        }
        
        #region RESETS
            
        /// <summary>
        /// Every single-field reset takes the same three steps: reset this field's stored entry,
        /// fetch the dictionary for _key, and reread just this field from it. The other eight
        /// fields keep their in-memory values.
        /// </summary>
        public void Reset_LiveOnStart()
        {
            GDEDataManager.ResetToDefault(_key, LiveOnStartKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            // The dictionary is fetched by the bare _key, not the composed store key, which
            // matches the layout LoadFromDict reads.
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetBool(LiveOnStartKey, out _LiveOnStart);
        }
        
        public void Reset_MaxStep()
        {
            GDEDataManager.ResetToDefault(_key, MaxStepKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(MaxStepKey, out _MaxStep);
        }
        
        public void Reset_AvgTime()
        {
            GDEDataManager.ResetToDefault(_key, AvgTimeKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(AvgTimeKey, out _AvgTime);
        }
        
        public void Reset_TIIReplayOC()
        {
            GDEDataManager.ResetToDefault(_key, TIIReplayOCKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(TIIReplayOCKey, out _TIIReplayOC);
        }
        
        public void Reset_TIIReplayNT()
        {
            GDEDataManager.ResetToDefault(_key, TIIReplayNTKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(TIIReplayNTKey, out _TIIReplayNT);
        }
        
        public void Reset_TIIReplayRC()
        {
            GDEDataManager.ResetToDefault(_key, TIIReplayRCKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetInt(TIIReplayRCKey, out _TIIReplayRC);
        }
        
        public void Reset_TIITextSuff()
        {
            GDEDataManager.ResetToDefault(_key, TIITextSuffKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(TIITextSuffKey, out _TIITextSuff);
        }
        
        public void Reset_TIIAnimSuff()
        {
            GDEDataManager.ResetToDefault(_key, TIIAnimSuffKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(TIIAnimSuffKey, out _TIIAnimSuff);
        }
        
        public void Reset_TIIReplaySuff()
        {
            GDEDataManager.ResetToDefault(_key, TIIReplaySuffKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            dict.TryGetString(TIIReplaySuffKey, out _TIIReplaySuff);
        }
        
        /// <summary>
        /// Resets all nine stored entries before anything is reread. It then reloads the whole
        /// record through LoadFromDict, which reads the dictionary and then the store again.
        /// </summary>
        public void ResetAll()
        {
            GDEDataManager.ResetToDefault(_key, MaxStepKey);
            GDEDataManager.ResetToDefault(_key, AvgTimeKey);
            GDEDataManager.ResetToDefault(_key, LiveOnStartKey);
            GDEDataManager.ResetToDefault(_key, TIIReplayOCKey);
            GDEDataManager.ResetToDefault(_key, TIIReplayNTKey);
            GDEDataManager.ResetToDefault(_key, TIIReplayRCKey);
            GDEDataManager.ResetToDefault(_key, TIITextSuffKey);
            GDEDataManager.ResetToDefault(_key, TIIAnimSuffKey);
            GDEDataManager.ResetToDefault(_key, TIIReplaySuffKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            // Going through LoadFromDict means that a null dictionary from Get falls back to the
            // store-only load.
            LoadFromDict(_key, dict);
        }
        
        #endregion
    }
}
