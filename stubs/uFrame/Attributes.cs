// Stands in for uFrame.Attributes: the code generator's marks on view model members.
using System;

namespace uFrame.Attributes
{
    // Names the field that holds a computed property's subscription.
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class BackingFieldAttribute : Attribute
    {
        public BackingFieldAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }
}
