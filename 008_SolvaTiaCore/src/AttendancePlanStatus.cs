/*
 * Defines plan states; Not_Share is an alias sharing the value 0 with None.
 */
namespace SolvaTia.Core {
   public enum AttendancePlanStatus {
      None = 0,
      Work = 1,
      Not_Share = None
   }
}
