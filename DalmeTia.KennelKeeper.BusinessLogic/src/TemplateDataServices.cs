using System;
using System.IO;
using System.Drawing;
using System.Reflection;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// Extracts the template web pages and images embedded in this assembly into the folder set
    /// through Path.
    /// </summary>
    public static class TemplateDataServices
    {
        #region Public Methods

        /// <summary>
        /// Returns the path of the Null_Template
        /// </summary>
        /// <returns></returns>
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
        #endregion //End of Public Methods

        #region CopyWebPageHelpers

        /// <summary>
        /// Copies one text resource to templatePath plus fileName, overwriting any existing file;
        /// the resource is read as text, so it suits pages and not images.
        /// </summary>
        private static void CopyWebPageFileToTemplatePath(string fileName,
        string resourcePath)
        {
             // Plain concatenation, so Path must already end in a directory separator.
             string templateFile = templatePath + fileName;
             StreamWriter myWriterTemplateFile = new StreamWriter(templateFile);

             Assembly _assembly;
             _assembly = Assembly.GetExecutingAssembly();

             //We need to use the compiled path which is also the namespace of this resource.
             using (StreamReader myReaderToResource = new 
                 StreamReader(_assembly.GetManifestResourceStream(
                 "DalmeTia.KennelKeeper.BusinessLogic." + resourcePath)))
             {
                 string str = myReaderToResource.ReadToEnd();
                 myWriterTemplateFile.Write(str);
                 myReaderToResource.Close();
                 myWriterTemplateFile.Close();
             }
            myWriterTemplateFile.Dispose();
        }
                
        
        /// <summary>
        /// Decodes an embedded image and saves it again under templatePath plus fileName,
        /// re-encoding it instead of copying its raw bytes.
        /// </summary>
        public static void CopyBinaryFileToTemplatePath(string fileName,
        string resourcePath)
        {
            string templateFile = templatePath + fileName;

            Assembly _assembly;
            _assembly = Assembly.GetExecutingAssembly();
            //We need to use the compiled path which is also the namespace of this resource.
            using (StreamReader myReaderToResource = new
                StreamReader(_assembly.GetManifestResourceStream(
                "DalmeTia.KennelKeeper.BusinessLogic." + resourcePath)))
            {
                Image image = Image.FromStream(myReaderToResource.BaseStream);
                image.Save(templateFile);
                image.Dispose();
            }
        }

        /// <summary>
        /// CopyRequiredFiles
        /// </summary>
        public static void CopyRequiredFiles()
        {
           
            //Read All Names From Resource Manifest.
            Assembly _assembly;
            _assembly = Assembly.GetExecutingAssembly();
            String[] resourceNames = _assembly.GetManifestResourceNames();
            
            //Setup For Web Pages That Need Extraction
            string[] webPageBundles = {"DalmeTia.KennelKeeper.BusinessLogic.null_html"};
            String[] tokens;

            //Loop Through All Available Resources
            foreach (String str in resourceNames)
            {
                //Seperate Namespace...
                //All We Had To Do Is Add Folder Names, In This Case null_html.
                tokens = str.Split('.');
                //How Do We Know If A File Should Not Be In String Format?
                //If One Of Its Namespace folders are images Than It Should
                //Not Be In A String. Else
                //The File Is A Webpage Which Can Be Extracted As A String.So
                /* RESOURCE.NAME TRANSLATION
                 * RESOURCE NAME : DalmeTia.KennelKeeper.BusinessLogic.index_html.index.html
                 * COPIED NAME   : index.html
                 * SOURCE PATH   : DalmeTia.KennelKeeper.BusinessLogic.index_html.index.html
                 */
                foreach(string webpage in webPageBundles){
                    // Resource names look like
                    // "DalmeTia.KennelKeeper.BusinessLogic.null_html.index.html"; the last two
                    // tokens give the file name "index.html", and the last three give the name
                    // relative to the namespace.
                    if (str.StartsWith(webpage))
                    {
                        // This split assumes the file name holds exactly one dot, since a name
                        // with two dots would lose its first part.
                        CopyWebPageFileToTemplatePath(String.Format("{0}.{1}",
                            tokens[tokens.Length - 2],
                            tokens[tokens.Length - 1]),
                            String.Format("{0}.{1}.{2}",
                            tokens[tokens.Length-3],
                            tokens[tokens.Length - 2],
                            tokens[tokens.Length - 1]));
                        break;
                    }
                }
                // Images follow the same naming rule but are copied as images; a resource matching
                // both prefixes would be written twice.
                if (str.StartsWith("DalmeTia.KennelKeeper.BusinessLogic.images"))
                {
                    CopyBinaryFileToTemplatePath(String.Format("{0}.{1}",
                            tokens[tokens.Length - 2],
                            tokens[tokens.Length - 1]),
                            String.Format("{0}.{1}.{2}",
                            tokens[tokens.Length - 3],
                            tokens[tokens.Length - 2],
                            tokens[tokens.Length - 1]));
                }
            }
        }

        #endregion //End of CopyWebPageHelpers

        #region Private variables

        /// <summary>
        /// Starts empty, so until Initialize sets Path, files are written relative to the working
        /// directory.
        /// </summary>
        private static string templatePath = String.Empty;

        #endregion // End of Private variables
    }
}
