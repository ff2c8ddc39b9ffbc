/*
 * Typed list of AttendanceSession objects built on CollectionBase. Each member forwards to the
 * inner List, and the indexer is read-only.
 */
using System;
using System.Collections;

using VallaFen.Core;

namespace SolvaTia.Core
{
    public class AttendanceSessionCollection : CollectionBase
    {
        public AttendanceSessionCollection()
        {
        }


        public int Add(AttendanceSession item)
        {
            List.Add(item);
            // Returns the index of the first occurrence, so adding a session already in the list
            // reports its earlier position.
            return IndexOf(item);
        }

        public void Remove(AttendanceSession item)
        {
            List.Remove(item);
        }

        public void Remove(int index)
        {
            List.Remove(List[index]);
        }

        public bool Contains(AttendanceSession item)
        {
            return List.Contains(item);
        }

        public AttendanceSession this[int index]
        {
            get
            {
                return List[index] as AttendanceSession;
            }
        }

        public int IndexOf(AttendanceSession item)
        {
            return List.IndexOf(item);
        }
    }
}
