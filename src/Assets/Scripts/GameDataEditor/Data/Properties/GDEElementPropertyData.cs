/*
 * Holds one level element's design data: a tag, prefab name, custom serialized text, a transform
 * as three Vector3s, a hinge-joint and a moving-object sub-record, and a Vector3 list. Values come
 * in two layers: LoadFromDict reads the default entry, then LoadFromSavedData overlays any values
 * GDEDataManager holds under keys of the form element key, underscore, field name. Property
 * setters write a changed value back under that key, and the reset methods clear saved values and
 * reload. Because of this, _key must be set by a load before any setter or reset is used.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
    public class GDEElementPropertyData : IGDEData
    {
        /// <summary>
        /// The loaders fill these fields directly rather than through the setters, so loading never
        /// writes back to GDEDataManager.
        /// </summary>
        private int _Tag;
        private string _PrefabName;
        private string _CustomSerialData;
        private Vector3 _Position;
        private Vector3 _Rotation;
        private Vector3 _Scale;
        private GDEHingeJoint2DPropertyData _HingeJoint;
        private GDEMovingObjectPropertyData _MovingObject;
        /// <summary>
        /// This has no setter wrapper. Assigning it changes only this object and stores nothing in
        /// GDEDataManager.
        /// </summary>
        public List<Vector3> ProhibitedZoneVector;
        
        public GDEElementPropertyData()
        {
            // The real key is assigned by LoadFromDict or LoadFromSavedData.
            _key = string.Empty;
        }
        
        #region KEY GETTERS
        
        /// <summary>
        /// Field names serve both as dictionary keys and as suffixes of saved keys. For an element
        /// key Level1_E3, the saved tag lives under Level1_E3_Tag.
        /// </summary>
        private static string TagKey = "Tag";
        
        private static string PrefabNameKey = "PrefabName";
        
        private static string CustomSerialDataKey = "CustomSerialData";
        
        private static string PositionKey = "Position";
        
        private static string RotationKey = "Rotation";
        
        private static string ScaleKey = "Scale";
        
        private static string HingeJointKey = "HingeJoint";
        
        private static string MovingObjectKey = "MovingObject";
        
        private static string ProhibitedZoneVectorKey = "ProhibitedZoneVector";
        
        #endregion
        
        #region PROPERTIES
        
        public int Tag
        {
            get { return _Tag; }
            set
            {
                // Writing only on change means that reassigning an equal value never triggers a
                // store call.
                if (_Tag != value)
                {
                    _Tag = value;
                    GDEDataManager.SetInt(_key + "_" + TagKey, _Tag);
                }
            }
        }
        
        public string PrefabName
        {
            get { return _PrefabName; }
            set
            {
                if (_PrefabName != value)
                {
                    _PrefabName = value;
                    GDEDataManager.SetString(_key + "_" + PrefabNameKey, _PrefabName);
                }
            }
        }
        
        public string CustomSerialData
        {
            get { return _CustomSerialData; }
            set
            {
                if (_CustomSerialData != value)
                {
                    _CustomSerialData = value;
                    GDEDataManager.SetString(_key + "_" + CustomSerialDataKey, _CustomSerialData);
                }
            }
        }
        
        public Vector3 Position
        {
            get { return _Position; }
            set
            {
                // Unity's Vector3 inequality is approximate. A change smaller than its tolerance
                // leaves both the field and the saved value untouched, and the same holds for
                // Rotation and Scale.
                if (_Position != value)
                {
                    _Position = value;
                    GDEDataManager.SetVector3(_key + "_" + PositionKey, _Position);
                }
            }
        }
        
        public Vector3 Rotation
        {
            get { return _Rotation; }
            set
            {
                if (_Rotation != value)
                {
                    _Rotation = value;
                    GDEDataManager.SetVector3(_key + "_" + RotationKey, _Rotation);
                }
            }
        }
        
        public Vector3 Scale
        {
            get { return _Scale; }
            set
            {
                if (_Scale != value)
                {
                    _Scale = value;
                    GDEDataManager.SetVector3(_key + "_" + ScaleKey, _Scale);
                }
            }
        }
        
        public GDEHingeJoint2DPropertyData HingeJoint
        {
            get { return _HingeJoint; }
            set
            {
                // The sub-record object goes to SetCustom, keyed like the plain fields.
                if (_HingeJoint != value)
                {
                    _HingeJoint = value;
                    GDEDataManager.SetCustom(_key + "_" + HingeJointKey, _HingeJoint);
                }
            }
        }
        
        public GDEMovingObjectPropertyData MovingObject
        {
            get { return _MovingObject; }
            set
            {
                if (_MovingObject != value)
                {
                    _MovingObject = value;
                    GDEDataManager.SetCustom(_key + "_" + MovingObjectKey, _MovingObject);
                }
            }
        }
        
        #endregion
        
        public override void LoadFromDict(string dataKey, System.Collections.Generic.Dictionary<string, object> dict)
        {
            _key = dataKey;
            
            // Without a dictionary, only saved values are read. Fields with no saved value keep
            // whatever they already held.
            if(dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            
            // Each TryGet writes straight into its backing field.
            dict.TryGetInt(TagKey, out _Tag);
            
            dict.TryGetString(PrefabNameKey, out _PrefabName);
            
            dict.TryGetString(CustomSerialDataKey, out _CustomSerialData);
            
            dict.TryGetVector3(PositionKey, out _Position);
            
            dict.TryGetVector3(RotationKey, out _Rotation);
            
            dict.TryGetVector3(ScaleKey, out _Scale);
            
            // Load Single data
            string HingeJointVal;
            // The entry holds a string, which is then looked up in GDEDataManager.DataDictionary
            // to fill the sub-record.
            dict.TryGetString(HingeJointKey, out HingeJointVal);
            GDEDataManager.DataDictionary.TryGetCustom(HingeJointVal, out _HingeJoint);
            
            string MovingObjectVal;
            dict.TryGetString(MovingObjectKey, out MovingObjectVal);
            GDEDataManager.DataDictionary.TryGetCustom(MovingObjectVal, out _MovingObject);
            
            // Load list data
            dict.TryGetVector3List(ProhibitedZoneVectorKey, out ProhibitedZoneVector);
            
            // Runs last, so saved values win over the defaults just read.
            LoadFromSavedData(dataKey);
        }
        
        public override void LoadFromSavedData(string dataKey)
        {
            _key = dataKey;
            
            // Each getter receives the current field as its fallback, so a field with nothing
            // saved keeps its dictionary value. Example: with default Tag 5 and a saved
            // Element_Tag of 8, the tag ends as 8; with nothing saved it stays 5.
            _Tag = GDEDataManager.GetInt(_key + "_" + TagKey, _Tag);
            
            _PrefabName = GDEDataManager.GetString(_key + "_" + PrefabNameKey, _PrefabName);
            
            _CustomSerialData = GDEDataManager.GetString(_key + "_" + CustomSerialDataKey, _CustomSerialData);
            
            _Position = GDEDataManager.GetVector3(_key + "_" + PositionKey, _Position);
            
            _Rotation = GDEDataManager.GetVector3(_key + "_" + RotationKey, _Rotation);
            
            _Scale = GDEDataManager.GetVector3(_key + "_" + ScaleKey, _Scale);
            
            // Load Single data
            _HingeJoint = GDEDataManager.GetCustom(_key + "_" + HingeJointKey, _HingeJoint);
            
            _MovingObject = GDEDataManager.GetCustom(_key + "_" + MovingObjectKey, _MovingObject);
            
            // Load list data
            ProhibitedZoneVector = GDEDataManager.GetVector3List(_key + "_" + ProhibitedZoneVectorKey, ProhibitedZoneVector);
        }
        
        #region RESETS
            
        public void Reset_HingeJoint()
        {
            // Clears the saved override first, then rebuilds the sub-record from the element's
            // default entry.
            GDEDataManager.ResetToDefault(_key, HingeJointKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            // Fetches the default dictionary to resolve the sub-record's name again, as
            // LoadFromDict does.
            GDEDataManager.Get(_key, out dict);
            
            string HingeJointVal;
            dict.TryGetString(HingeJointKey, out HingeJointVal);
            GDEDataManager.DataDictionary.TryGetCustom(HingeJointVal, out _HingeJoint);
            
            // Assigned through the property, so SetCustom runs only if the result differs from the
            // reference just resolved. A non-null sub-record then has its own fields reset too.
            HingeJoint = GDEDataManager.GetCustom<GDEHingeJoint2DPropertyData>(_key + "_" + HingeJointKey, _HingeJoint);
            if (HingeJoint != null)
                HingeJoint.ResetAll();
        }
        
        public void Reset_MovingObject()
        {
            // Same steps as Reset_HingeJoint, applied to the moving-object sub-record.
            GDEDataManager.ResetToDefault(_key, MovingObjectKey);
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            string MovingObjectVal;
            dict.TryGetString(MovingObjectKey, out MovingObjectVal);
            GDEDataManager.DataDictionary.TryGetCustom(MovingObjectVal, out _MovingObject);
            
            MovingObject = GDEDataManager.GetCustom<GDEMovingObjectPropertyData>(_key + "_" + MovingObjectKey, _MovingObject);
            if (MovingObject != null)
                MovingObject.ResetAll();
        }
        
        public void ResetAll()
        {
            // Clears every field's saved value, the list included, before the sub-record resets
            // and the reload.
            GDEDataManager.ResetToDefault(_key, TagKey);
            GDEDataManager.ResetToDefault(_key, PrefabNameKey);
            GDEDataManager.ResetToDefault(_key, CustomSerialDataKey);
            GDEDataManager.ResetToDefault(_key, PositionKey);
            GDEDataManager.ResetToDefault(_key, RotationKey);
            GDEDataManager.ResetToDefault(_key, ScaleKey);
            GDEDataManager.ResetToDefault(_key, HingeJointKey);
            GDEDataManager.ResetToDefault(_key, MovingObjectKey);
            GDEDataManager.ResetToDefault(_key, ProhibitedZoneVectorKey);
            
            // Cascades the reset into the two sub-records' own fields.
            Reset_HingeJoint();
            Reset_MovingObject();
            
            System.Collections.Generic.Dictionary<string, object> dict;
            GDEDataManager.Get(_key, out dict);
            
            // Reloading from the default dictionary refills every field, ProhibitedZoneVector
            // included, after the saved values were cleared.
            LoadFromDict(_key, dict);
        }
        
        #endregion
    }
}
