/*
 * Reads the rows of one query on a single background thread and groups the accepted ones into
 * pages kept in a list that both threads share under a lock on that list. The caller moves a page
 * cursor; a cursor past the loaded pages is kept as a pending request, and AddPage answers it when
 * the worker appends exactly that page. Open has to be called before anything is read, while Close
 * only raises a flag that the worker checks before each row and before raising events. Subclasses
 * supply the rows, the error a row carries and an optional filter.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using VallaFen.Core;
using VallaFen.Database;

namespace SelriVex.Controls
{
    /// <summary>
    /// Reads a query's rows on its own worker thread and cuts them into pages of PageSize rows.
    /// GetPage, NextPage and PreviousPage hand a page to OnPage as soon as it is read; OnPageRead
    /// tells of each further page, OnDataRead of the end of the rows. Events come on the worker
    /// thread unless the page was already read, then on the caller's.
    /// </summary>
    public abstract class PagesThread<T>
    {
        public delegate void PageReadEventHandler(object sender, List<T> page);
        public delegate void ExceptionEventHandler(object sender, Exception exception);

        public event PageReadEventHandler OnPage;
        public event EventHandler OnDataRead;
        public event EventHandler OnPageRead;
        public event ExceptionEventHandler OnException;

        /// <summary>
        /// Shared with the worker; locking on it also guards _currentPage and _pageRequested in
        /// GetPage and AddPage.
        /// </summary>
        private readonly List<List<T>> _pages = new List<List<T>>();
        private readonly int _pageSize;
        private Thread _thread;
        /// <summary>
        /// volatile so the worker sees a Close made on another thread without taking a lock.
        /// </summary>
        private volatile bool _break;
        /// <summary>
        /// True while the page at _currentPage has been asked for but not yet read.
        /// </summary>
        private bool _pageRequested;
        private int _currentPage;

        protected PagesThread(int pageSize)
        {
            _pageSize = pageSize;
        }

        public int CurrentPage { get { return _currentPage; } }

        public int PagesLoaded { get { lock (_pages) return _pages.Count; } }

        /// <summary>The rows of the query, in the order the pages show them.</summary>
        protected abstract IEnumerable<T> Rows();

        /// <summary>The error that a row carries instead of data, or null.</summary>
        protected abstract Exception ErrorOf(T row);

        /// <summary>Whether the row belongs on the pages.</summary>
        protected virtual bool Accept(T row) { return true; }

        /// <summary>
        /// Starts at most one worker; a second call, even after the worker has ended, does nothing,
        /// so reading the query again needs a new instance.
        /// </summary>
        public void Open()
        {
            if (_thread == null)
            {
                _thread = new Thread(Read) { IsBackground = true };
                _thread.Start();
            }
        }

        public void GetPage(int index)
        {
            List<T> page = null;
            lock (_pages)
            {
                _currentPage = index;
                // Example: with 3 pages loaded, GetPage(1) returns page 1 at once, while
                // GetPage(3) records a pending request and leaves OnPage to the worker.
                _pageRequested = index >= _pages.Count;
                if (!_pageRequested)
                    page = _pages[index];
            }
            if (page != null && OnPage != null)
                OnPage(this, page);
        }

        /// <summary>
        /// Has no upper bound: asking past the final page after OnDataRead leaves the request
        /// pending, and no OnPage follows.
        /// </summary>
        public void NextPage()
        {
            GetPage(_currentPage + 1);
        }

        /// <summary>
        /// At page 0 this does nothing and raises no event.
        /// </summary>
        public void PreviousPage()
        {
            if (_currentPage > 0)
                GetPage(_currentPage - 1);
        }

        public void Close()
        {
            _break = true;
        }

        private void Read()
        {
            try
            {
                var page = new List<T>();
                foreach (T row in Rows())
                {
                    // Checked only before each row; a row that Rows() is still producing is
                    // finished first.
                    if (_break)
                        return;
                    Exception exception = ErrorOf(row);
                    // Throwing here ends the loop; the catch below reports it, and the pages added
                    // so far stay available.
                    if (exception != null)
                        throw exception;
                    if (!Accept(row))
                        continue;
                    page.Add(row);
                    // Example with page size 50: rows 1-50 become page 0 and rows 51-100 page 1. A
                    // page size of 0 or less never matches, so all rows end up in the one final
                    // page.
                    if (page.Count == _pageSize)
                    {
                        AddPage(page);
                        page = new List<T>();
                    }
                }
                // Adds the partial last page, e.g. 120 rows at size 50 give pages of 50, 50 and
                // 20. An empty or fully rejected result still gets one empty page, so a request
                // for page 0 is answered.
                if (page.Count > 0 || PagesLoaded == 0)
                    AddPage(page);
                if (!_break && OnDataRead != null)
                    OnDataRead(this, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                // Also catches exceptions thrown by Rows() itself or by OnPage and OnPageRead
                // handlers, which run inside this try; after Close nothing is reported.
                if (!_break && OnException != null)
                    OnException(this, exception);
            }
        }

        private void AddPage(List<T> page)
        {
            bool requested;
            lock (_pages)
            {
                _pages.Add(page);
                // Only the page the cursor waits for is delivered: with the cursor at 2 and
                // pending, appending pages 0 and 1 raises no OnPage, while page 2 does and clears
                // the request.
                requested = _pageRequested && _currentPage == _pages.Count - 1;
                if (requested)
                    _pageRequested = false;
            }
            // The page is kept, but once Close has been called no event is raised.
            if (_break)
                return;
            if (requested && OnPage != null)
                OnPage(this, page);
            // Raised for every appended page, after OnPage when both apply.
            if (OnPageRead != null)
                OnPageRead(this, EventArgs.Empty);
        }
    }

    /// <summary>The archive events of a period and conditions, page by page.</summary>
    public class ArchiveEventsThread : PagesThread<ArchiveEvent>
    {
        private readonly DateTime _dateFrom;
        private readonly DateTime _dateTo;
        private readonly Dictionary<int, IDModuleDefinition> _assignedModules;
        private readonly List<WhereClause> _whereClauses;
        private readonly IDDatabase _database;
        private readonly bool _newEventsFirst;

        /// <summary>
        /// Only stores the query; nothing is read until Open is called.
        /// </summary>
        public ArchiveEventsThread(DateTime dateFrom, DateTime dateTo, Dictionary<int, IDModuleDefinition> assignedModules, List<WhereClause> whereClauses, IDDatabase database, int pageSize, bool newEventsFirst)
            : base(pageSize)
        {
            _dateFrom = dateFrom;
            _dateTo = dateTo;
            _assignedModules = assignedModules;
            _whereClauses = whereClauses;
            _database = database;
            _newEventsFirst = newEventsFirst;
        }

        /// <summary>
        /// Called from Read, so the database query runs on the worker thread.
        /// </summary>
        protected override IEnumerable<ArchiveEvent> Rows()
        {
            return _database.GetEvents(_whereClauses, _dateFrom, _dateTo, _newEventsFirst);
        }

        protected override Exception ErrorOf(ArchiveEvent row)
        {
            return row.Exception;
        }

        /// <summary>Only events of the assigned modules (key controller * 256 + module), as SaveEventsThread saves them.</summary>
        protected override bool Accept(ArchiveEvent row)
        {
            // Example: controller 3 and module 5 give key 3 * 256 + 5 = 773. Rejected rows do not
            // count toward the page size.
            return _assignedModules.ContainsKey(row.ControllerAddress * 256 + row.ModuleAddress);
        }
    }

    /// <summary>The credit operations of a period and conditions, page by page.</summary>
    public class CreditOperationsThread : PagesThread<CRKreditOperation>
    {
        private readonly DateTime _dateFrom;
        private readonly DateTime _dateTo;
        private readonly List<CRKreditWhereClause> _whereClauses;
        private readonly IDDatabase _database;
        private readonly bool _newCreditOperationsFirst;
        private readonly Dictionary<int, CRKreditOperationType> _operationTypes;

        public CreditOperationsThread(DateTime dateFrom, DateTime dateTo, List<CRKreditWhereClause> whereClauses, IDDatabase database, int pageSize, bool newCreditOperationsFirst, Dictionary<int, CRKreditOperationType> operationTypes)
            : base(pageSize)
        {
            _dateFrom = dateFrom;
            _dateTo = dateTo;
            _whereClauses = whereClauses;
            _database = database;
            _newCreditOperationsFirst = newCreditOperationsFirst;
            _operationTypes = operationTypes;
        }

        /// <summary>
        /// There is no Accept override here, so every row without an error is paged.
        /// </summary>
        protected override IEnumerable<CRKreditOperation> Rows()
        {
            return _database.GetCreditOperations(_whereClauses, _dateFrom, _dateTo, _newCreditOperationsFirst, _operationTypes);
        }

        protected override Exception ErrorOf(CRKreditOperation row)
        {
            return row.Exception;
        }
    }
}
