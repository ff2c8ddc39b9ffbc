/*
 * Loads the list of EHS places, or returns an empty list when the schema version is below
 * _EHSminDatabaseVersion. Each place is loaded by its id, and the ids of its assigned persons can
 * be attached as Link objects.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using VallaFen.Core;


namespace VallaFen.Database
{
    public partial class IDDatabase
    {
        #region EHS
        public List<EHSPlace> EHSPlaceGetList(bool includeDeleted, bool loadIDOsobaList)
        {
            List<EHSPlace> items = new List<EHSPlace>();

            try
            {
                if (_version >= _EHSminDatabaseVersion)
                {
                    List<int> Ids = EHSPlaceGetIdList(includeDeleted);
                    foreach (int id in Ids)
                    {
                        EHSPlace place = EHSPlaceLoad(id);

                        // Assigned persons are looked up only when loadIDOsobaList is set;
                        // otherwise Id_PersonList stays as EHSPlaceLoad returned it.
                        if (loadIDOsobaList)
                        {
                            List<Link> assignedPersons = new List<Link>();
                            List<int> personIds = IDOsobaGetIdList_idMisto(id);
                            foreach (int idPerson in personIds)
                            {
                                assignedPersons.Add(new Link(idPerson));
                            }

                            place.Id_PersonList = assignedPersons;
                        }

                        items.Add(place);
                    }
                }
            }
            catch
            {
                throw;
            }

            return items;
        }
        #endregion
    }
}
