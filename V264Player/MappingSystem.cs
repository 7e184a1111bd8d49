using System;
using System.ComponentModel;

namespace V264Player
{
    /// <summary>
    /// A map system as a combo box item, shown by the Description of its enMappingSystem value.
    /// </summary>
    internal class MappingSystem
    {
        public MappingSystem(enMappingSystem system)
        {
            System = system;
        }

        public enMappingSystem System { get; }

        public override string ToString()
        {
            return ((DescriptionAttribute)Attribute.GetCustomAttribute(typeof(enMappingSystem).GetField(System.ToString()), typeof(DescriptionAttribute))).Description;
        }
    }
}
