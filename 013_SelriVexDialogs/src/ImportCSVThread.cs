/*
 * Imports queued rows into a database on a background thread and reports progress, failure and
 * completion through events. Start creates a thread that runs Import. Import takes the first row
 * off the shared list under a lock and raises progress with a running count. It then saves any
 * person in the row into the import folder, and any card, linked to that person. The loop ends
 * when the list is empty or a save throws, and the finish event then reports whether no exception
 * occurred and how many rows were taken. All three events are raised on the worker thread.
 */
using VallaFen.Core;
using VallaFen.Database;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelriVex.Dialogs
{
    public class ImportCSVThread
    {
        /// <summary>
        /// Rows waiting to be imported. Each row is a list of objects, and the list is consumed
        /// from the front. It is also the object locked while a row is removed.
        /// </summary>
        System.Collections.Generic.List<System.Collections.Generic.List<object>> _data;
        VallaFen.Database.IDDatabase _database;
        VallaFen.Core.IDFolder _importFolder;
        private System.Threading.Thread _thread;

        public delegate void ExceptionEventHandler(object sender, System.Exception exception);
        public event ExceptionEventHandler OnException;

        public delegate void ProgressEventHandler(object sender, int value);
        public event ProgressEventHandler OnProgress;

        public delegate void FinishEventHandler(object sender, bool successful, int count);
        public event FinishEventHandler OnFinish;

        public ImportCSVThread(System.Collections.Generic.List<System.Collections.Generic.List<object>> data, VallaFen.Core.IDFolder importFolder, VallaFen.Database.IDDatabase database)
        {
            _data = data;
            _importFolder = importFolder;
            _database = database;
        }

        public void Start()
        {
            // Import's loop condition reads _thread, so Import depends on Start having assigned
            // it.
            _thread = new System.Threading.Thread(Import);
            _thread.Start();
        }

        public void Import()
        {
            // n counts rows taken off the list, including a row whose save fails. For example, if
            // two rows save and the third throws, finish reports false and 3.
            int n = 0;
            System.Exception exception = null;
            while (_thread.IsAlive)
            {
                if (_data.Count <= 0)
                    break;
                System.Collections.Generic.List<object> data = null;
                lock (_data)
                {
                    data = _data[0];
                    _data.RemoveAt(0);
                }

                n++;
                if (OnProgress != null)
                    OnProgress(this, n);
                try
                {
                    VallaFen.Core.IDCard card = null;
                    VallaFen.Core.IDPerson person = null;
                    // When a row holds several cards or persons, the last of each kind wins.
                    foreach (object obj in data)
                    {
                        if (obj is VallaFen.Core.IDCard)
                            card = obj as VallaFen.Core.IDCard;
                        if (obj is VallaFen.Core.IDPerson)
                            person = obj as VallaFen.Core.IDPerson;
                    }

                    // The person is saved before the card, so the card reads person.Id after that
                    // save.
                    if (person != null)
                    {
                        person.ParentFolder = _importFolder;
                        _database.SaveIDPerson(person);
                    }

                    if (card != null)
                    {
                        // A stored card with the same code lends its Id to the imported card,
                        // which carries that Id into SaveIDCard.
                        VallaFen.Core.IDCard db_card = _database.FindCardCode(card.Code.ToString());
                        if (db_card != null)
                            card.Id = db_card.Id;

                        if (person != null)
                            card.IDPerson = person.Id;

                        _database.SaveIDCard(card);
                    }
                }
                catch (System.Exception ex)
                {
                    // The first failure stops the whole import, and rows not yet taken stay in
                    // _data.
                    exception = ex;
                    if (OnException != null)
                        OnException(this, ex);
                    break;
                }
            }

            if (OnFinish != null)
                OnFinish(this, exception == null, n);
        }

    }
}
