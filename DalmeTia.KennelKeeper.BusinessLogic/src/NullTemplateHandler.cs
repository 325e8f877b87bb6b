using System;
using System.IO;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    /// <summary>
    /// This class will be loaded by the factory, if a kennel1
    /// template is selected.
    /// This interface provides the ability to Process All wizards and display
    /// the content in the appropriate pages.
    /// </summary>
    public class NullTemplateHandler:IHandlers
    {
        /// <summary>
        /// This event will notify the system any time content
        /// that is not being shown changes in the background. It
        /// will notify each page accordingly to render those changes before
        /// the user comes back to that page.
        /// </summary>
        public event EventHandler NotifyTemplateSpecficInactiveWizardChangeEvent;

        /// <summary>
        /// Every registered entity change is forwarded as one template-level event, with this
        /// handler as sender.
        /// </summary>
        private void InactiveTemplateChangeNotification(object sender, EventArgs e)
        {
            Utility.FireEvent(NotifyTemplateSpecficInactiveWizardChangeEvent, this);
        }
        #region IHandlers Members

        /// <summary>
        /// These content changes are not shown as soon as the edit/add/delete
        /// wizards summit their changes. But rather as soon as the user is
        /// taken to that page. Hence we need to register for all the producers
        /// whose events are not shown in the current wizard.
        /// This is called before an add/edit/delete wizard is shown to the user.
        /// </summary>
        /// <param name="wiz"></param>
        /// <param name="leafwiz"></param>
        /// <param name="wizStep"></param>
        public void RegisterInactiveWizardEvents(IWizard wiz, ILeafWizard leafwiz,
               IWizardStep wizStep)
        {
            if ((wiz == null) || (leafwiz == null) || (wizStep == null))
            {
                return;
            }

            // The startup wizard is left out here, so the KennelInformation branch below never
            // registers for it.
            if (wiz.GetType() == typeof(StartupWizard))
            {
                return;
            }

            // Each wizard type registers exactly one subscription and returns; the unregister
            // method must mirror this list so handlers are removed in pairs.
            if (wiz.GetType() == typeof(AddPictureWizard))
            {
                ((AddPictureWizard)wiz).Picture.Changed +=
                    new EventHandler<EntityEventArgs<Picture>>(InactiveTemplateChangeNotification);
                return;
            }

            if (wiz.GetType() == typeof(AddDogWizard))
            {
                ((AddDogWizard)wiz).Dog.Changed +=
                    new EventHandler<EntityEventArgs<Dog>>(InactiveTemplateChangeNotification);
                return;
            }


            if (wiz.GetType() == typeof(EditDogWizard))
            {
                ((EditDogWizard)wiz).Dog.Changed +=
                    new EventHandler<EntityEventArgs<Dog>>(InactiveTemplateChangeNotification);
                return;
            }



            if (wiz.GetType() == typeof(AddPersonWizard))
            {
                ((AddPersonWizard)wiz).Person.Changed += new EventHandler<EntityEventArgs<Person>>(InactiveTemplateChangeNotification);
                return;
            }

            if (wiz.GetType() == typeof(EditPersonWizard))
            {
                ((EditPersonWizard)wiz).Person.Changed += new EventHandler<EntityEventArgs<Person>>(InactiveTemplateChangeNotification);
                return;
            }
            
            if (wiz.GetType() == typeof(AddRelatedPersonWizard))
            {
                ((AddRelatedPersonWizard)wiz).Person.Changed += new EventHandler<EntityEventArgs<Person>>(InactiveTemplateChangeNotification);
                return;
            }

            if ((wiz.GetType() == typeof(EditKennelInformationWizard))
            || (wiz.GetType() == typeof(StartupWizard)))
            {
                DataStore.KennelInformation.Changed += new
                    EventHandler<EntityEventArgs<KennelInformation>>(InactiveTemplateChangeNotification);
                return;
            }

            // Subscribes to every journal present now; journals added after this call are not
            // watched.
            if ((wiz.GetType() == typeof(JournalWizard)) || 
                (wiz.GetType() == typeof(SelectDogForLinkWizard<Journal>)))
            {
                foreach (Journal journal in DataStore.Journal.Entities.Values)
                {
                    journal.Changed += new EventHandler<EntityEventArgs<Journal>>(InactiveTemplateChangeNotification);
                }
            }
            else if ((wiz.GetType() == typeof(AddDogCategoryWizard)) ||
                (wiz.GetType() == typeof(EditDogCategoryWizard)))
            {
                foreach (DogCategory category in DataStore.DogCategories.Entities.Values)
                {
                    category.Changed += new EventHandler<EntityEventArgs<DogCategory>>(InactiveTemplateChangeNotification);
                }
            }
        }

        /// <summary>
        /// This provides a way to unregister events any time
        /// does not get fired.
        /// This is called before the user is taken to the next page after the
        /// wizard.
        /// </summary>
        /// <param name="wiz"></param>
        /// <param name="leafwiz"></param>
        /// <param name="wizStep"></param>
        public void UnRegisterInactiveWizardEvents(IWizard wiz, ILeafWizard leafwiz,
               IWizardStep wizStep)
        {
            // Delegate removal works by matching target and method, so a new delegate instance
            // here removes the one added at registration.
            if ((wiz == null) || (leafwiz == null) || (wizStep == null))
            {
                return;
            }

            if (wiz.GetType() == typeof(StartupWizard))
            {
                return;
            }

            if (wiz.GetType() == typeof(AddPictureWizard))
            {
                ((AddPictureWizard)wiz).Picture.Changed -=
                    new EventHandler<EntityEventArgs<Picture>>(InactiveTemplateChangeNotification);
                return;
            }

            if (wiz.GetType() == typeof(AddDogWizard))
            {
                ((AddDogWizard)wiz).Dog.Changed -=
                    new EventHandler<EntityEventArgs<Dog>>(InactiveTemplateChangeNotification);
                return;
            }


            if (wiz.GetType() == typeof(EditDogWizard))
            {
                ((EditDogWizard)wiz).Dog.Changed -=
                    new EventHandler<EntityEventArgs<Dog>>(InactiveTemplateChangeNotification);
                return;
            }


            if (wiz.GetType() == typeof(AddPersonWizard))
            {
                ((AddPersonWizard)wiz).Person.Changed -= new EventHandler<EntityEventArgs<Person>>(InactiveTemplateChangeNotification);
                return;
            }

            if (wiz.GetType() == typeof(EditPersonWizard))
            {
                ((EditPersonWizard)wiz).Person.Changed -= new EventHandler<EntityEventArgs<Person>>(InactiveTemplateChangeNotification);
                return;
            }


            if (wiz.GetType() == typeof(AddRelatedPersonWizard))
            {
                ((AddRelatedPersonWizard)wiz).Person.Changed -= new EventHandler<EntityEventArgs<Person>>(InactiveTemplateChangeNotification);
                return;
            }


            if ((wiz.GetType() == typeof(EditKennelInformationWizard))
            || (wiz.GetType() == typeof(StartupWizard)))
            {
                DataStore.KennelInformation.Changed -= new
                    EventHandler<EntityEventArgs<KennelInformation>>(InactiveTemplateChangeNotification);
                return;
            }

            if ((wiz.GetType() == typeof(JournalWizard)) ||
                (wiz.GetType() == typeof(SelectDogForLinkWizard<Journal>)))
            {
                // Only journals present at this time are unsubscribed; one deleted since
                // registration keeps its handler.
                foreach (Journal journal in DataStore.Journal.Entities.Values)
                {
                    journal.Changed -= new EventHandler<EntityEventArgs<Journal>>(InactiveTemplateChangeNotification);
                }
            }
            else if ((wiz.GetType() == typeof(AddDogCategoryWizard)) ||
                (wiz.GetType() == typeof(EditDogCategoryWizard)))
            {
                foreach (DogCategory category in DataStore.DogCategories.Entities.Values)
                {
                    category.Changed -= new EventHandler<EntityEventArgs<DogCategory>>(InactiveTemplateChangeNotification);
                }
            }
        }

        /// <summary>
        /// This method provides the ability to process wizards
        /// Depending on the type of wizard a new template handler is
        /// created and returned. Each of these template handlers then
        /// become responsible for the content and navigation processed
        /// a the completion of each wizard. 
        /// This method is only placed in NullTemplate
        /// </summary>
        /// <param name="CurrentActiveWizard"></param>
        /// <returns></returns>
        public IWizardHandler ProcessWizard(IWizard CurrentActiveWizard)
        {
            // With no active wizard, the startup handler is used.
            if (CurrentActiveWizard == null)
            {
                return new NullTemplateStartupWizard();
            }

            if (CurrentActiveWizard.GetType() == typeof(StartupWizard))
            {
                return new NullTemplateStartupWizard();
            }

            if (CurrentActiveWizard.GetType() == typeof(AddPictureWizard))
            {
                // Type equality has already been checked, so this cast cannot give null; the later
                // branches leave out the check for that reason.
                AddPictureWizard newPictureWizard =
                     CurrentActiveWizard as AddPictureWizard;
                if (newPictureWizard == null)
                {
                    return null;
                }
                return new NullTemplatePictureWizard(newPictureWizard.Picture);
            }

            if (CurrentActiveWizard.GetType() == typeof(AddRelatedPersonWizard))
            {
                AddRelatedPersonWizard newContactWizard =
                    CurrentActiveWizard as AddRelatedPersonWizard;

                return new NullTemplateContactWizard(newContactWizard.Person);
            }

            if (CurrentActiveWizard.GetType() == typeof(AddPersonWizard))
            {
                AddPersonWizard newContactWizard =
                    CurrentActiveWizard as AddPersonWizard;

                return new NullTemplateContactWizard(newContactWizard.Person);
            }

            if (CurrentActiveWizard.GetType() == typeof(EditPersonWizard))
            {
                EditPersonWizard editContactWizard =
                    CurrentActiveWizard as EditPersonWizard;

                return new NullTemplateContactWizard(editContactWizard.Person);
            }

            // AddRelatedDogWizard is matched here first, so its entry in the dog list below is
            // never reached.
            if ((CurrentActiveWizard.GetType() == typeof(SelectOwnedDogWizard))
                || (CurrentActiveWizard.GetType() == typeof(SelectBredDogWizard))
                || (CurrentActiveWizard.GetType() == typeof(AddRelatedDogWizard)))
            {
                return new NullTemplateContactWizard(null);
            }

            if (CurrentActiveWizard.GetType() == typeof(SelectPicturedDogWizard))
            {
                return new NullTemplatePictureWizard(null);
            }

            if (CurrentActiveWizard.GetType() == typeof(DeletePersonWizard))
            {
                return new NullTemplateDeleteContactWizard();
            }

            if (CurrentActiveWizard.GetType() == typeof(DeletePictureWizard))
            {
                return new NullTemplateDeletePictureWizard();
            }


            if ((CurrentActiveWizard.GetType() == typeof(AddDogWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(EditDogWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(SelectOwnerWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(SelectBreederWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(SelectSireWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(AddRelatedDogWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(SelectDamWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(SelectOffspringWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(SelectDogPictureWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(AddRelatedPictureWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(AdjustPictureDimensionsWizard<DogPicture,Dog>)) ||
                (CurrentActiveWizard.GetType() == typeof(AddDogCategoryWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(DeleteDogCategoryWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(EditDogCategoryWizard)) ||
                (CurrentActiveWizard.GetType() == typeof(SelectDogInCategoryWizard))
                )
            {
                // Only the add and edit dog wizards supply a dog; the other listed wizards pass
                // null.
                Dog dog = null;

                if (CurrentActiveWizard is AddDogWizard)
                {
                    dog = (CurrentActiveWizard as AddDogWizard).Dog;
                }
                else if (CurrentActiveWizard is EditDogWizard)
                {
                    dog = (CurrentActiveWizard as
                        EditDogWizard).Dog;
                }

                return new NullTemplateDogWizard(dog);
            }

            if (CurrentActiveWizard.GetType() == typeof(DeleteDogWizard))
            {
                return new NullTemplateDeleteDogWizard();
            }

            if ((CurrentActiveWizard.GetType() == typeof(JournalWizard))
                || (CurrentActiveWizard.GetType() == typeof(SelectDogForLinkWizard<Journal>))
                || (CurrentActiveWizard.GetType() == typeof(SelectJournalPictureWizard)))
            {
                return new NullTemplateJournalWizard();
            }
            
            // An unrecognised wizard type gets no handler, and callers must allow for null.
            return null;
        }

        /// <summary>
        /// Processes prevent events. Also sets up a new
        /// handler to process click events after the displayed
        /// web page is clicked.
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public IClickHandler ProcessClick(PreviewEventArgs e)
        {
            // Only dog links get a click handler; every other link type returns null.
            IClickHandler currentHandler = null;
            //Process request based on link type.
            switch (e.LType)
            {
                case LinkType.Dog:
                    {
                        currentHandler = new NullTemplateClickDog();
                        break;
                    }
                case LinkType.Category:
                    {
                        //No Handler.
                        break;
                    }
                case LinkType.CSS:
                    {
                        //No Handler.
                        break;
                    }
                case LinkType.CategoryList:
                    {
                        //No Handler.
                        break;
                    }
                case LinkType.Menu:
                    {
                        //No Handler.
                         break;
                    }
                case LinkType.Pedigree:
                    {
                        //No Handler.
                        break;
                    }
            }
            return currentHandler;
        }

        /// <summary>
        /// This is no longer used.
        /// </summary>
        /// <param name="wiz"></param>
        /// <param name="leafWiz"></param>
        /// <param name="wizStep"></param>
        public void RegisterTemplateSpecificInactiveWizard(IWizard wiz,
            ILeafWizard leafWiz, IWizardStep wizStep)
        {
            //No Op
        }

        /// <summary>
        /// This is no longer used.
        /// </summary>
        /// <param name="wiz"></param>
        /// <param name="leafWiz"></param>
        /// <param name="wizStep"></param>
        public void UnRegisterTemplateSpecificInactiveWizard(IWizard wiz, 
               ILeafWizard leafWiz, IWizardStep wizStep)
        {
            //No Op
        }

        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {
            // The template sits under the user's local application data folder and ends in a
            // separator, which TemplateDataServices requires for its concatenated paths. The
            // system's separator is used, since System.Drawing writes the images to the path as
            // given.
            char separator = Path.DirectorySeparatorChar;
            string wholeAppDataPath = Environment.GetFolderPath(
                Environment.SpecialFolder.LocalApplicationData)
                + separator + "DalmeTia" + separator + "KennelKeeper" + separator;
            String folderPath = "Default_Template" + separator;
            string templatePath = wholeAppDataPath + folderPath;
            
            if (!System.IO.Directory.Exists(templatePath))
            {
                System.IO.Directory.CreateDirectory(templatePath);
            }

            //Get a handle to the template Path
            TemplateDataServices.Path = templatePath;

            // Path must be set before copying, or the files go to the current directory.
            TemplateDataServices.CopyRequiredFiles();

            TemplateDataChanged.getInstance().UpdateTemplateLocation(templatePath);
        }

        /// <summary>
        /// GenerateFilesForUpload
        /// </summary>
        /// <param name="generateWebsiteForUploadProgressCallBack"></param>
        /// <returns></returns>
        public List<UploadFileInfo> GenerateFilesForUpload(GenerateWebsiteForUploadProgressCallBack generateWebsiteForUploadProgressCallBack)
        {
            return null;
        }
        #endregion //End of IHandlers Members

        #region Public NotifyAppExit Method
        /// <summary>
        /// NotifyAppExit
        /// </summary>
        public void NotifyAppExit()
        {
            try
            {
                // Matches guid-named jpg files such as those written by the news page preview;
                // other jpgs in the temp folder are left alone.
                Regex regex = new Regex(@"\b[A-F0-9]{8}(?:-[A-F0-9]{4}){3}-[A-Z0-9]{12}\b.jpg",
                RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
                String[] fileList = 
                Directory.GetFiles(Path.GetTempPath(), "*.jpg");
                foreach(String str in fileList)
                {
                    if (regex.IsMatch(str))
                    {
                        // A file still locked is skipped so the rest can still be deleted.
                        try
                        {
                            //Delete All Guided JPeg Files.
                            File.Delete(str);
                        }
                        catch (Exception)
                        {
                            //Do Not Do Anything
                            //With Error.
                        }
                    }
                }
            }
            catch
            {
                //Nothing Here...
                return;
            }

        }
        #endregion
    }
}
