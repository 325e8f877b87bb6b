using System.Collections;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Layout description for dogs on a generated page. Both lists start null, so callers must
    /// assign them before use.
    /// </summary>
    public class HtmlDogFormat
    {

        // most outer to inner list of tags containing dogs
        // list order must be in outer to inner order from left to right 
        // if we wish to contain all dogs inside this container.
        // The ordered list is ignored if template is told to separate link type.
        private ArrayList _orderedParentContainerNames;  

        // list of Html elements that will be shown for a dog.
        // list order go from top to bottom of Html page.
        private List<HtmlElementFormat> _dogElementFormat;

        public HtmlDogFormat()
        {
            _orderedParentContainerNames = null;
            _dogElementFormat = null;
        }

        public ArrayList OrderedParentContainerNames
        {
            get { return _orderedParentContainerNames; }
            set { _orderedParentContainerNames = value; }
        }

        public List<HtmlElementFormat> DogElementFormat
        {
            get { return _dogElementFormat; }
            set { _dogElementFormat = value; }
        }
    }
}
