/*
 * Loads the ID cards assigned to a person known only by a numeric id. It wraps the id in a new
 * IDPerson and passes it to the IDPerson overload of LoadAssignedIDCardCollection, logging and
 * rethrowing any error.
 */
using System;
using VallaFen.Core;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase
    {
        public IDCardCollection LoadAssignedIDCardCollection(int idPerson)
        {
            if (_logFile != null)
                _logFile.Add(new LogItem(EventLevel.Trace, this, "#015 - LoadAssignedIDCardCollection(int idPerson)"));

            IDCardCollection iDCardCollectionSystem = null;
            try
            {
                // Only Id is set on this temporary IDPerson; the overload receives nothing else
                // about the person.
                IDPerson person = new IDPerson();
                person.Id = idPerson;

                iDCardCollectionSystem = LoadAssignedIDCardCollection(person);
            }
            catch (Exception exc)
            {
                if (_logFile != null)
                    _logFile.Add(new LogItem(EventLevel.Error, this, "#015 - LoadAssignedIDCardCollection(int idPerson)\r\n" + exc.Message));
                throw;
            }

            return iDCardCollectionSystem;
        }
    }
}
