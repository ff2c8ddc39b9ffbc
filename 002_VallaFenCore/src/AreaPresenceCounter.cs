/*
 * Holds how many users are present in one area, identified by its numeric id and name.
 */
using System;

namespace VallaFen.Core
{
    public class AreaPresenceCounter
    {
        public int IdArea { get; set; }
        public string AreaName { get; set; } = String.Empty;

        public int PresentUsersCount { get; set; }

        public AreaPresenceCounter() { }
        public AreaPresenceCounter(int idArea, string areaName, int presentUsersCount) : this()
        {
            IdArea = idArea;
            AreaName = areaName;
            PresentUsersCount = presentUsersCount;
        }

    }
}
