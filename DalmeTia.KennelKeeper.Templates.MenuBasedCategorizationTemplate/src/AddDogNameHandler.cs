/*
 * Turns wizard steps and preview clicks in the menu-based category template into page handlers,
 * and builds the dog list shown while a dog's name and gender are entered. DogNameAndGenderHandler
 * supplies the delegates that decide which dogs the list holds, how each dog is drawn and how its
 * Changed event is hooked. Each handler class keeps the IWizardFactory it is given and asks it for
 * a fresh handler on every call. The click handlers bind the clicked dog or category with
 * SetEntity before returning the handler. CatTemplateClickOnCategory returns null when the clicked
 * id matches no category.
 */
using System;
using System.ComponentModel;
using System.Web;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataModel;


namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class DogNameAndGenderHandler : AddDogWizardHandler
    {
        public DogNameAndGenderHandler(IWizard wiz) : base(wiz)
        {
        }

        /// <summary>
        /// Replaces _updateDogCategoryList with a list bound to the edited dog's Category. The
        /// delegates below give, in order: the dogs a category holds, a predicate that always
        /// answers false, how one dog is drawn, how its Changed event is hooked, and the element
        /// for the edited dog itself.
        /// </summary>
        protected override void UpdateCategoryList()
        {

            _updateDogCategoryList = new  BindableTemplateList<Dog, DogCategory>(
                                                    dog.Category,
                                                    (DogCategory currentSelectionInTemplate) =>
                                                    {
                                                        // A selected category supplies its own Members
                                                        // dictionary.
                                                        if (currentSelectionInTemplate != null)
                                                        {
                                                            return currentSelectionInTemplate.Members;
                                                        }

                                                        // With no category selected, a new dictionary is
                                                        // built. It holds every dog flagged ShowOnWebsite
                                                        // whose Category.Child is null, because
                                                        // currentSelectionInTemplate is null on this path.
                                                        // Hidden dogs and dogs in any category are left out.
                                                        BindableDictionary<Guid, Dog> uncategorizedDogs = new BindableDictionary<Guid, Dog>();
                                                        foreach (Dog oneDog in DataStore.Dogs.Entities.Values)
                                                        {
                                                            if (oneDog.ShowOnWebsite.Value && oneDog.Category.Child == currentSelectionInTemplate)
                                                            {
                                                                uncategorizedDogs.Add(oneDog.Id, oneDog);
                                                            }
                                                        }
                                                        return uncategorizedDogs;

                                                    },
                                                  
                                            (DogCategory activeDogCategoryTemplateInfo, Dog dogModified) =>
                                                {
                                                    // Always false, whatever category and modified dog
                                                    // are passed.
                                                    return false;
                                                },
                                             (Dog value, Guid guid) =>
                                                 {
                                                     // The dog being edited yields null instead of an
                                                     // entry. Its element comes from the last delegate,
                                                     // which uses the id "select".
                                                     if (dog.Equals(value))
                                                     {
                                                         return null;
                                                     }
                                                     // The fields are joined with single spaces. For
                                                     // example, Prefix "Ch.", RegisteredName "Rex" and
                                                     // Suffix "CD" give "Ch. Rex CD". An empty Prefix
                                                     // leaves a leading space, giving " Rex CD".
                                                     string drawElementText = string.Format("{0} {1} {2}", value.Prefix.Value, value.RegisteredName.Value, value.Suffix.Value);
                                                     return new BasicDogInfoContainer(value.Id.ToString(), drawElementText, value.ShowOnWebsite.Value);
                                                 },
                                             (Dog value, EventHandler<EntityEventArgs<Dog>> subscribedDogChange, RegistrationType rtype) =>
                                                 {
                                                     try
                                                     {
                                                         // Register adds the handler and Unregister removes
                                                         // it. Any other RegistrationType does nothing. An
                                                         // exception from either event accessor is dropped by
                                                         // the empty catch.
                                                         if (rtype == RegistrationType.Register)
                                                         {
                                                             value.Changed += subscribedDogChange;
                                                         }
                                                         else if(rtype == RegistrationType.Unregister)
                                                         {
                                                             value.Changed -= subscribedDogChange;
                                                         }
                                                     }
                                                     catch { }
                                                     return;
                                                 },
                                            () =>
                                            {
                                                // Uses the same text format as the other entries,
                                                // but the id is the literal "select" rather than a
                                                // Guid string.
                                                string drawElementText = string.Format("{0} {1} {2}", dog.Prefix.Value, dog.RegisteredName.Value, dog.Suffix.Value);
                                                return new BasicDogInfoContainer("select", drawElementText, dog.ShowOnWebsite.Value); 
                                            }, 
                                            ElementType.HtmlNormalText,
                                            new DogListWebsiteInfo("", "portfolioNav", 0, HTMLFormatType.ListFormat));
        }
    }


    /// <summary>
    /// Picks the next page handler after a leaf wizard finishes, based on the leaf's exact runtime
    /// type.
    /// </summary>
    public class CatTemplateDogWizard : IWizardHandler
    {
        IWizardFactory wizardFactory;

        public CatTemplateDogWizard(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }

        public IPageHandler ProcessLeafWizard(ILeafWizard CurrentActiveLeafWizard)
        {
            // GetType() == typeof matches the exact type only, so a subclass of any wizard checked
            // here falls through to the final else. A null leaf throws NullReferenceException at
            // this line.
            if (CurrentActiveLeafWizard.GetType() == typeof(DalmeTia.KennelKeeper.BusinessLogic.DogDogCategoryWizard))
            {
                return wizardFactory.CreateCategoryListWizardHandler();// Refresh category list, item might be added, removed or changed
            }

            if (CurrentActiveLeafWizard.GetType() == typeof(DalmeTia.KennelKeeper.BusinessLogic.SelectOwnerWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DalmeTia.KennelKeeper.BusinessLogic.SelectBreederWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DalmeTia.KennelKeeper.BusinessLogic.SelectSireWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DalmeTia.KennelKeeper.BusinessLogic.RelatedDogNameAndGenderWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DalmeTia.KennelKeeper.BusinessLogic.SelectDamWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DalmeTia.KennelKeeper.BusinessLogic.SelectOffspringWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DalmeTia.KennelKeeper.BusinessLogic.ChoosePictureFileWizard)
                || CurrentActiveLeafWizard.GetType() == typeof(DalmeTia.KennelKeeper.BusinessLogic.SelectDogPictureWizard))
            {// All the related dogs has been fetched
                // These eight selection, picture and related-dog wizard types produce no handler.
                return null;
            }
            else
            {
                // Every other leaf type gets a new dog wizard handler.
                return wizardFactory.CreateDogWizardHandler();
            }
        }
    }
    public class CatTemplateClickDog : IClickHandler
    {
        IWizardFactory wizardFactory;
        public CatTemplateClickDog(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {// Page is dynamic page (created using dog properties). We need to create corresponding page handler
            // A new dog handler is created for each click and bound to the entry in
            // DataStore.Dogs.Entities keyed by clickArgs.GUID.
            IPageHandler wiz = wizardFactory.CreateDogWizardHandler();
            wiz.SetEntity(DataStore.Dogs.Entities[clickArgs.GUID]);
            return wiz;
        }
    }
    public class CatTemplateClickOnCategory : IClickHandler
    {
        IWizardFactory wizardFactory;
        public CatTemplateClickOnCategory(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            IPageHandler handler = null;
            // The dummy Guid gets a category list handler with no entity set.
            bool isDummyClicked = clickArgs.GUID.Equals(DummyCategory.GetDummyGuid());
            if (isDummyClicked)
            {
                handler = wizardFactory.CreateCategoryListWizardHandler();
            }
            else
            {
                // Otherwise the categories are scanned for an Id equal to the clicked GUID, and
                // the first match is bound. When nothing matches, handler stays null and null is
                // returned.
                foreach (DogCategory cat in DataStore.DogCategories.Entities.Values)
                {
                    if (cat.Id == clickArgs.GUID)
                    {//For each category create a new handler. Do not reuse existing handler since its data might have been corrupted
                        handler = wizardFactory.CreateCategoryListWizardHandler();
                        handler.SetEntity(cat);
                        break;
                    }
                }
            }
            return handler;
        }
    }
}
