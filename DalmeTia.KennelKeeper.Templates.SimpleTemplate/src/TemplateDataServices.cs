/*
 * Moves the template's embedded resources and slide-show files out of the assembly, either by
 * writing them into a folder on disk or by packaging them as name-and-stream pairs for upload. The
 * folder lives in one static field set through Path. File names are appended straight onto it, so
 * Path must be set, ending in a directory separator, before the copy methods or the slide-show
 * method run.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using System.Xml.Serialization;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public static class TemplateDataServices
    {
        #region Members

        /// <summary>
        /// Shared by all callers in the process, so changing it redirects every later copy and
        /// slide-show lookup.
        /// </summary>
        private static string templatePath = string.Empty;

        #endregion

        #region Properties

        public static string Path
        {
            get
            {
                return templatePath;
            }

            set
            {
                templatePath = value;
            }
        }

        #endregion

        #region Methods

		/// <summary>
		/// Reads a whole embedded resource as text. resourcePath is the part after the namespace
		/// prefix, in the dotted form such as js.menu.js. A name that matches no resource gives a
		/// null stream, which StreamReader rejects with ArgumentNullException.
		/// </summary>
		public static string GetDataFromResource(string resourcePath)
		{
			string data = string.Empty;
			Assembly assmbly = Assembly.GetExecutingAssembly();
			using (StreamReader reader = new StreamReader(assmbly.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.SimpleTemplate." + resourcePath)))
			{
				data = reader.ReadToEnd();
				reader.Close();
			}
			return data;
		}

        /// <summary>
        /// Script and HTML resources are written as text, and images are decoded and saved again.
        /// Resources under any other prefix are skipped.
        /// </summary>
        public static void CopyRequiredFiles()
        {
            Assembly assmbly = Assembly.GetExecutingAssembly();
            string[] resources = assmbly.GetManifestResourceNames();
            string[] resourcePaths = new string[] { "DalmeTia.KennelKeeper.Templates.SimpleTemplate.js", "DalmeTia.KennelKeeper.Templates.SimpleTemplate.html" };
            foreach (string resource in resources)
            {
                // A name such as "DalmeTia.KennelKeeper.Templates.SimpleTemplate.js.menu.js"
                // splits into tokens whose last three give the file "menu.js" and the resource
                // path "js.menu.js"; a file name holding an extra dot loses its first part.
                string[] tokens = resource.Split('.');
                foreach (string resourcePath in resourcePaths)
                {
                    if (resource.StartsWith(resourcePath))
                    {
                        CopyWebPageFileToTemplatePath(string.Format("{0}.{1}", tokens[tokens.Length - 2], tokens[tokens.Length - 1]), string.Format("{0}.{1}.{2}", tokens[tokens.Length - 3], tokens[tokens.Length - 2], tokens[tokens.Length - 1]));
                        // Stops at the first matching prefix, so each text file is written once.
                        break;
                    }
                }
                if (resource.StartsWith("DalmeTia.KennelKeeper.Templates.SimpleTemplate.images"))
                {
                    CopyBinaryFileToTemplatePath(string.Format("{0}.{1}", tokens[tokens.Length - 2], tokens[tokens.Length - 1]), string.Format("{0}.{1}.{2}", tokens[tokens.Length - 3], tokens[tokens.Length - 2], tokens[tokens.Length - 1]));
                }
            }
        }

        /// <summary>
        /// Collects scripts, images and photos as upload entries without writing to disk. HTML
        /// resources are left out. Each entry carries an open resource stream that the caller must
        /// read and close.
        /// </summary>
        public static List<UploadFileInfo> UploadRequiredFiles()
        {
            Assembly assmbly = Assembly.GetExecutingAssembly();
            string[] resources = assmbly.GetManifestResourceNames();
            string[] resourcePaths = new string[] { "DalmeTia.KennelKeeper.Templates.SimpleTemplate.js", "DalmeTia.KennelKeeper.Templates.SimpleTemplate.images", "DalmeTia.KennelKeeper.Templates.SimpleTemplate.photos" };

            List<UploadFileInfo> files = new List<UploadFileInfo>();
            foreach (string resource in resources)
            {
                string[] tokens = resource.Split('.');
                foreach (string resourcePath in resourcePaths)
                {
                    if (resource.StartsWith(resourcePath))
                    {
                        UploadFileInfo fileInfo = GenerateUploadFileInfo(string.Format("{0}.{1}", tokens[tokens.Length - 2], tokens[tokens.Length - 1]), string.Format("{0}.{1}.{2}", tokens[tokens.Length - 3], tokens[tokens.Length - 2], tokens[tokens.Length - 1]));
                        files.Add(fileInfo);
                    }
                }
            }
            return files;
        }

        /// <summary>
        /// Reads data.xml from the template folder and returns it plus the photos it lists. A
        /// missing data.xml gives an empty list. Any exception returns the entries gathered so far,
        /// with their streams still open.
        /// </summary>
        public static List<UploadFileInfo> GenerateSlideShowXMLFilesForUpload()
        {
            string xmlPath = TemplateDataServices.templatePath + "data.xml";
            List<UploadFileInfo> files = new List<UploadFileInfo>();
            try
            {
				if (!File.Exists(xmlPath))
				{
					return files;
				}
	            UploadFileInfo xmlFile = new UploadFileInfo();
				xmlFile.fileName = "data.xml";
				StreamReader reader = new StreamReader(xmlPath);
	            
	            // This is a handle separate from the reader used for deserializing, so reading one
	            // does not move the other's position.
	            xmlFile.fileStream = new StreamReader(xmlPath).BaseStream;
	            files.Add(xmlFile);
	            
	            photo photoFile = new photo();

	            XmlAttributes attributes = new XmlAttributes();
	            // Maps the file elements under the photo root's Items member to FileDataFormat.
	            attributes.XmlElements.Add(new XmlElementAttribute("file", typeof(FileDataFormat)));

	            XmlAttributeOverrides attributeOverrides = new XmlAttributeOverrides();
	            attributeOverrides.Add(typeof(photo), "Items", attributes);
	            
	            XmlSerializer serializer = new XmlSerializer(photoFile.GetType(), attributeOverrides);
	            photoFile = (photo)serializer.Deserialize(reader);
	            foreach (FileDataFormat file in photoFile.Items)
	            {
					// The loop ends at the first listed file that is absent from the folder or is
					// named questionmark.jpg in any case. Entries after it are not returned, even
					// if they exist.
					if (!File.Exists(TemplateDataServices.templatePath + file.name) ||file.name.Equals("questionmark.jpg", StringComparison.InvariantCultureIgnoreCase))
	                {
	                    break;
	                }
	                xmlFile = new UploadFileInfo();
	                xmlFile.fileName = file.name;
	                xmlFile.fileStream = new StreamReader(TemplateDataServices.templatePath + file.name).BaseStream;
	                files.Add(xmlFile);
	            }
	            reader.Close();
            }
            catch (Exception)
            {
                return files;
            }
            return files;
        }

        /// <summary>
        /// Pairs a target file name with a manifest resource stream. The stream is null when no
        /// resource matches, and disposing it is left to the caller.
        /// </summary>
        public static UploadFileInfo GenerateUploadFileInfo(string fileName, string resourcePath)
        {
            UploadFileInfo info = new UploadFileInfo();
            Assembly assmbly = Assembly.GetExecutingAssembly();
            info.fileName = fileName;
			info.fileStream = assmbly.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.SimpleTemplate." + resourcePath);
            return info;
        }

        /// <summary>
        /// Copies a text resource to templatePath plus fileName and replaces any existing file.
        /// </summary>
        public static void CopyWebPageFileToTemplatePath(string fileName, string resourcePath)
        {
            string path = TemplateDataServices.templatePath + fileName;
            StreamWriter stream = new StreamWriter(path);
            Assembly assmbly = Assembly.GetExecutingAssembly();
			using (StreamReader reader = new StreamReader(assmbly.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.SimpleTemplate." + resourcePath)))
			{
				string data = reader.ReadToEnd();
				stream.Write(data);
				reader.Close();
				stream.Close();
			}
			stream.Dispose();
        }

        /// <summary>
        /// Copies an image resource by decoding it with System.Drawing and writing it with
        /// Image.Save, so the file is not a byte-for-byte copy.
        /// </summary>
        public static void CopyBinaryFileToTemplatePath(string fileName, string resourcePath)
        {
            string path = TemplateDataServices.templatePath + fileName;
            Assembly assmbly = Assembly.GetExecutingAssembly();
            using (StreamReader reader = new StreamReader(assmbly.GetManifestResourceStream("DalmeTia.KennelKeeper.Templates.SimpleTemplate." + resourcePath)))
            {
                System.Drawing.Image image = System.Drawing.Image.FromStream(reader.BaseStream);
                image.Save(path);
                image.Dispose();
            }
        }
        #endregion
    }
}
