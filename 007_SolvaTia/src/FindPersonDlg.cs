using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using VallaFen.Core;
using VallaFen.Database;
using VallaFen.Utils;
using SelriVex.Dialogs;

namespace SolvaTia
{
    /// <summary>
    /// Person search of the main window. The choice is made in SelectPersonDlg (folder tree and
    /// person list); the first person chosen is returned, null when nothing was chosen. While it is
    /// open, a card laid on the enabled micro reader picks the person holding it and closes the
    /// choice; a card nobody holds picks nobody. SelectPersonDlg takes no folder, so the choice
    /// offers every folder the operator may see.
    /// </summary>
    public class FindPersonDlg
    {
        public static IDPerson Find(IDDatabase database, MicroreaderClient microReader)
        {
            return Find(database, microReader, null);
        }

        public static IDPerson Find(IDDatabase database, MicroreaderClient microReader, IDFolder folder)
        {
            IDPerson holder = null;
            SynchronizationContext context = SynchronizationContext.Current;
            MicroreaderClient.OnCardEventHandler onCard = (sender, code) => context.Post(delegate
            {
                IDCardCollection cards = database.FindIDCardsByCode(code.ToString());
                if (cards.Count > 0 && cards[0].IDPerson > 0)
                {
                    holder = database.GetIDPerson(cards[0].IDPerson, false);
                    foreach (Form form in Application.OpenForms)
                        if (form is SelectPersonDlg)
                            form.Close();
                }
            }, null);
            microReader.OnCard += onCard;
            try
            {
                microReader.Open();
            }
            catch (SocketException)
            {
                // No reader host to reach: the person is then chosen in the dialog alone, without a card.
            }
            List<IDPerson> persons = SelectPersonDlg.Select(Form.ActiveForm, database);
            microReader.OnCard -= onCard;
            microReader.Close();
            if (persons.Count > 0)
            {
                return persons[0];
            }
            return holder;
        }
    }
}
