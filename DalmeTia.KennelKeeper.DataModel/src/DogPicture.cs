/*
 * Defines a picture entity whose parent is a Dog, and exposes the inherited Parent relationship
 * under the name Dog.
 */
using DalmeTia.KennelKeeper.DataAccess;
using DalmeTia.KennelKeeper.ObjectVersioning;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class DogPicture : EntityPicture<DogPicture, Dog>
    {
        public DogPicture()
        {
        }

        public SingleRelationship<DogPicture, Dog> Dog
        {
            get
            {
                return Parent;
            }
        }
    }
}
