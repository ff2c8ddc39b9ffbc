/*
 * Holds the settings of a network camera and fetches single still images from its ImageLink over
 * HTTP. Setters raise Changed on real value changes, and only Name and ImageLink also invoke
 * OnHWDescriptionChanged. The flag word carries three independent bits that shape GetImage (proxy
 * use) and other behaviour. GetImage is synchronous and lets every network or decoding exception
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Cache;

namespace VallaFen.Core
{
    public class Camera
    {
        private bool _changed = true;
        private int _id;
        private string _name = String.Empty;
        private string _description = String.Empty;
        private string _imageLink = String.Empty;
        private string _generalLink = String.Empty;
        private string _userName = String.Empty;
        private string _password = String.Empty;
        /// <summary>
        /// 6 is 0x02 | 0x04, so a new camera starts with ContinuousShooting false, DisableProxy
        /// true and Deleted false.
        /// </summary>
        private int _flags = 6;
        /// <summary>
        /// Milliseconds; GetImage applies it to the connection, to reading and writing, and to the
        /// response stream.
        /// </summary>
        private int _requestTimeout = 1500;

        /// <summary>
        /// A public delegate field rather than an event, so any caller can replace or invoke it
        /// directly.
        /// </summary>
        public System.EventHandler OnHWDescriptionChanged;
        private object _tag;
        private List<Link> _assignedFolderIds = new List<Link>();
        private List<Link> _assignedAttendantWorkplaceIds = new List<Link>();

        /// <summary>
        /// Unlike the other setters, this stores the value without comparing it and raises nothing.
        /// </summary>
        public bool Changed { get { return _changed; } set { _changed = value; } }
        
        public int Id { get { return _id; } set { if (_id != value) { _id = value; _changed = true; } } }

        public string Name { get { return _name; } set { if (_name != value) { _name = value; _changed = true; if (OnHWDescriptionChanged != null) OnHWDescriptionChanged(this, EventArgs.Empty); } } }

        public string Description { get { return _description; } set { if (_description != value) { _description = value; _changed = true; } } }

        public string ImageLink { get { return _imageLink; } set { if (_imageLink != value) { _imageLink = value; _changed = true; if (OnHWDescriptionChanged != null) OnHWDescriptionChanged(this, EventArgs.Empty); } } }

        public string GeneralLink { get { return _generalLink; } set { if (_generalLink != value) { _generalLink = value;  _changed = true; } } }

        public string UserName { get { return _userName; } set { if (_userName != value) { _userName = value; _changed = true; } } }

        public string Password { get { return _password; } set { if (_password != value) { _password = value; _changed = true; } } }

        public int Flags { get { return _flags; } set { if (_flags != value) { _flags = value; _changed = true; } } }

        public bool Deleted { get { return (_flags & 0x01) == 0x01; } set { if (value != Deleted) { _changed = true; if (value) _flags |= 0x01; else _flags = _flags & ~0x01; } } }
        
        /// <summary>
        /// Inverted bit: a clear 0x02 means true. For example, flags 6 give false, and setting true
        /// clears the bit, leaving 4.
        /// </summary>
        public bool ContinuousShooting { get { return (_flags & 0x02) == 0x00; } set { if (value != ContinuousShooting) { _changed = true; if (value) _flags = _flags & ~0x02;  else _flags |= 0x02; } } }
        
        public bool DisableProxy { get { return (_flags & 0x04) == 0x04; } set { if (value != DisableProxy) { _changed = true; if (value) _flags |= 0x04; else _flags = _flags & ~0x04; } } }
        

        public int RequestTimeout { get { return _requestTimeout; } set { if (_requestTimeout != value) { _requestTimeout = value; _changed = true; } } }

        /// <summary>
        /// Caller-owned extra data; setting it does not mark the camera changed.
        /// </summary>
        public object Tag { get { return _tag; } set { _tag = value; } }

        

        /// <summary>
        /// Replacing either list, or editing its contents, does not set Changed.
        /// </summary>
        public List<Link> AssignedFolderIds { get { return _assignedFolderIds; } set { _assignedFolderIds = value; } }

        
        public List<Link> AssignedAttendantWorkplaceIds { get { return _assignedAttendantWorkplaceIds; } set { _assignedAttendantWorkplaceIds = value; } }
        

        public Camera() { }
        public Camera(int id, string name, string description, string imageLink, string generalLink, string userName, string password, int flags, int requestTimeout) : this()
        {
            _id = id;
            _name = name;
            _description = description;
            _imageLink = imageLink;
            _generalLink = generalLink;
            _userName = userName;
            _password = password;
            _flags = flags;
            _requestTimeout = requestTimeout;
        }

        public override string ToString()
        {
            return String.Format("Camera \"{0}\" (IdCamera = {1}, ImageURL = {2})", _name, _id, _imageLink);
        }

        /// <summary>
        /// Builds a request for ImageLink with the cache level Reload, so any cached copy is
        /// bypassed. It drops the proxy when DisableProxy is set and attaches credentials only if a
        /// user name or password is non-empty. The decoded image is then copied into a fresh
        /// Bitmap.
        /// </summary>
        public Bitmap GetImage()
        {
            Bitmap ret = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ImageLink);

                request.Timeout = _requestTimeout; // Timeout in ms
                request.ReadWriteTimeout = _requestTimeout; // Timeout in ms
                HttpRequestCachePolicy cachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.Reload);
                request.CachePolicy = cachePolicy;
                if (DisableProxy)
                    request.Proxy = null;
                if (UserName != String.Empty || Password != String.Empty)
                {
                    NetworkCredential nc = new NetworkCredential(UserName, Password);
                    request.Credentials = nc;
                }

                using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
                {
                    Stream stream = resp.GetResponseStream();

                    stream.ReadTimeout = _requestTimeout;
                    stream.WriteTimeout = _requestTimeout;
                    // A Bitmap built from a stream depends on that stream staying open, so the
                    // image is copied into an independent Bitmap before the stream and response
                    // are closed.
                    using (Bitmap tmp = new Bitmap(stream))
                        ret = new Bitmap(tmp);
                    resp.Close();
                    stream.Close();
                }
            }
            catch
            {
                throw;
            }
            return ret;
        }


    }
}
