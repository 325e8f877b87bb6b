/*
 * Generic link between an entity and a Picture. It carries a delay-loaded edited image, a
 * thumbnail and two single relationships whose names come from the entity type's name;
 * JournalPicture applies it to Journal.
 */
using System;
using DalmeTia.KennelKeeper.Binding;

namespace DalmeTia.KennelKeeper.DataModel
{
    public abstract class EntityPicture<TEntityPicture, TEntity> : Entity<TEntityPicture>
        where TEntityPicture : Entity<TEntityPicture>, new()
        where TEntity : Entity<TEntity>, new()
    {
        private DatabaseBindableField<Byte[]> _editedFileData;
        private DatabaseBindableField<Byte[]> _thumbnailData;
        private SingleRelationship<TEntityPicture, TEntity> _entity;
        private SingleRelationship<TEntityPicture, Picture> _picture;

        protected EntityPicture()
        {
            // For Journal this gives the relationship names JournalPictureJournal and
            // JournalPicturePicture, which SchemaManager turns into Guid columns of those names.
            String entityName = typeof(TEntity).Name;
            // Registered as delay-load, so it gets a DelayLoad column rather than an ordinary one.
            _editedFileData = CreateDelayLoadDatabaseBindableField("EditedFileData");
            // The thumbnail starts as null rather than an empty array.
            _thumbnailData = CreateDatabaseBindableField<Byte[]>(null, "ThumbnailData");
            _entity = CreateSingleRelationship<TEntity>(entityName + "Picture" + entityName);
            _picture = CreateSingleRelationship<Picture>(entityName + "PicturePicture");
        }

        public BindableField<Byte[]> EditedFileData
        {
            get { return _editedFileData; }
        }

        public BindableField<Byte[]> ThumbnailData
        {
            get { return _thumbnailData; }
        }

        public SingleRelationship<TEntityPicture, TEntity> Parent
        {
            get { return _entity; }
        }

        public SingleRelationship<TEntityPicture, Picture> Picture
        {
            get { return _picture; }
        }
    }

    public class JournalPicture : EntityPicture<JournalPicture, Journal>
    {
        public JournalPicture() { }
    }
}
