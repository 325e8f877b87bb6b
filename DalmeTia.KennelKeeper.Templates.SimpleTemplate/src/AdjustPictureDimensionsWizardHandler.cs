/*
 * Queues one dog picture's edited image for writing and upload while its dog is both shown on the
 * website and published, and removes it from the queue when the dog is hidden. The constructor
 * accepts the picture only from an AdjustPictureDimensionsWizard<DogPicture, Dog>. DisplayWebPage
 * subscribes once to the owning dog's IsPublished flag so later publish changes run it again, and
 * UnRegisterEvents removes that subscription.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using System.Collections.Generic;
using System.Drawing;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class AdjustPictureDimensionsWizardHandler : DefaultPageHandler, IPageHandler
    {
        #region Variables

        #region BaseClasses
        protected DogPicture _dogPicture;
        #endregion

        #region Local Event Handling
        private bool isSubscribedToIsPublished = false;         // Publishing - Causes the Plugin to publish or update its webpages
        #endregion

        #endregion
        /// <summary>
        /// Any other wizard type, or null, leaves _dogPicture null, so DisplayWebPage returns None.
        /// </summary>
        public AdjustPictureDimensionsWizardHandler(IWizard wizard)
        {
            if (wizard != null)
            {
                if (wizard.GetType() == typeof(AdjustPictureDimensionsWizard<DogPicture, Dog>))
                {
                    _dogPicture = ((AdjustPictureDimensionsWizard<DogPicture, Dog>)wizard).EntityPicture;
                }
            }
        }

        /// <summary>
        /// Checks run in order: no picture returns None, a hidden dog dequeues the picture, an
        /// unpublished dog returns None, and otherwise the image is queued.
        /// </summary>
        public override DisplayWebPageResult DisplayWebPage()
        {
            #region Domain Controller
            if (_dogPicture == null) return DisplayWebPageResult.None;
            #endregion

            #region Enable Local Event Handling
            if (!isSubscribedToIsPublished)
            {
                _dogPicture.Dog.Child.IsPublished.ValueChanged += new EventHandler<EventArgs>(Dog_IsPublished_ValueChanged);
                isSubscribedToIsPublished = true;
            }
            #endregion

            #region Exit if Dog isn't Set to Show on Website
            if (_dogPicture.Dog.Child.ShowOnWebsite.Value != true)
            {
                // Waits until the queue is no longer being written before removing this picture's
                // Id, then reports local copies as outdated.
                while (ImageWriteQueue.IsBeingWrittenTo == true) { }
                ImageWriteQueue.Remove(_dogPicture.Id);
                return DisplayWebPageResult.OutdatedLocalCopiesOnly;
            }
            #endregion

            #region Exit if Dog isn't published
            if (_dogPicture.Dog.Child.IsPublished.Value != true) return DisplayWebPageResult.None;
            #endregion

            #region Queue Image for Writing to Hard Drive
            // The queue item carries the picture Id, its edited bytes, the plugin credentials and
            // the configured kennel website address.
            byte[] imageValue = _dogPicture.EditedFileData.Value;
            ImageWriteQueueItem item = new ImageWriteQueueItem(
                _dogPicture.Id,
                imageValue,
                SimpleTemplatePlugin.Username,
                SimpleTemplatePlugin.Password,
                DataStore.Configuration.KennelWebSiteAddress.Value
                );
            ImageWriteQueue.Add(item);
            #endregion

            // Tells the user his pages are outdated, because we don't know when/if the process it going to update local files
            return DisplayWebPageResult.OutdatedLocalCopiesOnly;
        }

        /// <summary>
        /// Reruns the same checks whenever publishing changes.
        /// </summary>
        void Dog_IsPublished_ValueChanged(object sender, EventArgs e)
        {
            DisplayWebPage();
        }

        public override void UnRegisterEvents()
        {
            #region Disable Local Event Handling
            if (isSubscribedToIsPublished)
            {
                _dogPicture.Dog.Child.IsPublished.ValueChanged -= new EventHandler<EventArgs>(Dog_IsPublished_ValueChanged);
            }
            isSubscribedToIsPublished = false;
            #endregion
        }

        public override void SetEntity(IEntity e)
        {
            // Ignores anything that is not a DogPicture and keeps the current picture.
            DogPicture p = e as DogPicture;
            if (p != null)
            {
                _dogPicture = p;
            }
        }

        public override void QueryInfo(QueryInfoData qInfo)
        {
        }

        public override void Update()
        {
        }

        public override string UploadFileName
        {
            // Yields an empty name because this handler writes images through the queue rather
            // than uploading a page.
            get { return string.Empty; }
        }

        public override IEntity GetEntity()
        {
            return _dogPicture;
        }

        /// <summary>
        /// True only for another AdjustPictureDimensionsWizardHandler whose entity equals this
        /// picture.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)
        {
            if (_dogPicture == null
                || iPageHandler == null
                || iPageHandler is AdjustPictureDimensionsWizardHandler == false
                )
            {
                return false;
            }
            return _dogPicture.Equals(iPageHandler.GetEntity() as DogPicture);
        }

        public override bool ForceUpdate()
        {
            return false;
        }
    }
}
