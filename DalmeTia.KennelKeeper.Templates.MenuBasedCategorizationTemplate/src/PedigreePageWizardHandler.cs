/*
 * Builds the pedigree web page for one dog: a category menu plus linked names for the dog and up
 * to four generations of its ancestors. SetEntity stores the dog. DisplayWebPage checks it, loads
 * pedigree.html, refreshes the site settings, builds the menu and then calls Update. Update turns
 * the dog's Sire and Dam links into a tree and binds one link element per known ancestor, each
 * under a tag that spells its path from the dog. UnRegisterEvents disposes the settings, the menu
 * and every bound element.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding.Collections;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
    public class PedigreePageWizardHandler : DefaultPageHandler, DalmeTia.KennelKeeper.BusinessLogic.IPageHandler
    {
        /// <summary>
        /// This is the depth passed to PopulatePedigree. Five levels cover the dog, parents,
        /// grandparents, great-grandparents and great-great-grandparents, at most 1+2+4+8+16 = 31
        /// dogs.
        /// </summary>
        const int NUM_GENERATION = 5;
        Dog _dog;
        /// <summary>
        /// Every element made by UpdatePedigreePage is kept here so that UnRegisterEvents can
        /// dispose it. The list is not cleared between Update calls.
        /// </summary>
        List<BindableElementTypeLinkInPara<string>> _bindableElementList;
        BindableListWithElementTypeAndDogList<DogCategory> _categoryMenu;
        /// <summary>
        /// _dog starts null, so DisplayWebPage reports NoDataToDisplay until SetEntity supplies a
        /// Dog.
        /// </summary>
        public PedigreePageWizardHandler(IWizard wiz)
        {
            _bindableElementList = new List<BindableElementTypeLinkInPara<string>>();
            _dog = null;
        }
        public override DisplayWebPageResult DisplayWebPage()
        {
            if (_dog == null)
            {
                return DisplayWebPageResult.NoDataToDisplay;
            }

            // A dog not flagged ShowOnWebsite gets no pedigree page.
            if (!_dog.ShowOnWebsite.Value)
            {
                return DisplayWebPageResult.DontCreatePageOnWebsite;
            }

            // pedigree.html is loaded first. The settings, the menu and the pedigree bindings
            // follow in that order.
            updateWeb.GoToUrl("pedigree.html");
            CatTemplateUserSpecificWebSiteSettings.Update();
            _categoryMenu = CreateCategoryList("categoryMenu");
            Update();
            return DisplayWebPageResult.Success;
        }


        /// <summary>
        /// Builds the menu from every stored category. A category gets an entry only if at least
        /// one of its dogs is shown on the website. A dummy entry is added when some shown dog has
        /// no category.
        /// </summary>
        private static BindableListWithElementTypeAndDogList<DogCategory> CreateCategoryList(string htmlTag)
        {
            return new BindableListWithElementTypeAndDogList<DogCategory>(
                                                                DataStore.DogCategories.Entities, 
                                                                (DogCategory value, Guid guid) =>
                                                                {
                                                                    // The flag is reset to false after each non-matching
                                                                    // dog, but the break leaves the loop as soon as a
                                                                    // visible member is found. The final value is
                                                                    // therefore true exactly when such a dog exists.
                                                                    // With no dogs it stays false and null is returned.
                                                                    bool displayCategory = false;
                                                                    foreach (Dog od in DataStore.Dogs.Entities.Values)
                                                                    {
                                                                        if (value == od.Category.Child)
                                                                        {
                                                                            if (od.ShowOnWebsite.Value)
                                                                            {
                                                                                displayCategory = true;
                                                                                break;
                                                                            }
                                                                        }
                                                                        displayCategory = false;
                                                                    }

                                                                    if (displayCategory)
                                                                    {
                                                                        // The entry id is the category's Guid string and its
                                                                        // text is the category Name.
                                                                        return new BasicDogInfoContainer(value.Id.ToString(), value.Name.Value, true);
                                                                    }
                                                                    return null;
                                                                },
                                                                            null,
                                                                    () =>
                                                                        {
                                                                            // The dummy entry, with the dummy Guid as its id,
                                                                            // appears only if some shown dog has a null
                                                                            // Category.Child.
                                                                            bool displayCategory = false;
                                                                            foreach (Dog od in DataStore.Dogs.Entities.Values)
                                                                            {
                                                                                if ((od.Category.Child == null) && od.ShowOnWebsite.Value)
                                                                                {
                                                                                    displayCategory = true;
                                                                                    break;
                                                                                }
                                                                            }
                                                                            if (displayCategory)
                                                                            {
                                                                                return new BasicDogInfoContainer(DummyCategory.GetDummyGuid().ToString(), DummyCategory.GetDummyCategoryName(), true);
                                                                            }
                                                                            return null;
                                                                        }, 
                                                                ElementType.HtmlNormalText, 
                                                                new DogListWebsiteInfo("", htmlTag, 0, HTMLFormatType.ListFormat, false, LinkType.RatherSelectionTag));
        }

        /// <summary>
        /// Call this only after DisplayWebPage has succeeded, because _categoryMenu is assigned
        /// only there and is null until then.
        /// </summary>
        public override void UnRegisterEvents()
        {
            CatTemplateUserSpecificWebSiteSettings.Dispose();
            _categoryMenu.Dispose();
            foreach (BindableElementTypeLinkInPara<string> el in _bindableElementList)
            {
                el.Dispose();
            }
        }
        /// <summary>
        /// Recursively copies the ancestry into PedigreeStruct nodes, one level per step of depth.
        /// An unknown parent (a null Child) or depth 0 ends a branch with null. For example, depth
        /// 2 yields the dog with its sire and dam as leaves.
        /// </summary>
        PedigreeStruct<Dog> PopulatePedigree(Dog current, int depth)
        {
            if (depth == 0 || current == null)
            {
                return null;
            }

            return new PedigreeStruct<Dog>(current)
            {
                Sire = PopulatePedigree(current.Sire.Child, depth - 1),
                Dam = PopulatePedigree(current.Dam.Child, depth - 1)
            };
        }
        
        /// <summary>
        /// Walks the tree post-order: sire side, then dam side, then the node itself. Each step
        /// adds "Sire" or "Dam" to the tag, so the dam's sire is "currentDamSire" and the sire's
        /// sire's dam is "currentSireSireDam".
        /// </summary>
        void UpdatePedigree(PedigreeStruct<Dog> Node, string htmlTag)
        {
            if (Node == null)
            {
                return;
            }

            UpdatePedigree(Node.Sire, htmlTag + "Sire");
            UpdatePedigree(Node.Dam, htmlTag + "Dam");

            UpdatePedigreePage(Node, htmlTag);
        }

        void UpdatePedigreePage(PedigreeStruct<Dog> Node, string htmlTag)
        {
            
            // Binds the tag to the dog's RegisteredName and Id. The formatter yields the display
            // name, a colon and the Guid, and it appends "^DONOTDISPLAYLINK" when the dog is not
            // shown on the website.
            _bindableElementList.Add(new BindableElementTypeLinkInPara<string>(htmlTag, 
                                                                                Node.Current.RegisteredName, 
                                                                                Node.Current.Id,
                                                                         (string value, Guid guid) =>
                                                                             {
                                                                                 // ShowOnWebsite is read through the captured Node
                                                                                 // each time the formatter runs, not once at binding
                                                                                 // time.
                                                                                 if (!Node.Current.ShowOnWebsite.Value)
                                                                                 {
                                                                                     return String.Format("{0}:{1}^{2}", Node.Current.GetDisplayName(), guid, "DONOTDISPLAYLINK");
                                                                                 }
                                                                                 else
                                                                                 {
                                                                                     return String.Format("{0}:{1}", Node.Current.GetDisplayName(), guid);
                                                                                 }
                                                                             }, 
                                                                                 LinkType.HyperLink,
                                                                                 LinkStyle.Normal));
        }

        public override void Update()
        {
            // The tree is rebuilt from the current Sire and Dam links on every call.
            PedigreeStruct<Dog> pedigree = PopulatePedigree(_dog, NUM_GENERATION);
            UpdatePedigree(pedigree, "current");            
        }

        public override void SetEntity(IEntity e)
        {
            _dog = e as Dog;
        }

        /// <summary>
        /// Needs a dog to be set. The name is "PEDIG." followed by the dog's 36-character
        /// hyphenated Guid and then ".html".
        /// </summary>
        public override string UploadFileName
        {
            get
            {
                return "PEDIG." + _dog.Id.ToString() + ".html";
            }
        }


        /// <summary>
        /// Returns null even when a dog is set.
        /// </summary>
        public override IEntity GetEntity()
        {
            return null;
        }

        /// <summary>
        /// Any two pedigree handlers compare equal, whatever dog they hold. A null handler or a
        /// handler of another type does not.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null || !(iPageHandler is PedigreePageWizardHandler))
            {
                return false;
            }
            return true;//Only one pedigree page
        }


        public override bool ForceUpdate()
        {
            return false;
        }
    }
    public class CatTemplateClickOnPedigree : IClickHandler
    {
        IWizardFactory wizardFactory;

        public CatTemplateClickOnPedigree(IWizardFactory wizardFactory)
        {
            this.wizardFactory = wizardFactory;
        }
        public IPageHandler ProcessWebPage(PreviewEventArgs clickArgs)
        {
            IPageHandler handler = null;
            // Scans linearly for the dog whose Id equals the clicked GUID. The first match gets a
            // new pedigree handler, and null is returned when none matches.
            foreach (Dog dog in DataStore.Dogs.Entities.Values)
            {
                if (dog.Id.Equals(clickArgs.GUID))
                {
                    handler = wizardFactory.CreatePedigreePageWizardHandler();
                    handler.SetEntity(dog);
                    break;
                }
            }
            return handler;
        }
    }
}
