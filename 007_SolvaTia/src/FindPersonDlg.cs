using System.Collections.Generic;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;
using SelriVex.Dialogs;

namespace SolvaTia
{
    /// <summary>
    /// Person search of the main window. The choice is made in SelectPersonDlg (folder tree and
    /// person list); the first person chosen is returned, null when nothing was chosen.
    /// </summary>
    public class FindPersonDlg
    {
        public static IDPerson Find(IDDatabase database, MicroreaderClient microReader)
        {
            return Find(database, microReader, null);
        }

        public static IDPerson Find(IDDatabase database, MicroreaderClient microReader, IDFolder folder)
        {
            List<IDPerson> persons = SelectPersonDlg.Select(Form.ActiveForm, database);
            if (persons.Count > 0)
            {
                return persons[0];
            }
            return null;
        }
    }
}
