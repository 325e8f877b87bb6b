/*
 * Filters pictures for a journal. Any picture already linked to the journal through
 * JournalPictures is rejected before the base filter's own checks run, and those checks also
 * receive the extra exclusions passed to the constructor.
 */
using DalmeTia.KennelKeeper.DataModel;

namespace DalmeTia.KennelKeeper.BusinessLogic
{
    public sealed class JournalPictureFilterSettings : ChildRelationshipPictureFilterSettings<Journal, JournalPicture>
    {
        public JournalPictureFilterSettings(Journal parent, params Picture[] otherExclusions) :
            base(parent, otherExclusions)
        { }


        protected override MultiRelationship<Journal, JournalPicture> GetChildren(Journal parent)
        {
            return parent.JournalPictures;
        }


        public override bool ValueMatchesFilter(Picture value)
        {
            // The scan runs on every call, so the cost grows with the number of pictures the
            // journal holds.
            foreach (JournalPicture picture in this.Parent.JournalPictures.Values)
            {
                if (picture.Picture.Child == value)
                    return false;
            }

            return base.ValueMatchesFilter(value);
        }
    }
}
