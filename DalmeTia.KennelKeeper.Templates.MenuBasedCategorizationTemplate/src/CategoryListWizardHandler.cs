/*
 * Renders the category page of the menu-based template and binds its lists and texts to the data
 * store. The constructor takes either a dog or a category from the wizard it is given.
 * DisplayWebPage then does one of two things: it hands a hidden dog to a null handler and stops,
 * or it opens category.html, refreshes the template settings and binds the categoryList and
 * categoryMenu lists. Through UpdateCategoryList it also binds the dogList and the catName and
 * catDesc texts. UnRegisterEvents releases what DisplayWebPage created. The category field alone
 * drives the upload file name, GetEntity and Equals.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class CategoryListWizardHandler : DefaultPageHandler, IPageHandler
    {
        /// <summary>
        /// Category the page is about. When it is null, UploadFileName uses the dummy category's
        /// guid, and Equals never matches.
        /// </summary>
        DogCategory category;
        /// <summary>
        /// Dog from an add or edit dog wizard. When it is set, its own category relationship is
        /// shown instead of one found through the category field.
        /// </summary>
        Dog _d;
        BindableListWithElementTypeAndDogList<DogCategory> _categoryList;
        BindableListWithElementTypeAndDogList<DogCategory> _categoryMenu;
        BindableTemplateList<Dog, DogCategory> _updateDogCategoryList = null;
        BindableElement<string> _catNameUpdate;
        BindableElement<string> _catDescUpdate;
        /// <summary>
        /// Null handler used in place of this page for a dog hidden from the website. It is kept so
        /// UnRegisterEvents can release it.
        /// </summary>
        IPageHandler _nullTemplateDogWizard;

        public CategoryListWizardHandler(IWizard wiz)
        {
            _d = null;
            this.category = null;
            if (wiz != null)
            {
                // The checks compare exact runtime types, so a subclass of these wizards, or any
                // other wizard, leaves both _d and category null.
                if (wiz.GetType() == typeof(AddDogWizard))
                {
                    _d = ((AddDogWizard)wiz).Dog;
                }
                else if (wiz.GetType() == typeof(EditDogWizard))
                {
                    _d = ((EditDogWizard)wiz).Dog;
                }
                else if (wiz.GetType() == typeof(AddDogCategoryWizard))
                {
                    this.category = ((AddDogCategoryWizard)wiz).DogCategory;
                }
                else if (wiz.GetType() == typeof(EditDogCategoryWizard))
                {
                    this.category = ((EditDogCategoryWizard)wiz).DogCategory;
                }
            }

            _catNameUpdate = _catDescUpdate = null;
            _updateDogCategoryList = null;
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            if (this._d != null)
            {
                // A dog that is not shown on the website gets the null handler's page instead.
                // Returning DoNotTraverseToChild skips child pages, and none of the bindings below
                // are created.
                if (this._d.ShowOnWebsite.Value == false)
                {
                    this._nullTemplateDogWizard = new AddDogWizardNullHandler(this._d);
                    this._nullTemplateDogWizard.DisplayWebPage();
                    return DisplayWebPageResult.DoNotTraverseToChild;
                }
            }

            // The page must be open before the bindings below are created, because they address
            // elements of category.html by tag.
            updateWeb.GoToUrl("category.html");
            CatTemplateUserSpecificWebSiteSettings.Update();
            _categoryList = CreateCategoryList("categoryList");
            _categoryMenu = CreateCategoryList("categoryMenu");
            UpdateCategoryList();
            return DisplayWebPageResult.TraverseToChildren;
        }

        /// <summary>
        /// Builds a category list bound to all categories in the store. The list targets the HTML
        /// element named by htmlTag and links each entry as a category.
        /// </summary>
        private static BindableListWithElementTypeAndDogList<DogCategory> CreateCategoryList(string htmlTag)
        {
            return new BindableListWithElementTypeAndDogList<DogCategory>
                (
                    DataStore.DogCategories.Entities,
                    delegate(DogCategory value, Guid dTag)
                    {
                        bool showCategoryOnWebsite = false;
                        foreach (Dog dvalue in DataStore.Dogs.Entities.Values)
                        {
                            // A category is listed only if at least one of its dogs is shown.
                            // Example: dogs A (hidden) and B (shown) in one category: A leaves the
                            // flag false, B sets it true and the loop stops, so a later hidden dog
                            // cannot reset it.
                            if (value.Equals(dvalue.Category.Child))
                            {
                                if (dvalue.ShowOnWebsite.Value)
                                {
                                    showCategoryOnWebsite = true;
                                    break;
                                }
                                else
                                {
                                    showCategoryOnWebsite = false;
                                }
                            }
                        }

                        if (showCategoryOnWebsite)
                        {
                            return new BasicDogInfoContainer(value.Id.ToString(), value.Name.Value, true);
                        }
                        return null;
                    },
                    null,
                    delegate()
                    {
                        // Adds one extra entry under the dummy guid and name for dogs with no
                        // category. It appears only when at least one such dog is shown on the
                        // website.
                        bool showCategoryOnWebsite = false;
                        foreach (Dog dvalue in DataStore.Dogs.Entities.Values)
                        {
                            if (dvalue.Category.Child == null)
                            {
                                if (dvalue.ShowOnWebsite.Value)
                                {
                                    showCategoryOnWebsite = true;
                                    break;
                                }
                            }
                        }
                        if (showCategoryOnWebsite)
                        {
                            return new BasicDogInfoContainer(DummyCategory.GetDummyGuid().ToString(),
                                                            DummyCategory.GetDummyCategoryName(),
                                                            true);
                        }
                        return null;
                    },
                    ElementType.List,
                    new DogListWebsiteInfo("", htmlTag, 0, HTMLFormatType.PlainText, false, LinkType.Category)
                 );
        }

        private void UpdateCategoryList()
        {
            // Without a dog, the relationship is borrowed from the first dog whose category equals
            // this.category. With a null category, this matches a dog that has no category.
            SingleRelationship<Dog, DogCategory> r = null;
            if (_d == null)
            {
                foreach (Dog dvalue in DataStore.Dogs.Entities.Values)
                {
                    if (this.category == dvalue.Category.Child)
                    {
                        r = dvalue.Category;
                        break;
                    }
                }
                // No dog belongs to the category, so nothing is bound: there is no dog list and no
                // catName or catDesc, and the related fields stay null.
                if (r == null)
                {
                    return;
                }
            }
            else
            {
                r = _d.Category;
            }

            _updateDogCategoryList =
                new BindableTemplateList<Dog, DogCategory>(
                        r,
                         delegate(DogCategory currentSelectionInTemplate)
                         {
                             // Supplies the dogs for the selected category. A real category
                             // returns its Members. Null means no category, so the dogs whose
                             // category is null are collected into a new dictionary keyed by dog
                             // id.
                             if (currentSelectionInTemplate != null)
                             {
                                 return currentSelectionInTemplate.Members;
                             }

                             BindableDictionary<Guid, Dog> categoryDogs = new BindableDictionary<Guid, Dog>();
                             foreach (Dog dvalue in DataStore.Dogs.Entities.Values)
                             {
                                 if (dvalue.Category.Child == currentSelectionInTemplate)
                                 {
                                     categoryDogs.Add(dvalue.Id, dvalue);
                                 }
                             }

                             return categoryDogs;
                         },
                        delegate(DogCategory activeDogCategoryTemplateInfo, Dog dogModified)
                        {
                            // Tells the list whether a changed dog belongs to the active category,
                            // comparing by reference.
                            if (dogModified.Category.Child == activeDogCategoryTemplateInfo)
                            {
                                return true;
                            }
                            return false;
                        },
                        delegate(Dog value, Guid dTag)
                        {
                            // Dogs hidden from the website yield no entry, so the visibility flag
                            // passed below is always true.
                            if (value.ShowOnWebsite.Value == false)
                            {
                                return null;
                            }

                            // The label joins prefix, registered name and suffix with single
                            // spaces. For example, "Ch", "Rex" and "CD" give "Ch Rex CD", and an
                            // empty prefix leaves a leading space.
                            string s = string.Format("{0} {1} {2}",
                                     value.Prefix.Value,
                                     value.RegisteredName.Value,
                                     value.Suffix.Value);

                            return new BasicDogInfoContainer(value.Id.ToString(), s, value.ShowOnWebsite.Value);
                        },
                        delegate(Dog value, EventHandler<EntityEventArgs<Dog>> subscribedDogChange,
                                 RegistrationType rtype)
                        {
                            // Adds or removes the list's handler on the dog's Changed event
                            // according to rtype. Any exception from this is caught and discarded.
                            try
                            {
                                if (rtype == RegistrationType.SubscribeToChange)
                                {
                                    value.Changed += subscribedDogChange;
                                }
                                else if (rtype == RegistrationType.UnSubscribeToChange)
                                {
                                    value.Changed -= subscribedDogChange;
                                }
                            }
                            catch
                            {
                            }

                            return;
                        },
                        null,
                        ElementType.IData,
                        new DogListWebsiteInfo("", "dogList", 0, HTMLFormatType.PlainText)
                    );

            // Uncategorized dogs get the dummy name and description as fixed text, so nothing is
            // kept for disposal. A real category binds its Name and Description, and those
            // bindings are stored so UnRegisterEvents can dispose them.
            if (r.Child == null)
            {
                new UpdateNonBindableElement(ElementType.Data, "catName", DummyCategory.GetDummyCategoryName());
                new UpdateNonBindableElement(ElementType.Data, "catDesc", DummyCategory.GetDummyCategoryDescription());
            }
            else
            {
                _catNameUpdate = new BindableElement<string>(ElementType.Data, "catName", r.Child.Name);
                _catDescUpdate = new BindableElement<string>(ElementType.Description, "catDesc", r.Child.Description);
            }
        }

        public override void UnRegisterEvents()
        {
            // Every binding is null-checked because DisplayWebPage may have returned early or
            // UpdateCategoryList may have bound nothing.
            if (this._nullTemplateDogWizard != null)
            {
                this._nullTemplateDogWizard.UnRegisterEvents();
                this._nullTemplateDogWizard = null;
            }

            if (_categoryList != null)
            {
                _categoryList.Dispose();
            }
            if (_categoryMenu != null)
            {
                _categoryMenu.Dispose();
            }
            if (_updateDogCategoryList != null)
            {
                _updateDogCategoryList.Dispose();
            }
            if (_catNameUpdate != null)
            {
                _catNameUpdate.Dispose();
            }
            if (_catDescUpdate != null)
            {
                _catDescUpdate.Dispose();
            }
            CatTemplateUserSpecificWebSiteSettings.Dispose();
        }

        public override void Update()
        {
        }

        public override void SetEntity(IEntity e)
        {
            // An entity that is not a DogCategory sets the category to null through the as cast.
            this.category = e as DogCategory;
        }

        public override string UploadFileName
        {
            get
            {
                // The name has the form "CATG.<guid>.html". It uses the category id, or the dummy
                // category's guid when category is null, so the uncategorized page gets a stable
                // name.
                string categoryId = string.Empty;
                if (this.category == null)
                {
                    categoryId = DummyCategory.GetDummyGuid().ToString();
                }
                else
                {
                    categoryId = this.category.Id.ToString();
                }
                return "CATG." + categoryId + ".html";
            }
        }

        public override IEntity GetEntity()
        {
            return this.category;
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            // A handler with no category never equals anything, including another handler for the
            // uncategorized dogs. Otherwise the category is compared with the other handler's
            // entity.
            if ((this.category == null) || (iPageHandler == null) || (iPageHandler is CategoryListWizardHandler == false))
            {
                return false;
            }
            return this.category.Equals(iPageHandler.GetEntity() as DogCategory);
        }

        public override bool ForceUpdate()
        {
            return false;
        }
    }
}
