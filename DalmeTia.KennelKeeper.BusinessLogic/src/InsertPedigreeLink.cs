/*
 * Writes a pedigree link into a page element once, at construction, through the shared
 * TemplateDataChanged instance; it tracks no later changes.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class InsertPedigreeLink
    {
        TemplateDataChanged _updateWeb;
        string _htmlData;
        ElementType _etype;
        string _tag;

        public InsertPedigreeLink(ElementType etype, string tag, string htmlData)
        {
            _htmlData = htmlData;
            _etype = etype;
            _tag = tag;

            _updateWeb = TemplateDataChanged.getInstance();

            Update();
        }

        void Update()
        {
            // A null data value keeps the placeholder target "#"; otherwise data "abc" gives
            // "Pedigree:abc".
            string linkToTarget = "#";
            if (_htmlData !=null)
            {
                linkToTarget = "Pedigree:" + _htmlData;
            }
            _updateWeb.UpdateWebSite(_etype,_tag,linkToTarget,LinkType.Pedigree,LinkStyle.None);
        }
    }
}
