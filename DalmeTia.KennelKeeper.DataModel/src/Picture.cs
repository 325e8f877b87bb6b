/*
 * Models a stored picture as an entity holding its original file name, path, format and bytes, a
 * description and thumbnail bytes, plus links to dog-picture and journal-picture entities and to a
 * single front-page picture. The constructor creates every field and relationship under a name
 * string, and the properties just return those instances. Dogs reach pictures through DogPicture
 * entities, since both Dog and Picture hold a multi-relationship to that type rather than to each
 * other.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.DataAccess;

namespace DalmeTia.KennelKeeper.DataModel {
    public class Picture : Entity<Picture> {
        private DatabaseBindableField<string> _originalFileName;
        private DatabaseBindableField<string> _originalFilePath;
        private DatabaseBindableField<string> _description;
        private DatabaseBindableField<FileFormat> _originalFileFormat;
        private DatabaseBindableField<byte[]> _originalFileData;
        private DatabaseBindableField<byte[]> _thumbnailData;
        private MultiRelationship<Picture, DogPicture> _pictureDogPictures;
        private SingleRelationship<Picture, FrontPagePicture> _frontPagePicture;
        private MultiRelationship<Picture, JournalPicture> _pictureJournalPictures;

        public Picture() {
            _originalFileName = CreateDatabaseBindableField<string>(string.Empty, "OriginalFileName");
            _originalFilePath = CreateDatabaseBindableField<string>(string.Empty, "OriginalFilePath");
            _description = CreateDatabaseBindableField<string>(string.Empty, "Description");
            // The format defaults to Jpeg, which is the only member FileFormat defines.
            _originalFileFormat = CreateDatabaseBindableField<FileFormat>(FileFormat.Jpeg, "OriginalFileFormat");
            // Unlike every other field here, the original bytes come from
            // CreateDelayLoadDatabaseBindableField, which takes no default value; the thumbnail
            // instead starts as null.
            _originalFileData = CreateDelayLoadDatabaseBindableField("OriginalFileData");
            _thumbnailData = CreateDatabaseBindableField<byte[]>(null, "ThumbnailData");
            // Both multi-relationships here are created without a comparison, unlike the dog's
            // offspring, owners and breeders.
            _pictureDogPictures = CreateMultiRelationship<DogPicture>("PictureDogPictures");
            _frontPagePicture = CreateSingleRelationship<FrontPagePicture>("PictureFrontPagePicture");
            _pictureJournalPictures = CreateMultiRelationship<JournalPicture>("PictureJournalPictures");
        }

        public BindableField<string> OriginalFileName {
            get {
                return _originalFileName;
            }
        }

        public BindableField<string> OriginalFilePath {
            get {
                return _originalFilePath;
            }
        }

        public BindableField<string> Description {
            get {
                return _description;
            }
        }

        public BindableField<FileFormat> OriginalFileFormat {
            get {
                return _originalFileFormat;
            }
        }

        public BindableField<byte[]> OriginalFileData {
            get {
                return _originalFileData;
            }
        }

        public BindableField<byte[]> ThumbnailData {
            get {
                return _thumbnailData;
            }
        }

        public MultiRelationship<Picture, DogPicture> PictureDogPictures {
            get {
                return _pictureDogPictures;
            }
        }

        public SingleRelationship<Picture, FrontPagePicture> FrontPagePicture {
            get {
                return _frontPagePicture;
            }
        }

        public MultiRelationship<Picture, JournalPicture> PictureJournalPictures {
            get {
                return _pictureJournalPictures;
            }
        }

        /// <summary>
        /// Jpeg is numbered 1, so 0, the default value of any enum field left unset, is not a
        /// member.
        /// </summary>
        public enum FileFormat {
            Jpeg = 1
        }
    }
}
