/*
 * Gives derived classes a debug ToString that lists the runtime type name, then each public
 * property's name and value read through reflection.
 */
using System;

namespace VallaFen.Core
{
  public class SelriVexBaseClass
  {
    #region methods
    
    #region Methods for debugging
    public override string ToString()
    {
      string result = GetType().Name;
      System.Reflection.PropertyInfo[] pinfos = GetType().GetProperties();
      foreach (System.Reflection.PropertyInfo pinfo in pinfos)
      {
        result += String.Format(", {0} = {1}", pinfo.Name, pinfo.GetValue(this));
      }
      return result;
    }
    #endregion
    #endregion
  }
}
