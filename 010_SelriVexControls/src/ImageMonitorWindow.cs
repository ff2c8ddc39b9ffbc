/*
 * A window holding one ImageMonitor per module that routes each image to the monitor whose module
 * has the same controller and address. ArrangeMonitors lays the monitors out in one row or one
 * column on first show and on every resize. DisplayImage may be called from any thread and
 * marshals onto the UI thread before searching. The window's configuration is loaded on Load and
 * saved under the form's Name when closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using RALLARIO.Winform.Translations;
using RALLARIO.Winform.Configuration;
using VallaFen.Core;
using System.Collections.Specialized;

namespace SelriVex.Controls
{
	public partial class ImageMonitorWindow : Form, ITranslatable
	{
		public ImageMonitorWindow(Form owner)
		{
			InitializeComponent();
			this.Owner = owner;
			LoadStrings();
		}
		/// <summary>
		/// Chaining to the owner constructor loads strings first. Each module then becomes its
		/// monitor's Tag, and its Text becomes the monitor's header.
		/// </summary>
		public ImageMonitorWindow(Form owner, List<IDModuleDefinition> modules)
			: this(owner)
		{

			foreach (IDModuleDefinition module in modules)
			{
				ImageMonitor imageMonitor = new ImageMonitor() { Tag = module, Header = module.Text };
				Controls.Add(imageMonitor);
			}
		}

		public NameValueCollection GetNames()
		{
			return TranslationManager.GetNames(this, false);
		}
		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
		}

		private void ImageMonitorWindow_Load(object sender, EventArgs e)
		{
			ConfigurationXml.LoadConfiguration(this);
		}

		private void ImageMonitorWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			NameValueCollection configuration = new NameValueCollection();
			// Starting from an empty collection means only what AppendConfiguration adds for this
			// form is stored in the section.
			configuration = ConfigurationXml.AppendConfiguration(configuration, this);
			ConfigurationXml.SetSection(this, this.Name, configuration);
		}

		private List<ImageMonitor> GetMonitors()
		{
			List<ImageMonitor> monitors = new List<ImageMonitor>();
			// Only direct children are collected, in Controls order, which is the order the
			// monitors were added.
			foreach (Control child in Controls)
			{
				if (child is ImageMonitor)
				{
					monitors.Add((ImageMonitor)child);
				}
			}
			return monitors;
		}

		private void ArrangeMonitors()
		{
			List<ImageMonitor> monitors = GetMonitors();

			if (monitors.Count > 0)
			{
				// A client area wider than a 3.5:4.5 ratio puts monitors side by side; otherwise
				// they are stacked. Example: 400x300 gives 114.3 > 66.7, so four monitors each get
				// 100 pixels of width (the variable named height) at x = Padding.Left + 100*i.
				// Integer division drops any leftover pixels.
				if (ClientSize.Width / 3.5 > ClientSize.Height / 4.5)
				{
					int height = ClientSize.Width / monitors.Count;
					for (int i = 0; i < monitors.Count; i++)
					{
						monitors[i].Location = new Point(Padding.Left + height * i, Padding.Top);
						monitors[i].Size = new Size(height, ClientSize.Height);
					}
				}
				else
				{
					// Stacked case, for example 200x600: 57.1 < 133.3, so three monitors each get
					// 200 wide by 200 tall, placed down the window.
					int width = ClientSize.Height / monitors.Count;
					for (int i = 0; i < monitors.Count; i++)
					{
						monitors[i].Location = new Point(Padding.Left, Padding.Top + width * i);
						monitors[i].Size = new Size(ClientSize.Width, width);
					}
				}
			}
		}
		private void ImageMonitorWindow_Shown(object sender, EventArgs e)
		{
			ArrangeMonitors();
		}

		private void ImageMonitorWindow_Resize(object sender, EventArgs e)
		{
			ArrangeMonitors();
		}

		private void ThreadSafe(MethodInvoker method)
		{
			// Invoke blocks the calling thread until the UI thread has run the method.
			if (InvokeRequired)
			{
				Invoke(method);
			}
			else
			{
				method();
			}
		}
		/// <summary>
		/// Any exception is swallowed, and a module with no matching monitor simply changes
		/// nothing.
		/// </summary>
		private void DisplayImage_(IDModuleDefinition module, string description, Color? foregroundColor, Color? backgroundColor, DateTime dateTime, string dateTimeFormat, Image image, int timeout)
		{
			try
			{
				foreach (ImageMonitor child in GetMonitors())
				{
					// Matching uses HWController and HWAddress, not object identity, so another
					// instance describing the same module still finds its monitor. Only the first
					// match is updated.
					if (child.Tag is IDModuleDefinition && ((IDModuleDefinition)child.Tag).HWController == module.HWController && ((IDModuleDefinition)child.Tag).HWAddress == module.HWAddress)
					{
						child.ShowImage(description, foregroundColor, backgroundColor, dateTime, dateTimeFormat, image, timeout);
						break;
					}
				}
			}
			catch { }
		}
		public void DisplayImage(IDModuleDefinition module, string description, Color? foregroundColor, Color? backgroundColor, DateTime dateTime, string dateTimeFormat, Image image, int timeout)
		{
			// This is the entry point for callers; the search and the update run through
			// ThreadSafe so the controls are touched only on the UI thread.
			ThreadSafe(() => DisplayImage_(module, description, foregroundColor, backgroundColor, dateTime, dateTimeFormat, image, timeout));
		}
	}
}
