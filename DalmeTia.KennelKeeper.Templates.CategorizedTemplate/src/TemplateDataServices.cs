/*
 * Moves the template's embedded resources and slide-show data out of the assembly, either by
 * writing them into the folder held in Path or by returning them as open streams for upload.
 * Resource names are split on dots: the last three segments form the resource path and the last
 * two form the file name. Script and page files are copied as text, and images as decoded
 * pictures.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Schema;
using System.Xml.Serialization;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;


namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public static class TemplateDataServices
    {
        /// <summary>
        /// Defaults to empty, which makes every destination a bare file name resolved against the
        /// working directory. A value needs a trailing directory separator because file names are
        /// appended by plain concatenation.
        /// </summary>
        static string templatePath = string.Empty;
        public static string Path
        {
            get { return templatePath; }
            set { templatePath = value; }
        }

        /// <summary>
        /// Reads an embedded resource as text. resourcePath is the dotted part after the namespace
        /// prefix, for example "js.menu.js". An unknown name makes GetManifestResourceStream return
        /// null, and the StreamReader constructor then throws.
        /// </summary>
        public static string GetDataFromResource(string resourcePath)
        {
            string source=string.Empty;            
            Assembly asm = Assembly.GetExecutingAssembly();
            using (StreamReader sr = new StreamReader(asm.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.CategorizedTemplate."+resourcePath)))
            {
                source = sr.ReadToEnd();
                sr.Close();
            }
            return source;
        }
        public static void CopyRequiredFiles()
        {
            Assembly asmi = Assembly.GetExecutingAssembly();
            string [] resourceNames = asmi.GetManifestResourceNames();
            string[] targetFolderNames = {
                                             "DalmeTia.KennelKeeper.Templates.CategorizedTemplate.js",
                                             "DalmeTia.KennelKeeper.Templates.CategorizedTemplate.html"
                                         };
            string[] splittedResourceName;
            foreach (string name in resourceNames)
            {
                // For "DalmeTia.KennelKeeper.Templates.CategorizedTemplate.js.menu.js" the last
                // three segments are js, menu and js, giving file name "menu.js" and resource path
                // "js.menu.js".
                splittedResourceName = name.Split(new char[] { '.' });

                foreach (string target in targetFolderNames)
                {
                    if (name.StartsWith(target))
                    {
                        CopyWebPageFileToTemplatePath(string.Format("{0}.{1}",
                            splittedResourceName[splittedResourceName.Length - 2],
                            splittedResourceName[splittedResourceName.Length - 1]),
                            string.Format("{0}.{1}.{2}",               
                                splittedResourceName[splittedResourceName.Length - 3],
                                splittedResourceName[splittedResourceName.Length - 2],
                                splittedResourceName[splittedResourceName.Length - 1]));
                        // No name can start with both prefixes, so the loop stops after the first
                        // copy.
                        break;
                    }
                }
                
                // Images go through the binary copy rather than the text copy used above.
                if (name.StartsWith("DalmeTia.KennelKeeper.Templates.CategorizedTemplate.images"))
                {
                    CopyBinaryFileToTemplatePath(string.Format("{0}.{1}", 
                        splittedResourceName[splittedResourceName.Length - 2],
                        splittedResourceName[splittedResourceName.Length - 1]),
                        string.Format("{0}.{1}.{2}",
                            splittedResourceName[splittedResourceName.Length - 3],
                            splittedResourceName[splittedResourceName.Length - 2],
                            splittedResourceName[splittedResourceName.Length - 1]));
                }
            }

        }

        /// <summary>
        /// Collects script, image and photo resources as upload entries; page templates are left
        /// out. Each entry holds an open manifest resource stream that the caller must read and
        /// dispose.
        /// </summary>
        public static List<UploadFileInfo> UploadRequiredFiles()
        {
            Assembly asmi = Assembly.GetExecutingAssembly();
            string[] resourceNames = asmi.GetManifestResourceNames();
            string[] targetFolderNames = {
                                             "DalmeTia.KennelKeeper.Templates.CategorizedTemplate.js",
                                             "DalmeTia.KennelKeeper.Templates.CategorizedTemplate.images",
                                             "DalmeTia.KennelKeeper.Templates.CategorizedTemplate.photos"
                                         };
            List<UploadFileInfo> FileStreams = new List<UploadFileInfo>();
            string[] splittedResourceName;
            UploadFileInfo t;
            foreach (string name in resourceNames)
            {
                splittedResourceName = name.Split(new char[] { '.' });

                // There is no break here, but the three prefixes are distinct, so each name is
                // added at most once.
                foreach (string target in targetFolderNames)
                {
                    if (name.StartsWith(target))
                    {
                        t = GenerateUploadFileInfo(string.Format("{0}.{1}",
                           splittedResourceName[splittedResourceName.Length - 2],
                           splittedResourceName[splittedResourceName.Length - 1]),
                           string.Format("{0}.{1}.{2}",
                               splittedResourceName[splittedResourceName.Length - 3],
                               splittedResourceName[splittedResourceName.Length - 2],
                               splittedResourceName[splittedResourceName.Length - 1]));
                        FileStreams.Add(t);
                    }
                }
            }
            return FileStreams;
        }

        /// <summary>
        /// Returns data.xml from the template folder, followed by the photo files it lists, as open
        /// file streams. A missing data.xml gives an empty list.
        /// </summary>
        public static List<UploadFileInfo> GenerateSlideShowXMLFilesForUpload()
        {
            string xmlFile = templatePath + @"data.xml";
            List<UploadFileInfo> FileStreams = new List<UploadFileInfo>();            
            try
            {
                if (!File.Exists(xmlFile))
                    return FileStreams;

                UploadFileInfo t;
                t = new UploadFileInfo();
                t.fileName = "data.xml";
                StreamReader sr = new StreamReader(xmlFile);
                // A second reader on the same file supplies the uploaded stream, so deserializing
                // through sr does not move that stream's position.
                t.fileStream = (new StreamReader(xmlFile)).BaseStream;
                FileStreams.Add(t);
                photo photo = new photo();                
                // Maps the elements named file onto FileDataFormat objects in the Items member, so
                // the serializer can read the photo list.
                XmlAttributes attrs = new XmlAttributes();
                attrs.XmlElements.Add(new XmlElementAttribute("file", typeof(FileDataFormat)));
                XmlAttributeOverrides overrides = new XmlAttributeOverrides();
                overrides.Add(typeof(photo), "Items", attrs);

                XmlSerializer ser = new XmlSerializer(photo.GetType(), overrides);
                photo = (photo)ser.Deserialize(sr);
                foreach (FileDataFormat fileData in photo.Items)
                {
                    // Either condition ends the whole loop, not just this entry: with a.jpg,
                    // questionmark.jpg and b.jpg listed, only a.jpg is added after data.xml. The
                    // name check ignores case.
                    if (!File.Exists(templatePath + fileData.name) || fileData.name.Equals(@"questionmark.jpg",StringComparison.InvariantCultureIgnoreCase))
                        break;

                    t = new UploadFileInfo();
                    t.fileName = fileData.name;
                    t.fileStream = (new StreamReader(templatePath + fileData.name)).BaseStream;
                    FileStreams.Add(t);
                }
                   

                sr.Close();
                
            }
            catch (Exception)
            { 
                // Any exception, including malformed XML, returns whatever was collected so far,
                // possibly data.xml alone.
                return FileStreams;
            }
            return FileStreams;
        }


        /// <summary>
        /// Wraps one embedded resource as an upload entry; the stream is null when no resource of
        /// that name exists.
        /// </summary>
        public static UploadFileInfo GenerateUploadFileInfo(string fileName, string resourcePath)
        {
            UploadFileInfo res = new UploadFileInfo();
            Assembly asm = Assembly.GetExecutingAssembly();
            res.fileName = fileName;
            res.fileStream = asm.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.CategorizedTemplate." + resourcePath);
            return res;
        }


        /// <summary>
        /// Copies a text resource into the template folder, creating or overwriting fileName; the
        /// whole resource is held in memory as one string.
        /// </summary>
        public static void CopyWebPageFileToTemplatePath(string fileName, string resourcePath)
        {
            string destPath = templatePath + fileName; 
            StreamWriter writer=new StreamWriter(destPath);            
            Assembly asm = Assembly.GetExecutingAssembly();
            using (StreamReader sr = new StreamReader(asm.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.CategorizedTemplate." + resourcePath)))
            {
                string source = sr.ReadToEnd();
                writer.Write(source);
                sr.Close();
                writer.Close();
            }
            writer.Dispose();

            
        }

        /// <summary>
        /// Copies an image resource by decoding it with System.Drawing and saving the result, so a
        /// resource that is not a decodable image throws instead of being copied.
        /// </summary>
        public static void CopyBinaryFileToTemplatePath(string fileName, string resourcePath)
        {
            string destPath = templatePath + fileName;
            Assembly asm = Assembly.GetExecutingAssembly();
            using (StreamReader sr = new StreamReader(asm.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.CategorizedTemplate." + resourcePath)))
            {
                Image img=Image.FromStream(sr.BaseStream);
                img.Save(destPath);
                img.Dispose();
            }
        }
    }
}
