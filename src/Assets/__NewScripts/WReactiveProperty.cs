using System;
using UniRx;

namespace RenleDor.AEX
{
    [Serializable]
    public class WReactiveProperty<T>
    {
        private readonly ReactiveProperty<T> property;

        public WReactiveProperty() : this(default(T))
        {
        }

        public WReactiveProperty(T initialValue)
        {
            property = new ReactiveProperty<T>(initialValue);
        }

        public ReactiveProperty<T> Property
        {
            get { return property; }
        }

        public T Value
        {
            get { return property.Value; }
            set { property.Value = value; }
        }
    }
}
