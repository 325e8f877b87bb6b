/*
 * A node of a pedigree tree. It holds one value plus sire and dam nodes of the same kind, which
 * stay null until set, so linked nodes can span generations.
 */
namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public class PedigreeStruct<T>
    {
        private T _current;
        private PedigreeStruct<T> _sire;
        private PedigreeStruct<T> _dam;

        public PedigreeStruct(T current)
        {
            _current = current;
        }

        public T Current
        {
            get { return _current; }
            set { _current = value; }
        }

        public PedigreeStruct<T> Sire
        {
            get { return _sire; }
            set { _sire = value; }
        }

        public PedigreeStruct<T> Dam
        {
            get { return _dam; }
            set { _dam = value; }
        }
    }
}
