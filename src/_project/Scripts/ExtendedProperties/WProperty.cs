/*
 * Wraps a UniRx ReactiveProperty that is created on first access through Property, Prop or Value,
 * so reading Value first creates it and yields default(T); Prop and Property return the same
 * instance.
 */
using UniRx;

namespace RenleDor.AEX
{
    public class WProperty<T>
    {
        private ReactiveProperty<T> property;

        public ReactiveProperty<T> Property
        {
            get
            {
                if (property == null)
                {
                    property = new ReactiveProperty<T>();
                }
                return property;
            }
        }

        public ReactiveProperty<T> Prop
        {
            get { return Property; }
        }

        public T Value
        {
            get { return Property.Value; }
            set { Property.Value = value; }
        }
    }
}
