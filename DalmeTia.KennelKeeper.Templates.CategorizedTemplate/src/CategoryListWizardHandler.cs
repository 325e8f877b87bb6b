/*
 * Builds the dog category list page. The constructor captures the dog or category from the wizard
 * that opened it. DisplayWebPage goes to dogs.html and creates numbered CatName/CatDesc elements
 * for each category that has a visible dog, then a trailing placeholder entry when visible dogs
 * have no child category. UnRegisterEvents disposes the created elements and the template
 * settings. Equals compares handlers by the held category, which SetEntity replaces and GetEntity
 * returns.
 */
using System;
using System.Collections;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class CategoryListWizardHandler : DefaultPageHandler, IPageHandler
    {
        private DogCategory category;
        private Dog _d;

        private ArrayList _catNameList;
        private ArrayList _catDescList;
        private ArrayList _catLinkList;
        private ArrayList _dummyList;


        /// <summary>
        /// Only exact types match, so subclasses of these wizards, other wizards and null leave
        /// both _d and category null; AddDogCategoryWizard fills category and the two dog wizards
        /// fill _d.
        /// </summary>
        public CategoryListWizardHandler(IWizard wiz)
        {
            if (wiz != null)
            {
                if (wiz.GetType() == typeof(AddDogWizard))
                {
                    _d = (wiz as AddDogWizard).Dog;
                }
                else if (wiz.GetType() == typeof(EditDogWizard))
                {
                    _d = (wiz as EditDogWizard).Dog;
                }
                else if (wiz.GetType() == typeof(AddDogCategoryWizard))
                {
                    category = (wiz as AddDogCategoryWizard).DogCategory;
                }
            }

            _catNameList = new ArrayList();
            _catDescList = new ArrayList();
            _catLinkList = new ArrayList();
            _dummyList = new ArrayList();
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            DisplayWebPageResult retValue = DisplayWebPageResult.SiteUpdated;

            // When the handler was opened from a dog wizard and that dog is hidden from the
            // website, the list is not built and the default page result is returned instead.
            if (_d != null)
            {
                if (!_d.ShowOnWebsite.Value)
                    return DisplayWebPageResult.DefaultPageSelected;
            }

            updateWeb.GoToUrl("dogs.html");

            CatTemplateUserSpecificWebSiteSettings.Update();

            // i numbers the element names from 1 and grows only for listed categories, so the
            // names stay consecutive.
            int i = 1;
            bool dummyCatAlreadyAdded = false;
            Dog dummyCatDogPtr = null;
            // Finds the first visible dog whose category has no child; if one exists, a
            // placeholder category entry linking to that dog is added after the real ones.
            foreach (Dog d in DataStore.Dogs.Entities.Values)
            {
                if (d.Category.Child == null)
                {
                    if (d.ShowOnWebsite.Value)
                    {
                        dummyCatAlreadyAdded = true;
                        dummyCatDogPtr = d;
                        break;
                    }
                }
            }

            foreach (DogCategory dCat in DataStore.DogCategories.Entities.Values)
            {
                bool dogFound = false;
                Dog d1 = null;
                // A category is listed when any of its dogs is visible; a hidden dog resets
                // dogFound but the scan goes on, and the first visible dog found becomes the link
                // target.
                foreach (Dog d in DataStore.Dogs.Entities.Values)
                {
                    if (dCat == d.Category.Child)
                    {
                        if (d.ShowOnWebsite.Value)
                        {
                            dogFound = true;
                            d1 = d;
                            break;
                        }
                        else
                        {
                            dogFound = false;
                            continue;
                        }
                    }
                }

                if (dogFound == true)
                {
                    _catLinkList.Add(
                        new BindableElementTypeLinkInPara<string>(
                                            string.Format("CatName{0}", i),
                                            dCat.Name,
                                            d1.Id,
                                            LinkType.Dog,
                                            LinkStyle.SingleBars));


                    _catDescList.Add(
                        new BindableElement<string>(
                                            ElementType.PlainText,
                                            string.Format("CatDesc{0}", i),
                                            dCat.Description));
                                        


                    // Example: categories A (visible dog), B (only hidden dogs) and C (visible
                    // dog) give CatName1/CatDesc1 for A and CatName2/CatDesc2 for C; i ends at 3,
                    // which the placeholder then uses.
                    i++;
                }
            }

            if (dummyCatAlreadyAdded == true)
            {
                // The placeholder link text is the dummy category name and the dog id joined by a
                // colon.
                _dummyList.Add(new UpdateNonBindableElement(
                                    ElementType.PlainTextButLink,
                                    string.Format("CatName{0}", i),
                                    string.Format("{0}:{1}", DummyCategory.GetDummyCategoryName(), dummyCatDogPtr.Id),
                                    LinkType.Dog,
                                    LinkStyle.SingleBars));

                _dummyList.Add(new UpdateNonBindableElement(
                                    ElementType.PlainText,
                                    string.Format("CatDesc{0}", i),
                                    DummyCategory.GetDummyCategoryDescription()));
            }


            return retValue;


        }

        public override void UnRegisterEvents()
        {

            foreach (BindableElement<string> el in _catNameList)
            {
                el.Dispose();
            }
            foreach (BindableElementTypeLinkInPara<string> el in _catLinkList)
            {
                el.Dispose();
            }
            foreach (BindableElement<string> el in _catDescList)
            {
                el.Dispose();
            }
            // Placeholder elements are only removed from the list, while the bound elements above
            // are disposed.
            _dummyList.Clear();
            
            CatTemplateUserSpecificWebSiteSettings.Dispose();
        }

        public override void Update()
        {
            

        }

        public override void SetEntity(IEntity e)
        {
            category = e as DogCategory;
        }

        public override string UploadFileName
        {
            get
            {
                return "MENU.dogs.html";
            }
        }
    
        public override IEntity GetEntity()
        {
            return category;
        }

        /// <summary>
        /// Two handlers are equal only when the other is a category list handler and this one holds
        /// a category equal to the other's entity; a null category never matches.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)
        {
            
            if (category == null || iPageHandler == null)
                return false;

            if (!(iPageHandler is CategoryListWizardHandler))
                return false;

            return category.Equals(iPageHandler.GetEntity() as DogCategory);

        }

        public override bool ForceUpdate()
        {
            return false;
        }
    }
}
