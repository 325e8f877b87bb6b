/*
 * Defines a picture entity whose parent is a WebSiteSettings record, with nothing added beyond
 * EntityPicture.
 */
using DalmeTia.KennelKeeper.DataAccess;
using DalmeTia.KennelKeeper.ObjectVersioning;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class FrontPagePicture : EntityPicture<FrontPagePicture, WebSiteSettings>
    {
        public FrontPagePicture()
        {
        }
    }
}
