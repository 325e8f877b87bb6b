namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// One picture of the front page slideshow, a "file" element of its data.xml.
    /// </summary>
    public class FileDataFormat
    {
        [System.Xml.Serialization.XmlAttribute] public string name;
        [System.Xml.Serialization.XmlAttribute] public short width;
        [System.Xml.Serialization.XmlAttribute] public short height;
        [System.Xml.Serialization.XmlAttribute] public string caption;
    }

    /// <summary>
    /// The root of the slideshow's data.xml; the templates map Items onto "file" elements.
    /// </summary>
    public class photo
    {
        public FileDataFormat[] Items;
    }
}
