// Stand-in for DockPanel Suite (WeifenLuo.WinFormsUI.Docking), which no registry here serves: a panel with five areas
// (left, right, top, bottom and the document area in the middle), each a TabControl holding one tab per shown content.
// A tab's context menu closes the content or moves it to another area; the layout is saved and loaded as XML.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace WeifenLuo.WinFormsUI.Docking
{
	public class DockPanel : Panel
	{
		#region Variables

		private readonly Dictionary<DockState, TabControl> mAreas = new Dictionary<DockState, TabControl>();
		private readonly Dictionary<DockState, Splitter> mSplitters = new Dictionary<DockState, Splitter>();
		private readonly ContextMenuStrip mTabMenu = new ContextMenuStrip();
		private DockContent mMenuContent;

		#endregion //Variables

		#region Constructors

		public DockPanel()
		{
			AddArea(DockState.Document, DockStyle.Fill);
			AddArea(DockState.DockLeft, DockStyle.Left);
			AddArea(DockState.DockRight, DockStyle.Right);
			AddArea(DockState.DockTop, DockStyle.Top);
			AddArea(DockState.DockBottom, DockStyle.Bottom);

			mTabMenu.Items.Add("Close", null, delegate { mMenuContent.CloseByUser(); });
			mTabMenu.Items.Add(new ToolStripSeparator());
			foreach (DockState state in mAreas.Keys)
			{
				DockState target = state;
				mTabMenu.Items.Add("Dock as " + state, null, delegate { mMenuContent.Show(this, target); });
			}
		}

		private void AddArea(DockState state, DockStyle dock)
		{
			TabControl area = new TabControl();
			area.Dock = dock;
			area.MouseUp += OnAreaMouseUp;
			area.Selected += delegate(object sender, TabControlEventArgs e) { if (e.TabPage != null) e.TabPage.PerformLayout(); };
			if (dock != DockStyle.Fill)
			{
				Splitter splitter = new Splitter();
				splitter.Dock = dock;
				splitter.Visible = false;
				area.Visible = false;
				mSplitters[state] = splitter;
				Controls.Add(splitter);
			}
			mAreas[state] = area;
			Controls.Add(area);
		}

		#endregion //Constructors

		#region Contents

		internal void AddContent(DockContent content)
		{
			TabPage page = content.Page;
			TabControl area = mAreas[content.DockState];
			if (page.Parent != area)
			{
				RemoveContent(content);
				area.TabPages.Add(page);
			}
			area.SelectedTab = page;
			UpdateAreas();
			area.PerformLayout();
			page.PerformLayout();
		}

		internal void RemoveContent(DockContent content)
		{
			TabPage page = content.Page;
			TabControl area = page.Parent as TabControl;
			if (area != null)
			{
				// select another tab first: Mono's TabControl fails when the selected tab holding the focus goes away
				int index = area.TabPages.IndexOf(page);
				if (area.SelectedIndex == index)
					area.SelectedIndex = area.TabCount == 1 ? -1 : (index == 0 ? 1 : index - 1);
				area.TabPages.Remove(page);
				UpdateAreas();
			}
		}

		private void UpdateAreas()
		{
			foreach (KeyValuePair<DockState, Splitter> pair in mSplitters)
			{
				TabControl area = mAreas[pair.Key];
				bool show = area.TabCount > 0;
				if (show && !area.Visible)
				{
					if (area.Dock == DockStyle.Left || area.Dock == DockStyle.Right)
						area.Width = Math.Max(150, Width / 4);
					else
						area.Height = Math.Max(100, Height / 4);
				}
				area.Visible = show;
				pair.Value.Visible = show;
			}
		}

		private void OnAreaMouseUp(object sender, MouseEventArgs e)
		{
			TabControl area = (TabControl)sender;
			for (int i = 0; i < area.TabCount; i++)
			{
				if (area.GetTabRect(i).Contains(e.Location))
				{
					DockContent content = (DockContent)area.TabPages[i].Tag;
					if (e.Button == MouseButtons.Middle)
					{
						content.CloseByUser();
					}
					else if (e.Button == MouseButtons.Right)
					{
						area.SelectedIndex = i;
						mMenuContent = content;
						mTabMenu.Show(area, e.Location);
					}
					return;
				}
			}
		}

		#endregion //Contents

		#region Layout persistence

		/// <summary>
		/// The contents that have a tab, area by area in tab order.
		/// </summary>
		private List<DockContent> ShownContents()
		{
			List<DockContent> shown = new List<DockContent>();
			foreach (TabControl area in mAreas.Values)
			{
				foreach (TabPage page in area.TabPages)
					shown.Add((DockContent)page.Tag);
			}
			return shown;
		}

		/// <summary>
		/// Writes the shown contents: persist string (the content's type name) and dock state.
		/// </summary>
		public void SaveAsXml(TextWriter writer)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter xml = XmlWriter.Create(writer, settings))
			{
				xml.WriteStartElement("DockPanel");
				xml.WriteAttributeString("FormatVersion", "1.0");
				foreach (DockContent content in ShownContents())
				{
					xml.WriteStartElement("Content");
					xml.WriteAttributeString("PersistString", content.GetType().FullName);
					xml.WriteAttributeString("DockState", content.DockState.ToString());
					xml.WriteEndElement();
				}
				xml.WriteEndElement();
			}
		}

		/// <summary>
		/// Hides the shown contents and shows the ones the layout names, as the callback creates them (null: skipped).
		/// Malformed XML throws XmlException; well-formed XML that is not a layout throws ArgumentException, before anything changes.
		/// </summary>
		public void LoadFromXml(TextReader reader, DeserializeDockContent deserializeContent, bool closeStream)
		{
			XmlDocument document = new XmlDocument();
			document.Load(reader);
			if (closeStream)
				reader.Close();

			XmlElement root = document.DocumentElement;
			if (root.Name != "DockPanel")
				throw new ArgumentException("The layout's root element is not DockPanel.");
			List<KeyValuePair<string, DockState>> entries = new List<KeyValuePair<string, DockState>>();
			foreach (XmlNode node in root.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null)
					continue;
				string persistString = element.GetAttribute("PersistString");
				string dockState = element.GetAttribute("DockState");
				if (element.Name != "Content" || persistString.Length == 0 || !Enum.IsDefined(typeof(DockState), dockState))
					throw new ArgumentException("Invalid layout entry: " + element.OuterXml);
				DockState state = (DockState)Enum.Parse(typeof(DockState), dockState);
				if (state == DockState.Unknown || state == DockState.Hidden)
					throw new ArgumentException("Invalid dock state in layout: " + dockState);
				entries.Add(new KeyValuePair<string, DockState>(persistString, state));
			}

			foreach (DockContent content in ShownContents())
				content.Hide();
			foreach (KeyValuePair<string, DockState> entry in entries)
			{
				IDockContent content = deserializeContent(entry.Key);
				if (content != null)
					content.Show(this, entry.Value);
			}
		}

		#endregion //Layout persistence
	}
}
