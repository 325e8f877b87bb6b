using System.IO;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// One generated file of the website: the name it gets on the web server and its content.
    /// The stream must be seekable (the uploader hashes it before sending it).
    /// </summary>
    public class UploadFileInfo
    {
        public string fileName;
        public Stream fileStream;
    }
}
