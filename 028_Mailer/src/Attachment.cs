/*
 * Holds one attachment record as plain settable values: integer identifiers, type and flags, the
 * file name, content id and media type strings, and the raw bytes. Nothing is validated or
 * derived, and every property reads and writes its backing field directly. Either constructor can
 * be used; the full one sets all eight values at once.
 */
using System;

namespace Mailer
{
    public class Attachment
    {
        private int _idAttachment;
        private int _id_Mail;
        private int _type;
        private string _fileName = string.Empty;
        private string _cid = string.Empty;
        private string _mediaType = string.Empty;
        /// <summary>
        /// Starts as null, so an attachment built with the parameterless constructor has no data
        /// until Data is set. The property hands out and stores the array reference itself, so
        /// changes to the array are seen through this object.
        /// </summary>
        private byte[] _data;
        private int _flags;

        public int IdAttachment
        {
            get
            {
                return _idAttachment;
            }
            set
            {
                _idAttachment = value;
            }
        }

        public int Id_Mail
        {
            get
            {
                return _id_Mail;
            }
            set
            {
                _id_Mail = value;
            }
        }

        public int Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        public string CID
        {
            get
            {
                return _cid;
            }
            set
            {
                _cid = value;
            }
        }

        public string MediaType
        {
            get
            {
                return _mediaType;
            }
            set
            {
                _mediaType = value;
            }
        }

        public byte[] Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

        public int Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                _flags = value;
            }
        }

        public Attachment()
        {
            return;
        }

        /// <summary>
        /// Chains to the parameterless constructor, which adds nothing beyond the field
        /// initializers. The string arguments then replace the empty-string defaults, so passing
        /// null leaves those properties null.
        /// </summary>
        public Attachment(int idAttachment, int id_Mail, int type, string fileName, string cid, string mediaType, byte[] data, int flags)
            : this()
        {
            _idAttachment = idAttachment;
            _id_Mail = id_Mail;
            _type = type;
            _fileName = fileName;
            _cid = cid;
            _mediaType = mediaType;
            _data = data;
            _flags = flags;
        }
    }
}
