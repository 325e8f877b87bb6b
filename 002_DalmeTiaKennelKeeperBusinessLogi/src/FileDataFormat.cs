using System.Xml.Serialization;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// One picture of a front page slideshow as data.xml lists it: a file element with the file
    /// name, size and caption as attributes. The templates map photo.Items onto "file" elements.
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

    /// <summary>
    /// The root element of a slideshow's data.xml.
    /// </summary>
    public class photo
    {
        public FileDataFormat[] Items;
    }
}
