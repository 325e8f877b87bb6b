/*
 * Replaces the add-dog wizard handler's category list with a bindable template list built from
 * five delegates. The delegates decide which dogs a category contains, whether a dog change needs
 * a rebuild, how each dog is shown, how change events are attached, and what the leading entry is.
 * The list is keyed by the handler's dog's category and uses the DOGLIST element type with website
 * info for the portfolioNav element.
 */
using System;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class DogNameAndGenderHandler : AddDogWizardHandler
    {
        public DogNameAndGenderHandler(IWizard wiz) : base(wiz)
        {
        }

        /// <summary>
        /// Assigns _updateDogCategoryList, replacing any earlier list; several delegates read the
        /// inherited dog field, so it must be set before they run.
        /// </summary>
        protected override void UpdateCategoryList()
        {
            _updateDogCategoryList = new BindableTemplateList<Dog, DogCategory>(dog.Category,
                                                    new RetrieveMembersOfTemplate<DogCategory, Dog>(
                                                        delegate(DogCategory currentSelectionInTemplate)
                                                        {
                                                            // A selected category supplies its own Members. With
                                                            // no selection, the loop collects visible dogs whose
                                                            // category is also null, that is dogs without a
                                                            // category, into a new dictionary keyed by Id.
                                                            if(null != currentSelectionInTemplate) return currentSelectionInTemplate.Members;

                                                            BindableDictionary<Guid, Dog> specificChildren = new BindableDictionary<Guid, Dog>();
                                                            foreach(Dog candidate in DataStore.Dogs.Entities.Values)
                                                            {
                                                                if(candidate.ShowOnWebsite.Value &&  candidate.Category.Child == currentSelectionInTemplate)
                                                                    specificChildren.Add(candidate.Id, candidate);
                                                            }
                                                            return specificChildren;
                                                        }),
                                                       new UpdateBindableListRequired<DogCategory>(
                                                           delegate(DogCategory activeDogCategoryTemplateInfo, Dog dogModified)
                                                           {
                                                               // No dog change ever asks for the list to be
                                                               // rebuilt, whatever category is active.
                                                               return false;
                                                           }),
                                                       new FormatPreviewInfo<Dog>(delegate(Dog value, Guid guid)
                                                       {
                                                           // The handler's own dog and dogs hidden from the
                                                           // website give null instead of an entry. Any other
                                                           // dog gets an entry keyed by its Id text, named from
                                                           // its prefix, name and suffix, e.g. "Ch", "Rex", "of
                                                           // Home" gives "Ch Rex of Home"; an empty part leaves
                                                           // an extra space.
                                                           if(dog.Equals(value) || !value.ShowOnWebsite.Value)
                                                               return null;
                                                           else
                                                           {
                                                               string dogname = string.Format("{0} {1} {2}", value.Prefix.Value, value.RegisteredName.Value,value.Suffix.Value); ;
                                                               return new BasicDogInfoContainer(value.Id.ToString(),dogname,value.ShowOnWebsite.Value);
                                                           }
                                                       }),
                                                       new RegisterDog<Dog>(
                                                           delegate(Dog value, EventHandler<EntityEventArgs<Dog>> subscribedDogChange, RegistrationType rtype)
                                                               {
                                                                   try
                                                                   {
                                                                       // ADD subscribes and REMOVE unsubscribes the given
                                                                       // handler on the dog's Changed event; any other
                                                                       // registration type does nothing, and exceptions
                                                                       // from either are caught and ignored.
                                                                       if (RegistrationType.ADD == rtype)
                                                                           value.Changed += subscribedDogChange;
                                                                       else if (RegistrationType.REMOVE == rtype)
                                                                           value.Changed -= subscribedDogChange;
                                                                   }
                                                                   catch { }
                                                               }),
                                                       new AddFirstDogInCategory(
                                                            delegate
                                                            {
                                                                // The leading entry describes the handler's own dog
                                                                // under the fixed id "select" instead of a GUID, so
                                                                // it never equals the Id text of the entries built
                                                                // above.
                                                                string dogname = string.Format("{0} {1} {2}", dog.Prefix.Value, dog.RegisteredName.Value, dog.Suffix.Value);
                                                                return new BasicDogInfoContainer("select", dogname, dog.ShowOnWebsite.Value);
                                                            }
                                                            ), ElementType.DOGLIST,
                                                        new DogListWebsiteInfo(string.Empty, "portfolioNav",0, HTMLFormatType.BORDER));
        }
    }
}
