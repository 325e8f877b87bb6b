/*
 * Journal entity with entry text, subject and timestamp fields and a multi relationship to journal
 * pictures. The constructor creates each field through the Entity base with a default value and a
 * name, and the properties expose them as bindable fields.
 */
using System;

using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.DataModel
{
    public class Journal : Entity<Journal>
    {
        private DatabaseBindableField<string> _journalEntry;
        private DatabaseBindableField<string> _journalSubject;
        private DatabaseBindableField<DateTime?> _dateTime;
        private MultiRelationship<Journal, JournalPicture> _journalPictures;

        public Journal()
        {
            _journalEntry = CreateDatabaseBindableField<string>( string.Empty, "JournalEntry" );
            _journalSubject = CreateDatabaseBindableField<string>( string.Empty, "JournalSubject" );
            // System.DateTime is fully qualified because the DateTime property shadows the type
            // inside this class. Each new Journal starts with its construction time until another
            // value is assigned.
            _dateTime = CreateDatabaseBindableField<DateTime?>( System.DateTime.Now, "DateTime" );
            // The relationship is named JournalJournalPictures, with Journal as parent and
            // JournalPicture as child.
            _journalPictures = CreateMultiRelationship<JournalPicture>( "JournalJournalPictures" );
        }

        public BindableField<string> JournalEntry
        {
            get { return _journalEntry; }
        }

        public BindableField<string> JournalSubject
        {
            get { return _journalSubject; }
        }

        public BindableField<DateTime?> DateTime
        {
            get { return _dateTime; }
        }

        public MultiRelationship<Journal, JournalPicture> JournalPictures
        {
            get { return _journalPictures; }
        }
    }
}
