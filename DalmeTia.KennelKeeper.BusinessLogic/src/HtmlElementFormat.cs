/*
 * Describes one HTML element by its element type, class name and id. All three are set in the
 * constructor and can be replaced through the properties. The class and id strings are stored as
 * given, null included.
 */
using System;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class HtmlElementFormat
    {
        private ElementType _htmlElementType;
        private String _class;
        private String _id;

        public HtmlElementFormat(ElementType elType, string className, string id) 
        {
            _htmlElementType = elType;
            _class = className;
            _id = id;
        }

        public ElementType HtmlElementType
        {
            get { return _htmlElementType; }
            set { _htmlElementType = value; }
        }

        public string HtmlElementClass
        {
            get { return _class; }
            set { _class = value; }
        }

        public string HtmlElementId
        {
            get { return _id; }
            set { _id = value; }
        }
    }
}
