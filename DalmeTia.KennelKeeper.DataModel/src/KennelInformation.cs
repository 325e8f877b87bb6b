/*
 * Entity holding only the kennel name. The name is a string field stored under the name
 * KennelName, starts empty, and is exposed as a bindable field.
 */
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class KennelInformation : Entity<KennelInformation>
    {
        private DatabaseBindableField<string> _kennelName;

        public KennelInformation()
        {
            _kennelName = CreateDatabaseBindableField<string>( string.Empty, "KennelName" );
        }

        public BindableField<string> KennelName
        {
            get { return _kennelName; }
        }
    }
}
