/*
 * Builds the pedigree web page for one dog. SetEntity stores the dog; DisplayWebPage checks it,
 * navigates to pedigree.html and calls Update, which builds an ancestor tree and binds each
 * ancestor's registered name to a tagged link element. The bindings and the user site settings are
 * held until UnRegisterEvents disposes them. SetEntity must come before DisplayWebPage and
 * UploadFileName, since both read the dog.
 */
using System;
using System.Collections.Generic;
using DalmeTia.KennelKeeper.BusinessLogic;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    public class PedigreePageWizardHandler : DefaultPageHandler, IPageHandler
    {
        private const int NUM_GENERATION = 5;
        private Dog _dog;
        private List<BindableElementTypeLinkInPara<string>> _bindableElementList;

        public PedigreePageWizardHandler(IWizard wiz)
        {
            _bindableElementList = new List<BindableElementTypeLinkInPara<string>>();
            _dog = null;
        }

        public override DisplayWebPageResult DisplayWebPage()
        {
            // A null dog and a dog hidden from the website give different non-OK results, and in
            // neither case is any page navigated or bound.
            if (null == _dog)
            {
                return DisplayWebPageResult.NoDogSet;
            }

            if(!_dog.ShowOnWebsite.Value)
            {
                return DisplayWebPageResult.DogNotSet;
            }

            updateWeb.GoToUrl("pedigree.html");
            CatTemplateUserSpecificWebSiteSettings.Update();

            Update();

            return DisplayWebPageResult.OK;
        }

        public override void UnRegisterEvents()
        {
            CatTemplateUserSpecificWebSiteSettings.Dispose();

            foreach (BindableElementTypeLinkInPara<string> para in _bindableElementList)
            {
                para.Dispose();
            }
        }

        private PedigreeStruct<Dog> PopulatePedigree(Dog current, int depth)
        {
            // Depth counts the levels still allowed. Starting at 5 yields the dog plus four
            // ancestor generations, at most 1+2+4+8+16 = 31 nodes, and a missing parent ends that
            // branch early.
            if (depth == 0 || null == current)
                return null;
            else
            {

                PedigreeStruct<Dog> parentStruct = new PedigreeStruct<Dog>(current);
                parentStruct.Sire = PopulatePedigree(current.Sire.Child, depth - 1);
                parentStruct.Dam = PopulatePedigree(current.Dam.Child, depth - 1);
                return parentStruct;
            }
        }

        private void UpdatePedigree(PedigreeStruct<Dog> Node, string htmlTag)
        {
            // Tags grow by appending Sire or Dam, so "current" becomes "currentSire" and then
            // "currentSireDam" for the sire's dam; ancestors are bound before the dog itself.
            if (null == Node) return;

            UpdatePedigree(Node.Sire, htmlTag + "Sire");
            UpdatePedigree(Node.Dam, htmlTag + "Dam");
            UpdatePedigreePage(Node,htmlTag);
        }

        private void UpdatePedigreePage(PedigreeStruct<Dog> Node, string htmlTag)
        {
            _bindableElementList.Add(new BindableElementTypeLinkInPara<string>(htmlTag, Node.Current.RegisteredName,Node.Current.Id,
                        delegate(string value, Guid guid)
                    {
                        // The link text is the display name and the GUID joined by a colon; dogs
                        // hidden from the website get "^DONOTDISPLAYLINK" appended.
                        if (Node.Current.ShowOnWebsite.Value)
                            return string.Format("{0}:{1}", Node.Current.GetDisplayName(), guid.ToString());
                        return string.Format("{0}:{1}^{2}", Node.Current.GetDisplayName(), guid.ToString(), "DONOTDISPLAYLINK");
                    }
                , LinkType.PEDIGREE, LinkStyle.NORMAL));

        }

        public override void Update()
        {
            PedigreeStruct<Dog> pedigree = PopulatePedigree(_dog, NUM_GENERATION);
            UpdatePedigree(pedigree, "current");
        }

        public override void SetEntity(IEntity e)
        {
            _dog = e as Dog;
        }

        public override void QueryInfo(QueryInfoData qInfo)
        {
            // Pedigree pages take no query, so this always throws.
            throw new NotSupportedException();
        }

        public override string UploadFileName
        {
            get
            {
                // Reads the stored dog, so SetEntity must have set one; the file name embeds the
                // dog's GUID between "PEDIG." and ".html".
                return "PEDIG." + _dog.Id.ToString() + ".html";
            }
        }

        public override IEntity GetEntity()
        {
            return null;
        }

        public override bool Equals(IPageHandler iPageHandler)
        {
            // Any two pedigree handlers count as equal, whichever dog each one shows.
            if (null == iPageHandler || !(iPageHandler is PedigreePageWizardHandler))
                return false;
            return true;
        }

        public override bool ForceUpdate()
        {
            return false;
        }
    }
}
