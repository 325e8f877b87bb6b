/*
 * Builds the pedigree page for one dog. SetEntity stores the dog, and DisplayWebPage checks that
 * the dog exists and is shown on the website, then goes to pedigree.htm, refreshes the
 * user-specific site settings and calls Update. Update builds a tree of up to five generations
 * from the dog's sire and dam links. It then walks that tree, binding each ancestor's name to an
 * HTML element whose id is "current" followed by its Sire/Dam path. Each binding is kept in a list
 * so UnRegisterEvents can dispose of it.
 */
using System;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.BusinessLogic.Properties;
using System.Collections.Generic;
using System.Web;
using DalmeTia.KennelKeeper.Binding;
using System.Globalization;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorization
{
    public class PedigreePageWizardHandler : DefaultPageHandler, IPageHandler
    {
        private const int NUM_GENERATION = 5; // number of generation to diplay in the pedigree page.                
        private Dog _dog;
        /// <summary>
        /// Every binding made by UpdatePedigreePage is added here so UnRegisterEvents can dispose
        /// of it.
        /// </summary>
        private List<BindableElementTypeLinkInPara<string>> _bindableElementList;
               
        /// <summary>
        /// The wizard argument is not used; the dog arrives later through SetEntity.
        /// </summary>
        public PedigreePageWizardHandler(IWizard wiz)
        {
            _bindableElementList = new List<BindableElementTypeLinkInPara<string>>();
            _dog = null;
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            if (_dog == null)
                return DisplayWebPageResult.HiddenByUnlistedParent;

            if (_dog.ShowOnWebsite.Value == false)
                return DisplayWebPageResult.DoNotShowOnWesbite;

            updateWeb.GoToUrl(@"pedigree.htm");
            CatTemplateUserSpecificWebSiteSettings.Update();
            Update();
            return DisplayWebPageResult.Successful;
        }

        public override void UnRegisterEvents()
        {
            CatTemplateUserSpecificWebSiteSettings.Dispose();
            foreach (BindableElementTypeLinkInPara<string> be in _bindableElementList)
            {
                be.Dispose();
            }
        }

        /// <summary>
        /// Depth counts generations including the current dog. With 5, the dog is at depth 5 and
        /// its parents at 4, and below depth 1 the calls return null. That gives at most 1+2+4+8+16
        /// = 31 nodes. A null dog also ends its branch. Sire and Dam are dereferenced, so each dog
        /// reached must have both links.
        /// </summary>
        private PedigreeStruct<Dog> PopulatePedigree(Dog current, int depth)
        {
            if (depth == 0 || current == null)
                return null;

           PedigreeStruct<Dog> node = 
               new PedigreeStruct<Dog>(current)
               {
                   Sire = PopulatePedigree(current.Sire.Child,depth - 1),
                   Dam = PopulatePedigree(current.Dam.Child, depth - 1)
               };

            return node;
        }

        /// <summary>
        /// Tags grow along the path, so the dog's sire's dam is bound to "currentSireDam". Both
        /// parents are bound before the node itself.
        /// </summary>
        private void UpdatePedigree(PedigreeStruct<Dog> Node, String htmlTag )
        {
            if (Node == null)
                return;

            UpdatePedigree(Node.Sire, htmlTag + @"Sire");
            UpdatePedigree(Node.Dam, htmlTag + @"Dam");
            UpdatePedigreePage(Node, htmlTag);
        }

        /// <summary>
        /// The delegate builds the link text as "name:target". For an ancestor shown on the site,
        /// the target is the id of the first shown dog in the same category plus "#", followed by
        /// the guid. Otherwise the guid is followed by "^DONOTDISPLAYLINK".
        /// </summary>
        private void UpdatePedigreePage(PedigreeStruct<Dog> Node, String htmlTag)
        {
            // SET Name
            _bindableElementList.Add(new BindableElementTypeLinkInPara<string>(htmlTag, Node.Current.RegisteredName, Node.Current.Id, delegate(string value, Guid guid)
            {
                if (Node.Current.ShowOnWebsite.Value)
                {
                    Dog d = DataStore.Dogs.Entities[guid];
                    string anchorValue = String.Empty;
                    foreach (Dog dog in DataStore.Dogs.Entities.Values)
                    {
                        // If no shown dog shares the category, anchorValue stays empty and the
                        // target is the bare guid.
                        if (d.Category.Child == dog.Category.Child && dog.ShowOnWebsite.Value)
                        {
                            anchorValue = string.Format(CultureInfo.CurrentCulture, @"{0}#", dog.Id.ToString());
                            break;
                        }
                    }
                    return string.Format(CultureInfo.CurrentCulture, @"{0}:{1}", Node.Current.GetDisplayName(), anchorValue + guid.ToString());
                }
                else
                    return string.Format(CultureInfo.CurrentCulture, @"{0}:{1}^{2}", Node.Current.GetDisplayName(), guid, @"DONOTDISPLAYLINK");
            },
                LinkType.HTMLUrl, LinkStyle.Normal));
        }

        public override void Update()
        {
            // The tree is rebuilt from the store on every Update, so it reflects current sire and
            // dam links.
            PedigreeStruct<Dog> node = PopulatePedigree(_dog, NUM_GENERATION);
            UpdatePedigree(node, @"current");
        }

        public override void SetEntity(IEntity e)
        {
            // "as" yields null for an entity that is not a Dog, which DisplayWebPage then reports
            // as hidden.
            _dog = e as Dog;
        }
        
        public override string UploadFileName
        {
            get 
            {
                // The name is "PEDIG." plus the dog's id plus ".html". A Dog must have been set
                // first, or _dog.Id throws.
                return @"PEDIG." + _dog.Id.ToString() + @".html";
            }
        }

        public override IEntity GetEntity()
        {
            return null;
        }

        /// <summary>
        /// Any two pedigree handlers count as equal, whatever dog each holds.
        /// </summary>
        public override Boolean Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler == null)
                return false;

            if (!(iPageHandler is PedigreePageWizardHandler))
                return false;
            return true;
        }
        public override bool ForceUpdate()
        {
            return false;
        }
    }
}
