/*
 * Base types for the circle-matching, colour and point-list math classes; none of them contains
 * logic. MathMatchCircleResultBase holds a fitted circle's AverageCenter, Radius, Evaluate score
 * and FirstEdgePoint. ValueColorPairBase pairs a float with a Color. The Avarage and
 * WeightedAverage bases derive from MathMatchCircle itself rather than from MathMatchCircleBase.
 */
namespace RenleDor.AEX {
    using uFrame.Kernel;
    using uFrame.MVVM;
    using uFrame.IOC;
    using System.Xml.Serialization;
    using UnityEngine;
    using UniRx;
    
    
    public class MathMatchCircleBase {
        
        public MathMatchCircleBase() {
        }
    }
    
    /// <summary>
    /// Unset properties keep their defaults: zero vectors for both points and 0f for Radius and
    /// Evaluate.
    /// </summary>
    public class MathMatchCircleResultBase {
        
        private Vector3 _AverageCenter;
        
        private float _Radius;
        
        private float _Evaluate;
        
        private Vector3 _FirstEdgePoint;
        
        public MathMatchCircleResultBase() {
        }
        
        public Vector3 AverageCenter {
            get {
                return this._AverageCenter;
            }
            set {
                this._AverageCenter = value;
            }
        }
        
        public float Radius {
            get {
                return this._Radius;
            }
            set {
                this._Radius = value;
            }
        }
        
        public float Evaluate {
            get {
                return this._Evaluate;
            }
            set {
                this._Evaluate = value;
            }
        }
        
        public Vector3 FirstEdgePoint {
            get {
                return this._FirstEdgePoint;
            }
            set {
                this._FirstEdgePoint = value;
            }
        }
    }
    
    /// <summary>
    /// Inheriting from MathMatchCircle places this base below that class, so it receives whatever
    /// MathMatchCircle adds on top of MathMatchCircleBase.
    /// </summary>
    public class MathMatchCircle_AvarageBase : MathMatchCircle {
        
        public MathMatchCircle_AvarageBase() {
        }
    }
    
    public class MathMatchCircle_WeightedAverageBase : MathMatchCircle {
        
        public MathMatchCircle_WeightedAverageBase() {
        }
    }
    
    public class MathColorBase {
        
        public MathColorBase() {
        }
    }
    
    /// <summary>
    /// Value and Color are independent fields; nothing here ties one to the other or checks their
    /// range.
    /// </summary>
    public class ValueColorPairBase {
        
        private float _Value;
        
        private Color _Color;
        
        public ValueColorPairBase() {
        }
        
        public float Value {
            get {
                return this._Value;
            }
            set {
                this._Value = value;
            }
        }
        
        public Color Color {
            get {
                return this._Color;
            }
            set {
                this._Color = value;
            }
        }
    }
    
    public class MathCreateStandardPointListBase {
        
        public MathCreateStandardPointListBase() {
        }
    }
    
    /// <summary>
    /// Same pattern as the circle-matching bases: it derives from MathCreateStandardPointList
    /// rather than from its Base class.
    /// </summary>
    public class MathCreateStandardPointList_CircleBase : MathCreateStandardPointList {
        
        public MathCreateStandardPointList_CircleBase() {
        }
    }
}
