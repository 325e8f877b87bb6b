/*
 * An assembly-level attribute, allowed more than once, that names a template type. The constructor
 * throws ArgumentOutOfRangeException for any type not assignable to ITemplate, so Type always
 * implements it.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = true)]
    public sealed class TemplateAttribute : Attribute
    {
        private Type _type;

        public TemplateAttribute(Type type)
        {
            if (typeof(ITemplate).IsAssignableFrom(type) == false)
            {
                throw new ArgumentOutOfRangeException("type", "The type must implement the ITemplate interface");
            }
            _type = type;
        }

        public Type Type
        {
            get { return _type; }
        }
    }
}
