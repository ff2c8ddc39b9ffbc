/*
 * Shows one event at a time as a header, an image, a description and a timestamp. ShowImage fills
 * these and, when given a positive timeout in seconds, starts a timer whose tick clears them and
 * resets the colours. Header and description are kept whole in fields and shortened with
 * WordEllipse to fit their labels whenever they change or the picture box resizes. The three
 * labels filled at run time are left out of the names offered for translation.
 */
using VallaFen.Core;
using RALLARIO.Winform.Translations;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace SelriVex.Controls
{
	public partial class ImageMonitor : UserControl, ITranslatable
	{
		private string _header = String.Empty;
		/// <summary>
		/// The label is refreshed only when the text actually changes, so assigning the same header
		/// again does nothing.
		/// </summary>
		public string Header { get { return _header; } set { if (_header != value) { _header = value; RefreshHeader(); } } }

		private string _description = String.Empty;
		public string Description { get { return _description; } set { if (_description != value) { _description = value; RefreshDescription(); } } }

		private object _tag = null;
		/// <summary>
		/// Declares its own Tag, hiding the inherited Control.Tag; ImageMonitorWindow stores the
		/// module here and matches monitors by it.
		/// </summary>
		public object Tag { get { return _tag; } set { _tag = value; } }

		public ImageMonitor()
		{
			InitializeComponent();
			// Designer placeholder texts are cleared before translations load.
			labelHeader.Text = String.Empty;
			labelEventDescription.Text = String.Empty;
			labelEventDateTime.Text = String.Empty;

			LoadStrings();
		}

		public NameValueCollection GetNames()
		{
			NameValueCollection names = TranslationManager.GetNames(this);
			// These labels get their text at run time, so they are removed from the names returned
			// for translation.
			names.Remove(labelHeader.Name);
			names.Remove(labelEventDescription.Name);
			names.Remove(labelEventDateTime.Name);
			return names;
		}
		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
		}

		public void RefreshHeader()
		{
			labelHeader.Text = _header.WordEllipse(labelHeader.Font, labelHeader.ClientSize);
			// A header that had to be shortened is left-aligned; one that fits stays centered.
			if (labelHeader.Text!=_header)
			{
				labelHeader.TextAlign = ContentAlignment.MiddleLeft;
			}
			else
			{
				labelHeader.TextAlign = ContentAlignment.MiddleCenter;
			}
		}
		public void RefreshDescription()
		{
			labelEventDescription.Text = _description.WordEllipse(labelEventDescription.Font, labelEventDescription.ClientSize);
		}

		public void ShowImage(string description, Color? foregroundColor, Color? backgroundColor, DateTime dateTime, string dateTimeFormat, Image image, int timeout)
		{
			Description = description;
			// A null colour keeps whatever colour is current, so colours from an earlier call stay
			// until the timeout tick resets them.
			if (backgroundColor != null)
			{
				labelEventDescription.BackColor = (Color)backgroundColor;
				labelEventDateTime.BackColor = (Color)backgroundColor;
			}
			if (foregroundColor != null)
			{
				labelEventDescription.ForeColor = (Color)foregroundColor;
				labelEventDateTime.ForeColor = (Color)foregroundColor;
			}
			pictureBoxEventImage.Image = image;
			labelEventDateTime.Text = dateTime.ToString(dateTimeFormat);

			// Stopping first restarts the countdown for every new image. A timeout of zero or less
			// leaves the image up until the next call. Example: 5 becomes an Interval of 5000 ms.
			timerImageTimeout.Stop();
			if (timeout>0)
			{
				timerImageTimeout.Interval = timeout * 1000;
				timerImageTimeout.Start();
			}
		}

		/// <summary>
		/// The tick is one-shot: it stops itself, clears image, description and time, and resets
		/// both labels to MiddleBlue on black.
		/// </summary>
		private void timerImageTimeout_Tick(object sender, EventArgs e)
		{
			timerImageTimeout.Stop();
			pictureBoxEventImage.Image = null;
			Description = String.Empty;
			labelEventDescription.BackColor = APSColors.MiddleBlue;
			labelEventDescription.ForeColor = Color.Black;
			labelEventDateTime.BackColor = APSColors.MiddleBlue;
			labelEventDateTime.ForeColor = Color.Black;
			labelEventDateTime.Text = String.Empty;
		}

		/// <summary>
		/// The label sizes may have changed with the layout, so both texts are fitted again.
		/// </summary>
		private void pictureBoxEventImage_SizeChanged(object sender, EventArgs e)
		{
			RefreshHeader();
			RefreshDescription();
		}
	}
}
