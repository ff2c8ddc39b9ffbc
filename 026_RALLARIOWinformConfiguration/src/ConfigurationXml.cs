/*
 * Saves per-user WinForms layout and arbitrary name/value settings in one XML file, named after
 * the executable and placed two folders above the local user app-data path. The nested file class
 * works out that path and loads or creates the document once, then keeps both in static fields
 * that every call shares. Settings are grouped into sections. A section is a child of the root
 * configuration element, named from the caller's assembly plus a given name, and it holds one
 * element per key. Callers gather values with the AppendConfiguration overloads and write them
 * with SetSection, which rebuilds the section and saves the file. They read them back through
 * GetSection and the LoadConfiguration overloads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Collections.Specialized;
using System.Reflection;

namespace RALLARIO.Winform.Configuration
{
	public class ConfigurationXml
	{
		/// <summary>
		/// Holds the resolved file path and the loaded document as statics, so every caller in the
		/// process shares one in-memory copy.
		/// </summary>
		private class AppConfigurationFile
		{
			private static XmlDocument _doc = null;
			private static string _fileName = string.Empty;

			public AppConfigurationFile()
			{
			}

			public static string FileName
			{
				get
				{
					// The path is computed on first read only; later reads return the cached
					// string.
					if (_fileName == string.Empty)
					{
						// Two GetParent calls drop the last two folders of the per-user app-data
						// path, e.g. a path ending in \A\B\C becomes the folder ending in \A.
						string appData = Directory.GetParent(Directory.GetParent(Application.LocalUserAppDataPath.ToString()).ToString()).ToString();
						char c = System.IO.Path.DirectorySeparatorChar;
						// The executable name without its extension gets ".config" appended, so
						// App.exe maps to App.config in that folder.
						_fileName = appData + c + System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".config";
						if (_fileName.Contains("VallaFen"))
							_fileName = _fileName.Replace("VallaFen", "SelriVexNew");
					}
					return _fileName;
				}
			}

			public static XmlDocument Doc
			{
				get
				{
					// The first access either loads the existing file or seeds and writes a new
					// one, so the file exists on disk from then on.
					if (_doc == null)
					{
						_doc = new XmlDocument();
						if (File.Exists(FileName))
						{
							_doc.Load(FileName);
						}
						else
						{
							_doc.LoadXml(@"<?xml version=""1.0"" encoding=""unicode""?><!-- RALLARIO.Winform.Configuration ApplicationConfigurationFile --><configuration></configuration>");
							_doc.Save(FileName);
						}
					}
					return _doc;
				}
			}

			/// <summary>
			/// Only valid after Doc has been read, because that read creates _doc and fills
			/// _fileName through FileName.
			/// </summary>
			public static void Save()
			{
				_doc.Save(_fileName);
			}
		}

		public static XmlDocument Doc
		{
			get { return AppConfigurationFile.Doc; }
		}

		public static string Path
		{
			get { return AppConfigurationFile.FileName; }
		}

		/// <summary>
		/// Scans the document's top-level nodes for the configuration element on every access. If a
		/// loaded file lacks it, one is appended in memory.
		/// </summary>
		private static XmlNode CfgNode
		{
			get
			{
				XmlDocument doc = ConfigurationXml.AppConfigurationFile.Doc;
				XmlNode cfgNode = null;
				foreach (XmlNode node in doc.ChildNodes)
				{
					if (node.Name == "configuration")
					{
						cfgNode = node;
						break;
					}
				}
				if (cfgNode == null)
				{
					cfgNode = doc.AppendChild(doc.CreateElement("configuration"));
				}
				return cfgNode;
			}
		}

		/// <summary>
		/// The element name is the sender's assembly simple name, a dot, then name. For example,
		/// assembly MyApp and name MainForm give MyApp.MainForm. A missing section is appended in
		/// memory and reaches disk only with the next save. The combined name must be a valid XML
		/// name or CreateElement throws.
		/// </summary>
		private static XmlNode GetSectionNode(object sender, string name)
		{
			XmlNode section = null;
			string sectionName = sender.GetType().Assembly.GetName().Name + "." + name;
			foreach (XmlNode node in CfgNode)
			{
				if (node.Name == sectionName)
				{
					section = node;
					break;
				}
			}
			if (section == null)
			{
				section = CfgNode.AppendChild(AppConfigurationFile.Doc.CreateElement(sectionName));
			}
			return section;
		}

		/// <summary>
		/// Each child element becomes one entry keyed by its element name with its inner text as
		/// value. Repeated element names add several values under one key. A fresh section comes
		/// back as an empty collection.
		/// </summary>
		public static NameValueCollection GetSection(object sender, string name)
		{
			NameValueCollection section = null;
			XmlNode sectionNode = GetSectionNode(sender, name);
			if (sectionNode != null)
			{
				section = new NameValueCollection();
				foreach (XmlNode node in sectionNode.ChildNodes)
				{
					section.Add(node.Name, node.InnerText);
				}
			}
			return section;
		}

		/// <summary>
		/// Replaces the whole section: RemoveAll drops every existing child, then each key becomes
		/// an element whose text is the indexer value, and the file is saved at once. Keys must be
		/// valid XML element names.
		/// </summary>
		public static void SetSection(object sender, string name, NameValueCollection configuration)
		{
			XmlNode sectionNode = GetSectionNode(sender, name);
			XmlDocument doc = AppConfigurationFile.Doc;
			sectionNode.RemoveAll();
			for (int i = 0; i < configuration.Count; i++)
			{
				sectionNode.AppendChild(doc.CreateElement(configuration.Keys[i]))
					.AppendChild(doc.CreateTextNode(configuration[configuration.Keys[i]]));
			}

			ConfigurationXml.AppConfigurationFile.Save();
		}

		/// <summary>
		/// The node must belong to this document, since AppendChild rejects nodes created by
		/// another document. Any earlier content of the section is discarded before saving.
		/// </summary>
		public static void SetNode(object sender, string name, XmlNode node)
		{
			XmlNode sectionNode = GetSectionNode(sender, name);
			XmlDocument doc = AppConfigurationFile.Doc;
			sectionNode.RemoveAll();
			sectionNode.AppendChild(node);

			ConfigurationXml.AppConfigurationFile.Save();
		}

		/// <summary>
		/// Returns the live section element; edits to it reach disk only when a later SetSection or
		/// SetNode saves the file.
		/// </summary>
		public static XmlNode GetNode(object sender, string name)
		{
			return GetSectionNode(sender, name);
		}

		/// <summary>
		/// What gets recorded depends on the border style. A sizable form records its state plus
		/// either its screen (if maximized) or its bounds (if normal), and a minimized one records
		/// nothing. A sizable tool window records its bounds, and any other style records only its
		/// position. Entries are added, so reusing a filled collection stacks values.
		/// </summary>
		public static NameValueCollection AppendConfiguration(NameValueCollection cfg, Form f)
		{
			if (f.FormBorderStyle == FormBorderStyle.Sizable)
			{
				if (f.WindowState == FormWindowState.Maximized)
				{
					cfg.Add("FormWindowState", f.WindowState.ToString());
					// 计算窗口属于主屏还是扩展屏
					Screen sc = Screen.PrimaryScreen;
					foreach (Screen s in Screen.AllScreens)
					{
						// The screen is picked by the form's centre, e.g. Left 1920 and Width 1920
						// give x 2880, which falls on a screen to the right of a 1920-wide
						// primary. If no screen contains the centre, the primary is kept.
						if (s.Bounds.Contains(new Point(f.Left + f.Width / 2, f.Top + f.Height / 2)))
						{
							sc = s;
							break;
						}
					}
					cfg.Add("Device", sc.DeviceName);
				}
				if (f.WindowState == FormWindowState.Normal)
				{
					cfg.Add("FormWindowState", FormWindowState.Normal.ToString());
					cfg.Add("Width", f.Width.ToString());
					cfg.Add("Height", f.Height.ToString());
					cfg.Add("Top", f.Top.ToString());
					cfg.Add("Left", f.Left.ToString());
				}
			}
			else
			if (f.FormBorderStyle == FormBorderStyle.SizableToolWindow)
			{
				cfg.Add("Width", f.Width.ToString());
				cfg.Add("Height", f.Height.ToString());
				cfg.Add("Top", f.Top.ToString());
				cfg.Add("Left", f.Left.ToString());
			}
			else
			{
				cfg.Add("Top", f.Top.ToString());
				cfg.Add("Left", f.Left.ToString());
			}
			return cfg;
		}

		/// <summary>
		/// The defaults centre the form over a larger owner and fall to 0 otherwise. For example,
		/// owner Top 100 and Height 600 with form Height 400 gives top 100 + 100 = 200.
		/// </summary>
		public static void LoadConfiguration(NameValueCollection cfg, Form f)
		{
			string windowState = "Normal";
			int top = 0;
			if (f.Owner != null && f.Owner.Height > f.Height)
			{
				top = f.Owner.Top + (f.Owner.Height - f.Height) / 2;
			}
			int left = 0;
			if (f.Owner != null && f.Owner.Width > f.Width)
			{
				left = f.Owner.Left + (f.Owner.Width - f.Width) / 2;
			}
			int width = f.Width;
			int height = f.Height;

			// A form smaller than 10 pixels in either direction falls back to 640 by 480 as its
			// default size.
			if (width < 10) width = 640;
			if (height < 10) height = 480;

			if (cfg["FormWindowState"] != null) windowState = cfg["FormWindowState"];
			// Int.MinValue marks a missing key. A present but unparsable value becomes 0 through
			// TryParse. A missing or negative width or height takes the default size.
			int _top = int.MinValue;
			if (cfg["Top"] != null) int.TryParse(cfg["Top"], out _top);
			int _left = int.MinValue;
			if (cfg["Left"] != null) int.TryParse(cfg["Left"], out _left);
			int _width = int.MinValue;
			if (cfg["Width"] != null) int.TryParse(cfg["Width"], out _width);
			int _height = int.MinValue;
			if (cfg["Height"] != null) int.TryParse(cfg["Height"], out _height);
			if (_width < 0) _width = width;
			if (_height < 0) _height = height;

			// 检查左上角坐标是否在任一屏幕内，检查右下角坐标是否在任一屏幕内
			Screen[] Sc = Screen.AllScreens;
			// Saved bounds are used only when both the top-left and bottom-right corners fall
			// inside the same screen. A missing Top or Left stays at int.MinValue, which no screen
			// contains, so the defaults win.
			bool ok = false;
			for (int i = 0; i < Sc.Length; i++)
			{
				if (Sc[i].Bounds.Contains(new Point(_left, _top)))
					// 检查右下角坐标，避免窗体位于两个屏幕上
					if (Sc[i].Bounds.Contains(new Point(_left + _width, _top + _height)))
					{
						ok = true; break;
					}
			}
			if (ok)
			{
				top = _top;
				left = _left;
				width = _width;
				height = _height;
			}

			if (f.FormBorderStyle == FormBorderStyle.Sizable)
			{
				FormWindowState fom = FormWindowState.Normal;
				// An unknown state name, or Minimized, restores as Normal.
				if (Enum.IsDefined(typeof(FormWindowState), windowState) &&
					(FormWindowState)Enum.Parse(typeof(FormWindowState), windowState) != FormWindowState.Minimized)
				{
					fom = (FormWindowState)Enum.Parse(typeof(FormWindowState), windowState);
				}
				if (fom == FormWindowState.Maximized)
				{
					// The form is moved to the saved screen's corner before maximizing so that it
					// maximizes there. An unknown device name falls back to the primary screen.
					if (cfg["Device"] != null)
					{
						Screen sc1 = Screen.PrimaryScreen;
						// 如果配置中有屏幕名称，移动窗口到该屏幕
						foreach (Screen s in Sc)
						{
							if (s.DeviceName == cfg["Device"])
							{
								sc1 = s; break;
							}
						}
						f.Left = sc1.Bounds.Left;
						f.Top = sc1.Bounds.Top;
					}
					f.WindowState = FormWindowState.Maximized;
				}
				else
				{
					f.WindowState = FormWindowState.Normal;
					f.Top = top;
					f.Left = left;
					f.Width = width;
					f.Height = height;
				}
			}
			else
			if (f.FormBorderStyle == FormBorderStyle.SizableToolWindow)
			{
				f.Top = top;
				f.Left = left;
				f.Width = width;
				f.Height = height;
			}
			else
			{
				f.Top = top;
				f.Left = left;
			}
		}

		/// <summary>
		/// Reads the section named after the form within the form's own assembly.
		/// </summary>
		public static void LoadConfiguration(Form f)
		{
			NameValueCollection cfg = GetSection(f, f.Name);
			LoadConfiguration(cfg, f);
		}

		/// <summary>
		/// One key per column, "&lt;list name&gt;_Column_&lt;index&gt;", e.g. lvFiles_Column_2,
		/// storing the pixel width.
		/// </summary>
		public static NameValueCollection AppendConfiguration(NameValueCollection cfg, ListView l)
		{
			foreach (ColumnHeader h in l.Columns)
			{
				cfg.Add(string.Format(@"{0}_Column_{1}", l.Name, h.Index), h.Width.ToString());
			}
			return cfg;
		}

		/// <summary>
		/// Three keys per column: width, display index and visibility. Visibility is stored as True
		/// or False, which bool.TryParse reads back.
		/// </summary>
		public static NameValueCollection AppendConfiguration(NameValueCollection cfg, DataGridView d)
		{
			foreach (DataGridViewColumn c in d.Columns)
			{
				cfg.Add(string.Format(@"{0}_Column_{1}", d.Name, c.Index), c.Width.ToString());
				cfg.Add(string.Format(@"{0}_DisplayIndex_{1}", d.Name, c.Index), c.DisplayIndex.ToString());
				cfg.Add(string.Format(@"{0}_Visible_{1}", d.Name, c.Index), c.Visible.ToString());
			}
			return cfg;
		}

		/// <summary>
		/// A column without a parsable entry keeps its current width, because Width is assigned
		/// only when parsing succeeds.
		/// </summary>
		public static void LoadConfiguration(Form f, ListView l)
		{
			NameValueCollection cfg = GetSection(f, f.Name);
			int width;
			foreach (ColumnHeader h in l.Columns)
			{
				width = h.Width;
				if (cfg[string.Format(@"{0}_Column_{1}", l.Name, h.Index)] != null &&
					int.TryParse(cfg[string.Format(@"{0}_Column_{1}", l.Name, h.Index)], out width))
				{
					h.Width = width;
				}
			}
		}

		/// <summary>
		/// The display order is restored only when the grid lets users reorder columns. Width and
		/// visibility are restored regardless.
		/// </summary>
		public static void LoadConfiguration(Form f, DataGridView d)
		{
			NameValueCollection cfg = GetSection(f, f.Name);
			int width;
			int displayIndex;
			bool visible;
			foreach (DataGridViewColumn c in d.Columns)
			{
				width = c.Width;
				if (cfg[string.Format(@"{0}_Column_{1}", d.Name, c.Index)] != null &&
					int.TryParse(cfg[string.Format(@"{0}_Column_{1}", d.Name, c.Index)], out width))
				{
					c.Width = width;
				}
				if (d.AllowUserToOrderColumns &&
					cfg[string.Format(@"{0}_DisplayIndex_{1}", d.Name, c.Index)] != null &&
					int.TryParse(cfg[string.Format(@"{0}_DisplayIndex_{1}", d.Name, c.Index)], out displayIndex))
				{
					c.DisplayIndex = displayIndex;
				}
				if (cfg[string.Format(@"{0}_Visible_{1}", d.Name, c.Index)] != null &&
					bool.TryParse(cfg[string.Format(@"{0}_Visible_{1}", d.Name, c.Index)], out visible))
				{
					c.Visible = visible;
				}
			}
		}

		/// <summary>
		/// Same restore as the form-based overload, but the section is chosen by sender and name
		/// instead of by the form.
		/// </summary>
		public static void LoadConfiguration(object sender, string name, DataGridView d)
		{
			NameValueCollection cfg = GetSection(sender, name);
			int width;
			int displayIndex;
			bool visible;
			foreach (DataGridViewColumn c in d.Columns)
			{
				width = c.Width; 
				if (cfg[string.Format(@"{0}_Column_{1}", d.Name, c.Index)] != null &&
					int.TryParse(cfg[string.Format(@"{0}_Column_{1}", d.Name, c.Index)], out width))
				{
					c.Width = width;
				}
				if (d.AllowUserToOrderColumns &&
					cfg[string.Format(@"{0}_DisplayIndex_{1}", d.Name, c.Index)] != null &&
					int.TryParse(cfg[string.Format(@"{0}_DisplayIndex_{1}", d.Name, c.Index)], out displayIndex))
				{
					c.DisplayIndex = displayIndex;
				}
				if (cfg[string.Format(@"{0}_Visible_{1}", d.Name, c.Index)] != null &&
					bool.TryParse(cfg[string.Format(@"{0}_Visible_{1}", d.Name, c.Index)], out visible))
				{
					c.Visible = visible;
				}
			}
		}


		/// <summary>
		/// Same as the form-based ListView restore, with the section chosen by sender and name.
		/// </summary>
		public static void LoadConfiguration(object sender, string name, ListView l)
		{
			NameValueCollection cfg = GetSection(sender, name);
			int width;
			foreach (ColumnHeader h in l.Columns)
			{
				width = h.Width; 
				if (cfg[string.Format(@"{0}_Column_{1}", l.Name, h.Index)] != null &&
					int.TryParse(cfg[string.Format(@"{0}_Column_{1}", l.Name, h.Index)], out width))
				{
					h.Width = width;
				}
			}
		}

		/// <summary>
		/// The stored value is the splitter distance in ten-thousandths of the container width. For
		/// example, 2500 on an 800-wide container gives 200. A distance the container refuses
		/// throws, and the catch leaves the current distance in place.
		/// </summary>
		public static void LoadConfiguration(NameValueCollection cfg, SplitContainer s)
		{
			int width;
			if (cfg[s.Name] != null && int.TryParse(cfg[s.Name], out width))
			{
				try
				{
					// 在15寸时，OriginalSplitterDistance可能会大于10000，计算后的值要小于现在显示区域的屏幕宽度
					s.SplitterDistance = Convert.ToInt32(width * s.Width / 10000.0);
				}
				catch
				{ }
			}
		}

		public static void LoadConfiguration(object sender, string name, SplitContainer s)
		{
			LoadConfiguration(GetSection(sender, name), s);
		}

		/// <summary>
		/// For example, distance 300 on a 1200-wide container stores 2500. A zero width makes the
		/// ratio non-finite, and Convert.ToInt32 then throws.
		/// </summary>
		public static NameValueCollection AppendConfiguration(NameValueCollection cfg, SplitContainer s)
		{
			// 使用 原始距离 的方法在15寸时不能正常工作
			cfg.Add(s.Name, Convert.ToInt32(s.SplitterDistance / (double)s.Width * 10000.0).ToString());
			return cfg;
		}

		public static void LoadConfiguration(Form f, SplitContainer s)
		{
			// 使用 原始距离 的方法在15寸时不能正常工作
			NameValueCollection cfg = GetSection(f, f.Name);
			LoadConfiguration(cfg, s);
		}

		/// <summary>
		/// The stored value is the selected page's Name. If no page has that name, the current
		/// selection is left unchanged.
		/// </summary>
		public static void LoadConfiguration(NameValueCollection cfg, TabControl t)
		{
			if (cfg[t.Name] != null)
			{
				string index = cfg[t.Name];
				foreach (TabPage p in t.TabPages)
				{
					if (p.Name == index)
					{
						t.SelectedTab = p;
						break;
					}
				}
			}
		}

		public static void LoadConfiguration(Form f, TabControl t)
		{
			NameValueCollection cfg = GetSection(f, f.Name);
			if (cfg[t.Name] != null)
			{
				string index = cfg[t.Name];
				foreach (TabPage p in t.TabPages)
				{
					if (p.Name == index)
					{
						t.SelectedTab = p;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Requires a selected tab, since its Name is read directly.
		/// </summary>
		public static NameValueCollection AppendConfiguration(NameValueCollection cfg, TabControl t)
		{
			cfg.Add(t.Name, t.SelectedTab.Name);
			return cfg;
		}

		/// <summary>
		/// The default's runtime type picks the parser. Strings are returned raw and enums go
		/// through Enum.Parse. Anything else uses a public Parse(string) found by reflection. For
		/// an int default of 5, a stored "12" gives 12 and a stored "x" gives 5. A type without
		/// Parse(string) throws, but only when the key is present.
		/// </summary>
		public static object GetValue(NameValueCollection cfg, string name, object value)
		{
			object o = value;
			if (cfg[name] != null)
			{
				if (value is string)
				{
					o = cfg[name];
				}
				else
				if (value.GetType().IsEnum)
				{
					try
					{
						o = Enum.Parse(value.GetType(), cfg[name]);
					}
					catch
					{
						o = value;
					}
				}
				else
				{
					Type type = value.GetType();
					MethodInfo method = type.GetMethod(@"Parse", new Type[] { typeof(string) }, null);
					if (method != null)
					{
						try
						{
							o = method.Invoke(value, new object[] { cfg[name] });
						}
						catch
						{
							o = value;
						}
					}
					else
					{
						throw new Exception(string.Format(@"Class {0} does not implement method ""Parse(string)""", type.Name));
					}
				}
			}
			return o;
		}

		/// <summary>
		/// Stores the ToString form, which GetValue later parses by the default's type. Repeated
		/// names add further values rather than replacing.
		/// </summary>
		public static void SetValue(NameValueCollection cfg, string name, object value)
		{
			cfg.Add(name, value.ToString());
		}
	}
}
