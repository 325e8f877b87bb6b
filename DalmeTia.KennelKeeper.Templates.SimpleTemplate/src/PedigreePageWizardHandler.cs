/*
 * Builds the pedigree web page for one dog. SetEntity stores the dog, and Update copies up to five
 * generations of its ancestry into a PedigreeStruct tree. Update then walks that tree and binds
 * each dog's name as a link to an HTML element whose tag spells its path, such as
 * "currentDamSire". DisplayWebPage goes to pedigree.html before calling Update, and
 * UnRegisterEvents disposes the bindings that Update collected in the shared list.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.DataModel;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class PedigreePageWizardHandler:DefaultPageHandler, IPageHandler
    {
        /// <summary>
        /// Null until SetEntity is given a Dog. Any other entity also leaves it null, which makes
        /// DisplayWebPage return FAILED.
        /// </summary>
        private Dog _dog;

        /// <summary>
        /// Each binding made by UpdatePedigreePage is appended here so UnRegisterEvents can dispose
        /// it. Nothing removes entries, so every Update call adds more.
        /// </summary>
        private List<BindableElementTypeLinkInPara<String>> _bindableElementList;
        /// <summary>
        /// Depth limit for PopulatePedigree: the dog plus four ancestor generations, at most
        /// 1+2+4+8+16 = 31 nodes.
        /// </summary>
        private const int NUM_GENERATION = 5;


        public PedigreePageWizardHandler(DalmeTia.KennelKeeper.BusinessLogic.IWizard wiz)
        {
            _bindableElementList = new List<BindableElementTypeLinkInPara<String>>();
             _dog = null;
        }

        #region Interface Implementation

        /// <summary>
        /// With a dog hidden from the website, the method stops before navigating or binding and
        /// returns ONLY_CREATE_WEBPAGE.
        /// </summary>
        public override DisplayWebPageResult DisplayWebPage()
        {
            if(_dog == null)
            {
                return DisplayWebPageResult.FAILED;
            }
            else if (!this._dog.ShowOnWebsite.Value)
            {
                return DisplayWebPageResult.ONLY_CREATE_WEBPAGE;
            }
            
            updateWeb.GoToUrl("pedigree.html");
            SimpleTemplateUserSpecificWebSiteSettings.Update();
            Update();

            return DisplayWebPageResult.SUCCESS;
        }
        
        public override void UnRegisterEvents()
        {
            SimpleTemplateUserSpecificWebSiteSettings.Dispose();

            foreach (BindableElementTypeLinkInPara<String> element in _bindableElementList)
            {
                element.Dispose();
            }
        }

        /// <summary>
        /// Depth counts down from NUM_GENERATION, so a call with depth 1 gives a node whose Sire
        /// and Dam come back null. A missing parent also ends that branch early.
        /// </summary>
        private PedigreeStruct<Dog> PopulatePedigree(Dog current, int depth)
        {
            if (depth == 0 || current == null)
            {
                return null;
            }

            PedigreeStruct<Dog> node = new PedigreeStruct<Dog>(current);

            node.Sire = PopulatePedigree(current.Sire.Child, depth - 1);
            node.Dam = PopulatePedigree(current.Dam.Child, depth - 1);

            return node;
        }

        /// <summary>
        /// The tag grows by "Sire" or "Dam" at each step, so the root is "current" and its mother's
        /// father is "currentDamSire". Parents are bound before their child.
        /// </summary>
        private void UpdatePedigree(PedigreeStruct<Dog> Node, string htmlTag)
        {
            if (Node == null)
            {
                return;
            }

            UpdatePedigree(Node.Sire, htmlTag + "Sire");
            UpdatePedigree(Node.Dam, htmlTag + "Dam");

            UpdatePedigreePage(Node, htmlTag);
        }

        private void UpdatePedigreePage(PedigreeStruct<Dog> Node, string htmlTag)
        {
            // The delegate ignores its value argument and formats the captured node's display name
            // as "name:guid". It appends "^DONOTDISPLAYLINK" when that ancestor's ShowOnWebsite is
            // false.
            _bindableElementList.Add(
                        new BindableElementTypeLinkInPara<string>(htmlTag, Node.Current.RegisteredName,
                              Node.Current.Id, 
                              delegate(string value, Guid guid)
                              {
                                  if(!Node.Current.ShowOnWebsite.Value)
                                    return String.Format("{0}:{1}^{2}", Node.Current.GetDisplayName(), guid, "DONOTDISPLAYLINK");

                                  return String.Format("{0}:{1}", Node.Current.GetDisplayName(), guid);
                              },
                               LinkType.DOG_LINK, LinkStyle.HYPERLINK));

        }

        /// <summary>
        /// Rebuilds the tree from _dog on each call. With no dog the root is null and nothing is
        /// bound.
        /// </summary>
        public override void Update()
        {
            PedigreeStruct<Dog> root = PopulatePedigree(_dog, NUM_GENERATION);
            
            UpdatePedigree(root,"current");
        }

        public override void SetEntity(IEntity e)
        {
            _dog = e as Dog;
        }

        /// <summary>
        /// Requires a dog from SetEntity, since the name embeds its Id as "PEDIG.&lt;Id&gt;.html".
        /// </summary>
        public override string UploadFileName
        {
            get
            {
                return "PEDIG." + _dog.Id.ToString() + ".html";
            }
        }

        #endregion

        #region IPageHandler Members

        /// <summary>
        /// Returns null, not the dog stored by SetEntity.
        /// </summary>
        public override IEntity GetEntity()
        {
            return null;
        }

        #endregion

        #region IPageHandler Members


        /// <summary>
        /// Any two pedigree handlers count as equal, whichever dog they hold.
        /// </summary>
        public override bool Equals(IPageHandler iPageHandler)
        {
            if (iPageHandler != null  && iPageHandler is PedigreePageWizardHandler)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region IPageHandler Members


        public override bool ForceUpdate()
        {
            return false;
        }

        #endregion
    }
}
