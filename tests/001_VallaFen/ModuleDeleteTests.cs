using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VallaFen;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.VallaFenSettings
{
    public class ModuleDeleteTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// The system settings dialog as the attendance program opens it: a module of a mini Plus
        /// system deleted (answered Yes) and the dialog closed with OK.
        /// </summary>
        [Fact]
        public void DeletedModule_IsGoneFromTheDatabase()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/04_monitor.sql", "045_SelriVexGTDatabase/sql/gt.sql"))
            {
                var database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                database.LoggedInUser = database.Login("Administrator", "admin");
                var controller = new IDController(5, "System 5", 1);
                database.SaveIDController(controller);
                database.SaveIDModuleDefinition(new IDModuleDefinition(1, 5, "Reader 1", IDModuleDefinition.IDModuleType.Reader));
                bool deleted = false;
                Form shown = null;
                var messages = new List<string>();
                using (var timer = new Timer { Interval = 50, Enabled = true })
                {
                    timer.Tick += (s, e) =>
                    {
                        Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                        if (form?.GetType().Name == "MessageBoxForm")
                        {
                            messages.Add(Field<string>(form, "msgbox_text"));
                            form.Controls.OfType<Button>().OrderBy(b => b.Text != "Yes").First().PerformClick();
                        }
                        if (!(form is EditSystemPropertiesDlg))
                            return;
                        shown = form;
                        ListView systems = Field<ListView>(form, "listView2"), modules = Field<ListView>(form, "listView1");
                        if (deleted)
                            Field<Button>(form, "OKBtn").PerformClick();
                        else if (!systems.IsHandleCreated)
                            Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPage3");
                        else if (systems.SelectedItems.Count == 0)
                            systems.Items[0].Selected = true;
                        else if (modules.Items.Count > 0)
                        {
                            modules.Items[0].Selected = true;
                            deleted = true;
                            form.BeginInvoke((MethodInvoker)Field<ToolStripMenuItem>(form, "deleteToolStripMenuItem1").PerformClick);
                        }
                    };
                    EditSystemPropertiesDlg.Edit(database);
                }
                // Edit leaves its dialog undisposed: its status timer would go on asking the stopped server.
                shown.Dispose();

                Assert.Equal(new[] { string.Format(EditSystemPropertiesDlg.rsDeleteSelectedModules, 1) }, messages);
                Assert.Empty(database.LoadIDModuleDefinitionCollection(controller));
                database.Close();
            }
        }
    }
}
