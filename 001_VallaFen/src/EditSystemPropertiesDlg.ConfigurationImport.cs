/*
 * Imports a controller's setup from a .cfg INI file into the dialog's controller list, and copies
 * system event settings between modules through the clipboard as XML. LoadConfiguration first
 * reads the AppProperties section to learn the hardware address, name and eight user-event
 * bitmasks. It then matches the controller against listView2 items and _controllers, and only
 * after that rebuilds its user events from the Events section and its modules from the
 * Descriptions section. CopySystemEvents writes one module's events as an IDSystemEvents XML
 * document, and PasteSystemEvents reads that same shape back and merges it into the selected
 * modules by event ID.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;
using ICSharpCode.SharpZipLib.Zip;
using VallaFen.Utils;
using VallaFen.Core;
using VallaFen.Database;

namespace VallaFen
{
    public partial class EditSystemPropertiesDlg : System.Windows.Forms.Form, ITranslatable
    {
        /// <summary>
        /// After a Yes/No confirmation, lets the user pick a .cfg file and merges it into the
        /// matching controller, or into a new one. Any exception inside the try is shown as an
        /// error box. The user can leave early at three points: a cancelled file dialog, a
        /// cancelled merge-options dialog, or a hardware address already used by a controller with
        /// non-zero Flags.
        /// </summary>
        private void LoadConfiguration()
        {
            DialogResult dr;

            dr = MessageBox.Show(rsLoadConf1 + " " + rsLoadConf2, DiaText.Dictionary[DiaText.POTVRZENI], MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if(dr == DialogResult.Yes)
            {
                try
                {
                    System.Windows.Forms.OpenFileDialog openFileDlg1 = new System.Windows.Forms.OpenFileDialog();
                    // Called before _lastCFGFile is read, so the file dialog can start from the
                    // last used file.
                    ConfigurationFile.GetSection(this, this.Name);
                    // With a remembered file, the dialog opens in that file's folder with the file
                    // preselected; otherwise both stay empty.
                    if(_lastCFGFile.Length > 0)
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(this._lastCFGFile);
                        openFileDlg1.InitialDirectory = fi.Directory.FullName;
                        openFileDlg1.FileName = fi.FullName;
                    }
                    else
                    {
                        openFileDlg1.InitialDirectory = "";
                        openFileDlg1.FileName = "";
                    }
                    openFileDlg1.DefaultExt = "*.cfg";
                    openFileDlg1.Filter = rsCFGFile + "|*.cfg";
                    if(openFileDlg1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Remembered before parsing, so it is kept even if the file later fails to
                        // parse.
                        this._lastCFGFile = openFileDlg1.FileName;
                        Cursor.Current = Cursors.WaitCursor;
                        // c starts as a fresh controller that only holds the values parsed from
                        // the file. Once an existing controller with the same address is found, c
                        // is switched to that object, so every later change lands on the
                        // controller that is already listed.
                        IDController c = new IDController();
                        int eventsBegin;
                        int eventsEnd1;
                        int eventsEnd2;
                        int eventsEnd3;
                        int eventsEnd4;
                        int eventsEnd5;
                        int eventsEnd6;
                        int eventsEnd7;

                        // These stay 0 when their key is missing, so that block of user events is
                        // simply not created.
                        eventsBegin = 0;
                        eventsEnd1 = 0;
                        eventsEnd2 = 0;
                        eventsEnd3 = 0;
                        eventsEnd4 = 0;
                        eventsEnd5 = 0;
                        eventsEnd6 = 0;
                        eventsEnd7 = 0;

                        // The module list is cleared before any parsing, so it stays empty even if
                        // reading the file throws.
                        this.listView1.Items.Clear();

                        IniFile f = new IniFile(openFileDlg1.FileName);
                        Hashtable hb = f.GetSection("AppProperties");
                        IDictionaryEnumerator e = hb.GetEnumerator();
                        e.Reset();
                        while (e.MoveNext())
                        {
                            // Keys are compared after ToUpper, so case in the file does not
                            // matter; unknown keys are ignored. A value that is not a valid
                            // integer makes int.Parse throw, and the whole import goes to the
                            // catch.
                            if((e.Key as string).ToUpper() == "HWADDRESS")
                            {
                                c.HWAddress = int.Parse(e.Value as string);
                            }
                            else if((e.Key as string).ToUpper() == "APPNAME")
                            {
                                c.Name = e.Value as string;
                            }
                            else if((e.Key as string).ToUpper() == "USEREVENTS")
                            {
                                eventsBegin = int.Parse(e.Value as string);
                            }
                            else if((e.Key as string).ToUpper() == "USEREVENTS1")
                            {
                                eventsEnd1 = int.Parse(e.Value as string);
                            }
                            else if((e.Key as string).ToUpper() == "USEREVENTS2")
                            {
                                eventsEnd2 = int.Parse(e.Value as string);
                            }
                            else if((e.Key as string).ToUpper() == "USEREVENTS3")
                            {
                                eventsEnd3 = int.Parse(e.Value as string);
                            }
                            else if((e.Key as string).ToUpper() == "USEREVENTS4")
                            {
                                eventsEnd4 = int.Parse(e.Value as string);
                            }
                            else if((e.Key as string).ToUpper() == "USEREVENTS5")
                            {
                                eventsEnd5 = int.Parse(e.Value as string);
                            }
                            else if((e.Key as string).ToUpper() == "USEREVENTS6")
                            {
                                eventsEnd6 = int.Parse(e.Value as string);
                            }
                            else if((e.Key as string).ToUpper() == "USEREVENTS7")
                            {
                                eventsEnd7 = int.Parse(e.Value as string);
                            }
                        }

                        // Both default to true. They only change when an existing listed
                        // controller is found and the options dialog is accepted.
                        bool bOverwriteApplicationName = true;
                        bool bOverwriteUserEvents = true;

                        ListViewItem controller = null;
                        // Only the first listed item with the same hardware address is used,
                        // because every path inside the match ends with break or return.
                        foreach(ListViewItem item in this.listView2.Items)
                        {
                            if(((IDController) item.Tag).HWAddress == c.HWAddress)
                            {
                                // Flags 0 is the only kind that may be merged. A matching address
                                // with any other Flags value ends the import with a warning, and
                                // nothing has been changed yet at that point.
                                if(((IDController) item.Tag).Flags == 0)
                                {
                                    controller = item;

                                    SelectSystemModulesLoadPropertiesDlg dlg = new SelectSystemModulesLoadPropertiesDlg(String.Format(rsMethodLoad, item.SubItems[0].Text, item.SubItems[1].Text));
                                    if(dlg.ShowDialog() == DialogResult.OK)
                                    {
                                        bOverwriteApplicationName = dlg.checkBox1.Checked;
                                        bOverwriteUserEvents = dlg.checkBox2.Checked;
                                    }
                                    else
                                    {
                                        // Cancelling the options dialog leaves the method here,
                                        // before any controller data is touched.
                                        return;
                                    }
                                    Cursor.Current = Cursors.WaitCursor;

                                    // When enabled, both the controller object and its visible
                                    // name column (SubItems[1]) are updated.
                                    if(bOverwriteApplicationName)
                                    {
                                        ((IDController) controller.Tag).Name = c.Name;
                                        controller.SubItems[1].Text = c.Name;
                                    }
                                    c = controller.Tag as IDController; 
                                    break;
                                }
                                else
                                {
                                    MessageBox.Show(rsOtherSystemWithTheSameSystemIdAlreadyInstalled, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                        // Only reached when no list row matched. A controller in _controllers with
                        // the same address and Flags 0 is reused instead. Because no dialog was
                        // shown, bOverwriteApplicationName is still true, so its name is always
                        // replaced here.
                        if(controller == null)
                        {
                            foreach(IDController tester in this._controllers)
                            {
                                if((tester.HWAddress == c.HWAddress) && (tester.Flags == 0))
                                {
                                    // only update name
                                    if(bOverwriteApplicationName)
                                    {
                                        tester.Name = c.Name;
                                    }
                                    c = tester;
                                    break;
                                }
                            }
                        }
                        // Still no match: a new row is built and added to listView2, showing
                        // address, name and a system type chosen from Flags (0, 1 or anything
                        // else).
                        if(controller == null)
                        {
                            controller = new ListViewItem(c.HWAddress.ToString());
                            controller.SubItems.Add(c.Name);
                            if(c.Flags == 0)
                            {
                                controller.SubItems.Add(rsAPS400);
                            }
                            else if(c.Flags == 1)
                            {
                                controller.SubItems.Add(rsAPSMiniPlus);
                            }
                            else
                            {
                                controller.SubItems.Add(rsUnknownSystem);
                            }
                            controller.Tag = c;
                            this.listView2.Items.Add(controller);
                        }

                        // The old modules are kept only so the Descriptions loop can reuse
                        // matching module objects. Modules that are not listed in the file do not
                        // survive. From here on, c is changed in place, so a later exception
                        // leaves the earlier changes applied.
                        IDModuleDefinitionCollection oldModules = c.Modules;
                        c.Modules = new IDModuleDefinitionCollection();

                        // Keys that TryParseCFGKey rejects are skipped silently. Each accepted
                        // event takes its description from the value and is tied to this
                        // controller's address.
                        Hashtable hbe = f.GetSection("Events");
                        IDictionaryEnumerator ee = hbe.GetEnumerator();
                        ee.Reset();
                        IDSystemEventCollection systemEvents = new IDSystemEventCollection();
                        while(ee.MoveNext())
                        {
                            IDSystemEvent evnt = new IDSystemEvent();
                            if(evnt.TryParseCFGKey(ee.Key as String))
                            {
                                evnt.Description = ee.Value as String;
                                evnt.HWController = c.HWAddress;
                                systemEvents.Add(evnt);
                            }
                        }

                        // Rebuilds the user events from the eight bitmasks. Each set bit i in a
                        // mask creates one user event. The mask read from USEREVENTS covers user
                        // events 1–8 and system event IDs 60–67. USEREVENTS1 through USEREVENTS7
                        // cover user events 9–64 and system event IDs 161–216, in blocks of eight.
                        IDUserEventCollection userEvents = new IDUserEventCollection();
                        for(int i = 0; i < 8; i++)
                        {
                            // Example: if USEREVENTS3 is 4, only bit 2 is set. That gives system
                            // event ID 177 + 2 = 179 and user event number 25 + 2 = 27. Its
                            // fallback text is rsUserEvent plus " 3", because the label uses i +
                            // 1, the bit position within the mask.
                            if((eventsBegin & (1 << i)) == (1 << i))
                            {
                                IDSystemEvent search = new IDSystemEvent(c.HWAddress, 0, 60 + i, rsUserEvent + " " + (i + 1), "", 0);
                                // The description comes from the matching event in the file's
                                // Events section. When there is none, the search object itself is
                                // used, so its fallback text becomes the description.
                                IDSystemEvent evnt = systemEvents.ContainsSystemEvent(search);
                                if(evnt == null)
                                {
                                    evnt = search;
                                }
                                IDUserEvent found = new IDUserEvent(c.HWAddress, i + 1, evnt.Description);
                                // If the controller already has this user event, that object is
                                // kept. Its description is only replaced when the user chose to
                                // overwrite user events; otherwise the old text stays.
                                IDUserEvent uevnt = c.UserEvents.ContainsUserEvent(found);
                                if(uevnt != null)
                                {
                                    if(bOverwriteUserEvents)
                                    {
                                        uevnt.Description = found.Description;
                                    }
                                    found = uevnt;
                                }
                                uevnt = found;
                                userEvents.Add(uevnt);
                            }
                            // Same steps as the block above, for USEREVENTS1: system event IDs
                            // 161–168 and user events 9–16.
                            if((eventsEnd1 & (1 << i)) == (1 << i))
                            {
                                IDSystemEvent search = new IDSystemEvent(c.HWAddress, 0, 161 + i, rsUserEvent + " " + (i + 1), "", 0);
                                IDSystemEvent evnt = systemEvents.ContainsSystemEvent(search);
                                if(evnt == null)
                                {
                                    evnt = search;
                                }
                                IDUserEvent found = new IDUserEvent(c.HWAddress, 9 + i, evnt.Description);
                                IDUserEvent uevnt = c.UserEvents.ContainsUserEvent(found);
                                if(uevnt != null)
                                {
                                    if(bOverwriteUserEvents)
                                    {
                                        uevnt.Description = found.Description;
                                    }
                                    found = uevnt;
                                }
                                uevnt = found;
                                userEvents.Add(uevnt);
                            }
                            // USEREVENTS2: system event IDs 169–176, user events 17–24.
                            if((eventsEnd2 & (1 << i)) == (1 << i))
                            {
                                IDSystemEvent search = new IDSystemEvent(c.HWAddress, 0, 169 + i, rsUserEvent + " " + (i + 1), "", 0);
                                IDSystemEvent evnt = systemEvents.ContainsSystemEvent(search);
                                if(evnt == null)
                                {
                                    evnt = search;
                                }
                                IDUserEvent found = new IDUserEvent(c.HWAddress, 17 + i, evnt.Description);
                                IDUserEvent uevnt = c.UserEvents.ContainsUserEvent(found);
                                if(uevnt != null)
                                {
                                    if(bOverwriteUserEvents)
                                    {
                                        uevnt.Description = found.Description;
                                    }
                                    found = uevnt;
                                }
                                uevnt = found;
                                userEvents.Add(uevnt);
                            }
                            // USEREVENTS3: system event IDs 177–184, user events 25–32.
                            if((eventsEnd3 & (1 << i)) == (1 << i))
                            {
                                IDSystemEvent search = new IDSystemEvent(c.HWAddress, 0, 177 + i, rsUserEvent + " " + (i + 1), "", 0);
                                IDSystemEvent evnt = systemEvents.ContainsSystemEvent(search);
                                if(evnt == null)
                                {
                                    evnt = search;
                                }
                                IDUserEvent found = new IDUserEvent(c.HWAddress, 25 + i, evnt.Description);
                                IDUserEvent uevnt = c.UserEvents.ContainsUserEvent(found);
                                if(uevnt != null)
                                {
                                    if(bOverwriteUserEvents)
                                    {
                                        uevnt.Description = found.Description;
                                    }
                                    found = uevnt;
                                }
                                uevnt = found;
                                userEvents.Add(uevnt);
                            }
                            // USEREVENTS4: system event IDs 185–192, user events 33–40.
                            if((eventsEnd4 & (1 << i)) == (1 << i))
                            {
                                IDSystemEvent search = new IDSystemEvent(c.HWAddress, 0, 185 + i, rsUserEvent + " " + (i + 1), "", 0);
                                IDSystemEvent evnt = systemEvents.ContainsSystemEvent(search);
                                if(evnt == null)
                                {
                                    evnt = search;
                                }
                                IDUserEvent found = new IDUserEvent(c.HWAddress, 33 + i, evnt.Description);
                                IDUserEvent uevnt = c.UserEvents.ContainsUserEvent(found);
                                if(uevnt != null)
                                {
                                    if(bOverwriteUserEvents)
                                    {
                                        uevnt.Description = found.Description;
                                    }
                                    found = uevnt;
                                }
                                uevnt = found;
                                userEvents.Add(uevnt);
                            }
                            // USEREVENTS5: system event IDs 193–200, user events 41–48.
                            if((eventsEnd5 & (1 << i)) == (1 << i))
                            {
                                IDSystemEvent search = new IDSystemEvent(c.HWAddress, 0, 193 + i, rsUserEvent + " " + (i + 1), "", 0);
                                IDSystemEvent evnt = systemEvents.ContainsSystemEvent(search);
                                if(evnt == null)
                                {
                                    evnt = search;
                                }
                                IDUserEvent found = new IDUserEvent(c.HWAddress, 41 + i, evnt.Description);
                                IDUserEvent uevnt = c.UserEvents.ContainsUserEvent(found);
                                if(uevnt != null)
                                {
                                    if(bOverwriteUserEvents)
                                    {
                                        uevnt.Description = found.Description;
                                    }
                                    found = uevnt;
                                }
                                uevnt = found;
                                userEvents.Add(uevnt);
                            }
                            // USEREVENTS6: system event IDs 201–208, user events 49–56.
                            if((eventsEnd6 & (1 << i)) == (1 << i))
                            {
                                IDSystemEvent search = new IDSystemEvent(c.HWAddress, 0, 201 + i, rsUserEvent + " " + (i + 1), "", 0);
                                IDSystemEvent evnt = systemEvents.ContainsSystemEvent(search);
                                if(evnt == null)
                                {
                                    evnt = search;
                                }
                                IDUserEvent found = new IDUserEvent(c.HWAddress, 49 + i, evnt.Description);
                                IDUserEvent uevnt = c.UserEvents.ContainsUserEvent(found);
                                if(uevnt != null)
                                {
                                    if(bOverwriteUserEvents)
                                    {
                                        uevnt.Description = found.Description;
                                    }
                                    found = uevnt;
                                }
                                uevnt = found;
                                userEvents.Add(uevnt);
                            }
                            // USEREVENTS7: system event IDs 209–216, user events 57–64.
                            if((eventsEnd7 & (1 << i)) == (1 << i))
                            {
                                IDSystemEvent search = new IDSystemEvent(c.HWAddress, 0, 209 + i, rsUserEvent + " " + (i + 1), "", 0);
                                IDSystemEvent evnt = systemEvents.ContainsSystemEvent(search);
                                if(evnt == null)
                                {
                                    evnt = search;
                                }
                                IDUserEvent found = new IDUserEvent(c.HWAddress, 57 + i, evnt.Description);
                                IDUserEvent uevnt = c.UserEvents.ContainsUserEvent(found);
                                if(uevnt != null)
                                {
                                    if(bOverwriteUserEvents)
                                    {
                                        uevnt.Description = found.Description;
                                    }
                                    found = uevnt;
                                }
                                uevnt = found;
                                userEvents.Add(uevnt);
                            }
                        }
                        // The whole collection is replaced, so any user event whose bit is clear
                        // in the file is removed from the controller.
                        c.UserEvents = userEvents;

                        Hashtable hbd = f.GetSection("Descriptions");
                        IDictionaryEnumerator de = hbd.GetEnumerator();
                        de.Reset();
                        while(de.MoveNext())
                        {
                            // Each key is a module address and must be a valid integer; a
                            // non-numeric key throws and ends the import.
                            int address = int.Parse(de.Key as string);
                            string text = de.Value as string;

                            // The module type is chosen by address range: 0 system events, 1–64
                            // user events, 71–78 user-event I/O, 100 local outputs, 101–108 remote
                            // outputs, 250–255 remotes cluster. Any other address, such as 80 or
                            // 109, stays Unknown.
                            IDModuleDefinition.IDModuleType type = IDModuleDefinition.IDModuleType.Unknown;
                            if(address == 0)
                            {
                                type = IDModuleDefinition.IDModuleType.SystemEvents;
                            }
                            else if(address > 0 && address < 65)
                            {
                                type = IDModuleDefinition.IDModuleType.UserEvents;
                            }
                            else if(address >= 71 && address <= 78)
                            {
                                type = IDModuleDefinition.IDModuleType.UserEventIO;
                            }
                            else if(address == 100)
                            {
                                type = IDModuleDefinition.IDModuleType.LocalOutputs;
                            }
                            else if(address >= 101 && address <= 108)
                            {
                                type = IDModuleDefinition.IDModuleType.RemoteOutputs;
                            }
                            else if(address >= 250 && address <= 255)
                            {
                                type = IDModuleDefinition.IDModuleType.RemotesCluster;
                            }
                            
                            IDModuleDefinition search = new IDModuleDefinition(address, c.HWAddress, text, type);
                            // An existing module that matches is reused. Its text is replaced only
                            // when bOverwriteApplicationName is set, so this one option covers
                            // both the controller name and the module texts.
                            IDModuleDefinition found = oldModules.ContainsModule(search);
                            if(found != null)
                            {
                                if(bOverwriteApplicationName)
                                {
                                    found.Text = search.Text;
                                }
                                search = found;
                            }
                            c.Modules.Add(search);

                            // Each module gets the parsed system events that match its HWAddress.
                            // The old collection is read before it is replaced, so it can still be
                            // used for the merge below.
                            IDSystemEventCollection oldEvents = search.SystemEvents;
                            search.SystemEvents = systemEvents.GetModuleSystemEventsCollection(search.HWAddress);
                            // When user events are not being overwritten, the old descriptions and
                            // alert settings are copied onto matching new events. Changed is reset
                            // so these values do not show up as edits.
                            if(!bOverwriteUserEvents && (oldEvents != null))
                            {
                                foreach(IDSystemEvent evnt in oldEvents)
                                {
                                    IDSystemEvent edit = search.SystemEvents.ContainsSystemEvent(evnt);
                                    if(edit != null)
                                    {
                                        edit.Alert = evnt.Alert;
                                        edit.AlertLevel = evnt.AlertLevel;
                                        edit.Description = evnt.Description;
                                        edit.Changed = false;
                                    }
                                }
                            }
                        }
                        // Reached only on success. The imported controller becomes the single
                        // selected row in listView2.
                        Cursor.Current = Cursors.Default;
                        this.listView2.SelectedItems.Clear();
                        controller.Selected = true;
                    }
                }
                catch(Exception exc)
                {
                    MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs after a success, an exception, or a cancelled file dialog. It does not run
                // after the early returns inside the controller match.
                StartRefreshTimer();
            }
        }

        /// <summary>
        /// Puts the system events of exactly one selected module on the clipboard as XML text, in
        /// the shape PasteSystemEvents reads. With zero or several modules selected, it only shows
        /// a warning.
        /// </summary>
        private void CopySystemEvents()
        {
            if(listView1.SelectedItems.Count == 1)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                    // The IDSystemEvents root element is an empty wrapper. The collection's XML is
                    // appended as its first child, which is where PasteSystemEvents looks for it.
                    xd.LoadXml("<?xml version=\"1.0\" encoding=\"unicode\"?><!-- APS Administrator --><IDSystemEvents></IDSystemEvents>");
                    IDModuleDefinition module = listView1.SelectedItems[0].Tag as IDModuleDefinition;
                    // Events are loaded from the database only when they have not been loaded yet.
                    // The loaded collection is stored on the module, so later reads and edits use
                    // the same object.
                    if(module.SystemEvents == null)
                    {
                        module.SystemEvents = _database.LoadIDSystemEventCollection(module);
                    }
                    xd.DocumentElement.AppendChild(module.SystemEvents.SaveToXml(xd));
                    // The clipboard holds plain text, so the data can also be pasted into any
                    // other text target.
                    Clipboard.SetDataObject(xd.InnerXml);
                }
                catch(Exception exc)
                {
                    MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                Cursor.Current = Cursors.Default;
            }
            else
            {
                MessageBox.Show(EditSystemPropertiesDlg.rsSelectModule, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
        }

        /// <summary>
        /// Merges system event settings from the clipboard into every selected module. Only events
        /// that already exist locally with the same EventID are changed; clipboard events with no
        /// local match are ignored, and no events are added.
        /// </summary>
        private void PasteSystemEvents()
        {
            if(this.listView1.SelectedItems.Count == 0)
            {
                MessageBox.Show(EditSystemPropertiesDlg.rsModuleEmpty, DiaText.Dictionary[DiaText.UPOZORNENI], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Both options start false, so cancelling the options dialog leaves them false and the
            // method returns below without touching the clipboard.
            bool OverwriteDescription = false;
            bool OverwriteAlert = false;
            
            SelectSystemEventsCopyObjectsDlg dlg = new SelectSystemEventsCopyObjectsDlg();
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                OverwriteDescription = dlg.checkBox1.Checked;
                OverwriteAlert = dlg.checkBox2.Checked;
            }
            if(!OverwriteAlert && !OverwriteDescription)
            {
                return;
            }

            IDataObject ido = Clipboard.GetDataObject();
            // Any text on the clipboard is accepted at this point. Text that is not valid XML, or
            // XML without the expected child element, throws inside the try and is shown as an
            // error.
            if(ido.GetDataPresent(DataFormats.Text))
            {
                try
                {
                    System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
                    // With no resolver, the XML document does not fetch external resources while
                    // the clipboard text is parsed.
                    xd.XmlResolver = null;
                    xd.LoadXml((string) ido.GetData(DataFormats.Text));
                    IDSystemEventCollection coll = new IDSystemEventCollection();
                    // Reads the first child of the root, matching the element that
                    // CopySystemEvents appends under IDSystemEvents.
                    coll.LoadFromXml(xd.DocumentElement.FirstChild);
                    // An empty collection is turned into an error so the user sees a message
                    // instead of a silent no-op.
                    if(coll.Count == 0)
                    {
                        throw new Exception(EditSystemPropertiesDlg.rsClipboardEmpty);
                    }

                    foreach(ListViewItem item in this.listView1.SelectedItems)
                    {
                        IDModuleDefinition list = item.Tag as IDModuleDefinition;
                        // Loads events lazily, the same way CopySystemEvents does, so modules that
                        // were never opened can still receive pasted settings.
                        if(list.SystemEvents == null)
                        {
                            list.SystemEvents = _database.LoadIDSystemEventCollection(list);
                        }
                        foreach(IDSystemEvent local in list.SystemEvents)
                        {
                            // Matching is by EventID only. The same clipboard event can therefore
                            // be applied to several modules, even ones on other controllers.
                            IDSystemEvent remote = coll.ContainsSystemEventID(local.EventID);
                            if(remote != null)
                            {
                                if(OverwriteDescription)
                                {
                                    local.Description = remote.Description;
                                }
                                // Alert level and alert flag are always copied together.
                                if(OverwriteAlert)
                                {
                                    local.AlertLevel = remote.AlertLevel;
                                    local.Alert = remote.Alert;
                                }
                            }
                        }
                    }
                }
                catch(Exception exc)
                {
                    System.Windows.Forms.MessageBox.Show(exc.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Shown when the clipboard holds no text at all, for example an image or a file
                // list.
                MessageBox.Show(EditSystemPropertiesDlg.rsClipboardIncorect, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
