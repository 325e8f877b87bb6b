using System.Xml.Serialization;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// The root of a slideshow's data.xml; the templates serialize Items as "file" elements.
    /// </summary>
    public class photo
    {
        public FileDataFormat[] Items;
    }

    /// <summary>
    /// One slideshow picture in data.xml: its file name, size and caption.
    /// </summary>
    public class FileDataFormat
    {
        [XmlAttribute]
        public string name;
        [XmlAttribute]
        public short width;
        [XmlAttribute]
        public short height;
        [XmlAttribute]
        public string caption;
    }
}
