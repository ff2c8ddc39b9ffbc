/*
 * Shows one camera event image with its camera name as a link and its timestamp, and sets its own
 * width to match the image's aspect ratio. Clicking the name raises SaveImageRequested with the
 * stored event; visibility changes rerun the width calculation.
 */
using VallaFen.Core;
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using RALLARIO.Winform.Translations;

namespace SelriVex.Controls
{
    public partial class EventImageControl : UserControl
    {
        // Fields
        //
        private CameraEventArgs _image;
        private string _lastImageDir = string.Empty;
        [Translatable]
        static string rsDateTimeFormatString = "dd.MM.yyyy HH:mm:ss";

        // Delegates
        //
        public delegate void SaveImageRequest(object sender, CameraEventArgs e);

        // Events
        //
        public event EventImageControl.SaveImageRequest SaveImageRequested;

        // Methods
        //
        public EventImageControl()
        {
            InitializeComponent();
            LoadStrings();
        }

        /// <summary>
        /// Chains to the default constructor so the child controls exist before they are filled;
        /// image must not be null, since its members are read without a check.
        /// </summary>
        public EventImageControl(CameraEventArgs image) : this()
        {
            _image = image;
            pictureBox1.Image = _image.Bitmap;
            linkLabelCameraName.Text = image.CameraName;
            labelImageDateTime.Text = image.DateTime.ToString(rsDateTimeFormatString);
        }

        public NameValueCollection GetNames()
        {
            return TranslationManager.GetNames(this);
        }

        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
        }

        // Event handlers
        //
        private void linkLabelCameraName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.SaveImageRequested != null)
            {
                // Passes the stored event, which stays null if the parameterless constructor was
                // used.
                this.SaveImageRequested(this, _image);
            }
        }

        private void EventImageControl_SizeChanged(object sender, EventArgs e)
        {
            if (_image == null || _image.Bitmap == null)
            {
                return;
            }
            // Keeps the aspect ratio at the current picture height: a 640x480 bitmap at height 293
            // gives 390, so the control width becomes 392 with the padding of 1 on each side.
            int num = (int)((float)_image.Bitmap.Width / (float)_image.Bitmap.Height * (float)pictureBox1.Height);
            base.Width = num + this.Padding.Left + this.Padding.Right;
        }

        private void EventImageControl_VisibleChanged(object sender, EventArgs e)
        {
            // Reapplies the width fit on each visibility change.
            this.EventImageControl_SizeChanged(this, System.EventArgs.Empty);
        }
    }
}
