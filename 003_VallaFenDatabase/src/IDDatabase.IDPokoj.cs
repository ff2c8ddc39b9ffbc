/*
 * Adds IDDatabase methods that read and write routes, exit reader rules, IDPokoj records and their
 * access-group links, card expiry, attendance locks and card release commands in SQL Server. Every
 * method opens its own SqlConnection from _connectionString, runs a stored procedure or text
 * command, and either maps the rows into domain objects or writes results back onto the object
 * passed in, closing the connection when it succeeds. Each one logs an entry tagged with a hex
 * code before starting, and on any exception logs that code with the message and rethrows with a
 * bare throw so the stack trace is kept. Most procedure calls read @RETURN_VALUE and treat a
 * negative value as failure. Loading and saving chain inward: LoadIDPokojCollection calls
 * LoadIDAccessGroupCollection_Pokoj, which calls LoadIDAccessGroup, and SaveIDPokoj finishes with
 * SaveIDPokoj_Groups.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;

using VallaFen.Core;
using VallaFen.Utils;
using SolvaTia.Core;

using RALLARIO.LogFile;

namespace VallaFen.Database {
  public partial class IDDatabase : ITranslatable {

    /// <summary>
    /// Deletes the route row through procedure DeleteTrasa, passing item.Id. On success the object
    /// is reset to Id 0 and Changed false. A negative return code throws before those two
    /// assignments, so the caller's object keeps its old Id.
    /// </summary>
    public void DeleteIDTrasa(IDTrasa item) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00CB - DeleteIDTrasa(IDTrasa item)"));
      try {

        SqlConnection objSqlConnection = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objSqlConnection;
        objSqlConnection.Open();

        objCommnad.CommandType = System.Data.CommandType.StoredProcedure;
        // The procedure's RETURN value is captured through a parameter with ReturnValue direction,
        // and its value can be read only after ExecuteNonQuery has run.
        objCommnad.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
        objCommnad.CommandText = "DeleteTrasa";

        objCommnad.Parameters.Add("@IDTrasa", System.Data.SqlDbType.Int).Value = item.Id;

        objCommnad.ExecuteNonQuery();
        int result = (int)objCommnad.Parameters["@RETURN_VALUE"].Value;
        objSqlConnection.Close();
        // A negative return code becomes an exception whose text is rsErrorProcedure2 formatted
        // with the procedure name and the code. The catch below logs it and rethrows it.
        if (result < 0) throw new Exception(String.Format(rsErrorProcedure2, objCommnad.CommandText, result));

        item.Id = 0;
        item.Changed = false;
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00CB - DeleteIDTrasa(IDTrasa item)\r\n" + exc.Message));
        throw;
      }
    }

    /// <summary>
    /// Reads every row of procedure GetOdchoziCtecky into EventRuleArg objects, passing integer
    /// columns 0, 1 and 2 to the constructor in result order. An empty result gives an empty list,
    /// not null.
    /// </summary>
    public List<EventRuleArg> LoadVISExitEventRules() {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00CC - LoadVISExitEventRules()"));
      List<EventRuleArg> Result = new List<EventRuleArg>();
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        objCommnad.CommandText = @"GetOdchoziCtecky";
        objCommnad.CommandType = System.Data.CommandType.StoredProcedure;
        SqlDataReader sqlReader = objCommnad.ExecuteReader();
        while (sqlReader.Read()) {
          EventRuleArg objEventRuleArg = new EventRuleArg(
            sqlReader.GetInt32(0),
            sqlReader.GetInt32(1),
            sqlReader.GetInt32(2));
          // Marks each freshly loaded object as matching the database.
          objEventRuleArg.Changed = false;
          Result.Add(objEventRuleArg);
        }
        sqlReader.Close();
        objConn.Close();
      }
      catch (Exception exc) {
       if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00CC - LoadVISExitEventRules()\r\n" + exc.Message));
        throw;
      }
      return Result;
    }

    /// <summary>
    /// Saves one rule through SaveOdchoziCtecka, sending IdSystem, IdModule and KeyCode as the
    /// three procedure parameters.
    /// </summary>
    public void SaveVISExitEventRule(EventRuleArg arg) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00CD - SaveVISExitEventRule(EventRuleArg arg)"));
      try {
        SqlConnection objSqlConnection = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objSqlConnection;
        objSqlConnection.Open();

        objCommnad.CommandType = System.Data.CommandType.StoredProcedure;
        objCommnad.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
        objCommnad.CommandText = "SaveOdchoziCtecka";

        objCommnad.Parameters.AddWithValue("@HW_RidiciModul", arg.IdSystem);
        objCommnad.Parameters.AddWithValue("@HW_SitovyModul", arg.IdModule);
        // A negative KeyCode is sent as database NULL, and any value from 0 upward is passed as it
        // is. For example, KeyCode -1 gives a NULL @Duvod, while KeyCode 3 gives 3.
        if (arg.KeyCode < 0) objCommnad.Parameters.AddWithValue("@Duvod", DBNull.Value);
        else objCommnad.Parameters.AddWithValue("@Duvod", arg.KeyCode);

        objCommnad.ExecuteNonQuery();
        objSqlConnection.Close();
        // The return value is read after Close. Return and output parameters are filled once
        // ExecuteNonQuery completes, so this order does not change the value.
        int result = (int)objCommnad.Parameters["@RETURN_VALUE"].Value;
        if (result < 0) throw new Exception(String.Format(rsErrorProcedure2, objCommnad.CommandText, result));

        arg.Changed = false;
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00CD - SaveVISExitEventRule(EventRuleArg arg)\r\n" + exc.Message));
        throw;
      }
    }

    /// <summary>
    /// Deletes a rule through DeleteOdchoziCtecka, using the same three keys that the save sends.
    /// </summary>
    public void DeleteVISExitEventRuleArg(EventRuleArg arg) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00CE - DeleteExitEventRuleArg(EventRuleArg arg)"));
      try {

        SqlConnection objSqlConnection = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objSqlConnection;
        objSqlConnection.Open();

        objCommnad.CommandType = System.Data.CommandType.StoredProcedure;
        objCommnad.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
        objCommnad.CommandText = "DeleteOdchoziCtecka";

        objCommnad.Parameters.AddWithValue("@HW_RidiciModul", arg.IdSystem);
        objCommnad.Parameters.AddWithValue("@HW_SitovyModul", arg.IdModule);
        // KeyCode is passed here without the negative-to-NULL mapping used in
        // SaveVISExitEventRule, so a negative KeyCode reaches the procedure as that negative
        // number.
        objCommnad.Parameters.AddWithValue("@Duvod", arg.KeyCode);

        objCommnad.ExecuteNonQuery();
        int result = (int)objCommnad.Parameters["@RETURN_VALUE"].Value;
        objSqlConnection.Close();
        if (result < 0) throw new Exception(String.Format(rsErrorProcedure2, objCommnad.CommandText, result));

        arg.Changed = false;
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00CE - DeleteExitEventRuleArg(EventRuleArg arg)\r\n" + exc.Message));
        throw;
      }
    }

    /// <summary>
    /// Sets column Expirace on the Osoby row whose IDOsoba equals idPerson, using a plain text
    /// command. The affected-row count is not checked, so an unknown idPerson updates nothing and
    /// raises no error.
    /// </summary>
    public void UpdateCardExp(int idPerson, DateTime cardExp) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00CF - UpdateCardExp(int idPerson, DateTime cardExp)"));
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        objCommnad.CommandText = @"update osoby set Expirace=@Expirace where IDOsoba=@IDOsoba";
        objCommnad.Parameters.Add("@Expirace", System.Data.SqlDbType.DateTime).Value = cardExp;
        objCommnad.Parameters.Add("@IDOsoba", System.Data.SqlDbType.Int).Value = idPerson;
        objCommnad.ExecuteNonQuery();
        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00CF - UpdateCardExp(int idPerson, DateTime cardExp)\r\n" + exc.Message));
        throw;
      }
    }

    /// <summary>
    /// Loads one IDPokoj by its key and returns null when no row matches. The id argument is reused
    /// as the object's Id because the query does not select that column.
    /// </summary>
    public IDPokoj LoadIDPokoj(int id) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D0 - LoadIDPokoj(int id)"));
      IDPokoj Result = null;
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        objCommnad.CommandText = "select Cislo, Volby, FKO, Priznaky from Pokoje where IDPokoj = @IDPokoj";
        objCommnad.Parameters.AddWithValue("@IDPokoj", id);
        SqlDataReader sqlReader = objCommnad.ExecuteReader();
        if (sqlReader.Read()) {
          // GetString and GetInt32 throw on a database NULL, so Cislo, Volby, FKO and Priznaky
          // must all be non-null for this row to load.
          Result = new IDPokoj(id, sqlReader.GetString(0), sqlReader.GetString(1), sqlReader.GetString(2), sqlReader.GetInt32(3));
          Result.Changed = false;
        }
        sqlReader.Close();
        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00D0 - LoadIDPokoj(int id)\r\n" + exc.Message));
        throw;
      }
      return Result;
    }

    /// <summary>
    /// Loads every Pokoje row whose Priznaky has bit 0x01 clear, sorted by Cislo, and then fills
    /// each object's Groups from the link table.
    /// </summary>
    public List<IDPokoj> LoadIDPokojCollection() {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D1 - LoadIDPokojCollection()"));
      List<IDPokoj> Result = new List<IDPokoj>();
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        // The bitwise test keeps only rows where the lowest bit of Priznaky is 0. For example,
        // Priznaky 4 is kept and Priznaky 5 is filtered out.
        objCommnad.CommandText = "select IDPokoj, Cislo, Volby, FKO, Priznaky from Pokoje where (Priznaky & 0x01) = 0x00 order by Cislo";
        SqlDataReader sqlReader = objCommnad.ExecuteReader();
        while (sqlReader.Read()) {
          IDPokoj pokoj = new IDPokoj(sqlReader.GetInt32(0), sqlReader.GetString(1), sqlReader.GetString(2), sqlReader.GetString(3), sqlReader.GetInt32(4));
          pokoj.Changed = false;
          Result.Add(pokoj);
        }
        // The reader is closed before the groups are loaded. LoadIDAccessGroupCollection_Pokoj
        // then opens a separate connection for each IDPokoj in the list.
        sqlReader.Close();

        foreach (IDPokoj pokoj in Result) {
          List<IDAccessGroup> grps = LoadIDAccessGroupCollection_Pokoj(pokoj.Id);
          foreach (IDAccessGroup grp in grps) {
            pokoj.Groups.Add(grp);
          }
        }

        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00D1 - LoadIDPokojCollection()\r\n" + exc.Message));
        throw;
      }
      return Result;
    }

    /// <summary>
    /// Returns one IDPokoj per distinct Cislo among rows whose Priznaky bit 0x01 is clear, using
    /// the smallest IDPokoj for that number as the Id. Only Id and Number are filled: Options and
    /// FKO are empty strings, Flags is 0 and Groups are not loaded.
    /// </summary>
    public List<IDPokoj> LoadIDPokojCollection_DistinctNumber() {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D2 - LoadIDPokojCollection_DistinctNumber()"));
      List<IDPokoj> Result = new List<IDPokoj>();
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        // For example, rows (IDPokoj 5, Cislo "101"), (9, "101") and (7, "102") give two objects:
        // Id 5 for "101" and Id 7 for "102". The query has no order by clause, so the list comes
        // in whatever order the server returns.
        objCommnad.CommandText = "select Distinct Cislo, Min(IDPokoj) from Pokoje where (Priznaky & 0x01) = 0x00 group by Cislo";
        SqlDataReader sqlReader = objCommnad.ExecuteReader();
        while (sqlReader.Read()) {
          // Columns are read in swapped order here: index 1 is Min(IDPokoj) and index 0 is Cislo.
          IDPokoj pokoj = new IDPokoj(sqlReader.GetInt32(1), sqlReader.GetString(0), String.Empty, String.Empty, 0);
          pokoj.Changed = false;
          Result.Add(pokoj);
        }
        sqlReader.Close();

        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00D2 - LoadIDPokojCollection_DistinctNumber()\r\n" + exc.Message));
        throw;
      }
      return Result;
    }

    /// <summary>
    /// Returns the access groups linked to an IDPokoj through PokojeSkupiny, loading each one
    /// separately with LoadIDAccessGroup.
    /// </summary>
    public List<IDAccessGroup> LoadIDAccessGroupCollection_Pokoj(int idPokoj) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D3 - LoadIDAccessGroupCollection_Pokoj(int idPokoj)"));
      List<IDAccessGroup> Result = new List<IDAccessGroup>();
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        List<int> lGrps = new List<int>();
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        objCommnad.CommandText = "select ID_PristSkupina from PokojeSkupiny where ID_Pokoj = @ID_Pokoj";
        objCommnad.Parameters.AddWithValue("@ID_Pokoj", idPokoj);
        SqlDataReader sqlReader = objCommnad.ExecuteReader();
        while (sqlReader.Read()) {
          lGrps.Add(sqlReader.GetInt32(0));
        }
        // All linked ids are buffered and the reader is closed first, so the per-group loads run
        // only after this result set is finished.
        sqlReader.Close();

        foreach (int id in lGrps) {
          IDAccessGroup grp = LoadIDAccessGroup(id);
          // Ids for which LoadIDAccessGroup returns null are skipped, so the result can hold fewer
          // groups than there are link rows.
          if (grp != null) Result.Add(grp);
        }

        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00D3 - LoadIDAccessGroupCollection_Pokoj(int idPokoj)\r\n" + exc.Message));
        throw;
      }
      return Result;
    }

    /// <summary>
    /// Saves the fields of an IDPokoj through SavePokoj and then replaces its group links.
    /// </summary>
    public void SaveIDPokoj(IDPokoj pokoj) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D4 - LoadIDAccessGroupCollection_Pokoj(int idPokoj)"));
      try {
        SqlConnection objSqlConnection = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objSqlConnection;
        objSqlConnection.Open();

        objCommnad.CommandType = System.Data.CommandType.StoredProcedure;
        objCommnad.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
        objCommnad.CommandText = "SavePokoj";

        objCommnad.Parameters.Add("@IDPokoj", System.Data.SqlDbType.Int).Value = pokoj.Id;
        objCommnad.Parameters.Add("@Cislo", System.Data.SqlDbType.VarChar).Value = pokoj.Number;
        objCommnad.Parameters.Add("@Volby", System.Data.SqlDbType.VarChar).Value = pokoj.Options;
        objCommnad.Parameters.Add("@FKO", System.Data.SqlDbType.VarChar).Value = pokoj.FKO;
        objCommnad.Parameters.Add("@Priznaky", System.Data.SqlDbType.Int).Value = pokoj.Flags;

        objCommnad.ExecuteNonQuery();
        // The non-negative return code from SavePokoj becomes the object's Id. It must be assigned
        // before SaveIDPokoj_Groups runs, because that method keys the link rows by pokoj.Id.
        int kod = (int)objCommnad.Parameters["@RETURN_VALUE"].Value;
        objSqlConnection.Close();
        if (kod < 0) throw new Exception(String.Format(rsErrorProcedure2, objCommnad.CommandText, kod));
        pokoj.Id = kod;

        // Group links are written on a separate connection after the SavePokoj connection is
        // closed. A failure here therefore leaves the SavePokoj changes in place, with pokoj.Id
        // already updated and Changed still set.
        SaveIDPokoj_Groups(pokoj);

        pokoj.Changed = false;
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00D4 - LoadIDAccessGroupCollection_Pokoj(int idPokoj)\r\n" + exc.Message));
        throw;
      }
    }

    /// <summary>
    /// Replaces the link rows for one IDPokoj. It first removes them all through
    /// DeletePokojSkupiny, then inserts one row for each entry in pokoj.Groups through
    /// SavePokojSkupina, reusing the same command.
    /// </summary>
    private void SaveIDPokoj_Groups(IDPokoj pokoj) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D5 - SaveIDPokoj_Groups(IDPokoj pokoj)"));
      try {
        SqlConnection objSqlConnection = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objSqlConnection;
        objSqlConnection.Open();

        objCommnad.CommandType = System.Data.CommandType.StoredProcedure;
        objCommnad.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
        objCommnad.CommandText = "DeletePokojSkupiny";

        objCommnad.Parameters.Add("@ID_Pokoj", System.Data.SqlDbType.Int).Value = pokoj.Id;

        objCommnad.ExecuteNonQuery();
        int kod = (int)objCommnad.Parameters["@RETURN_VALUE"].Value;
        if (kod < 0) {
          objSqlConnection.Close();
          throw new Exception(String.Format(rsErrorProcedure2, objCommnad.CommandText, kod));
        }

        // Because the command is reused, @RETURN_VALUE and @ID_Pokoj stay attached and are sent
        // with every SavePokojSkupina call. Only @ID_PristSkupina is added, and it is the only
        // parameter that changes per group.
        objCommnad.CommandText = "SavePokojSkupina";
        objCommnad.Parameters.Add("@ID_PristSkupina", System.Data.SqlDbType.Int);

        // An empty Groups collection leaves the IDPokoj with no links at all after the delete
        // above.
        foreach (IDAccessGroup grp in pokoj.Groups) {
          objCommnad.Parameters["@ID_PristSkupina"].Value = grp.Id;
          objCommnad.ExecuteNonQuery();
        }

        pokoj.Changed = false;

        objSqlConnection.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00D5 - SaveIDPokoj_Groups(IDPokoj pokoj)\r\n" + exc.Message));
        throw;
      }
    }

    /// <summary>
    /// Deletes an IDPokoj through DeletePokoj. On success the object's Id is set to 0 and Changed
    /// is cleared, while a negative return code leaves both as they were.
    /// </summary>
    public void DeleteIDPokoj(IDPokoj pokoj) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D5 - DeleteIDPokoj(IDPokoj pokoj)"));
      SqlCommand objCommnad = new SqlCommand();
      try {

        SqlConnection objSqlConnection = new SqlConnection(this._connectionString);
        objCommnad.Connection = objSqlConnection;
        objSqlConnection.Open();

        objCommnad.CommandType = System.Data.CommandType.StoredProcedure;
        objCommnad.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
        objCommnad.CommandText = "DeletePokoj";

        objCommnad.Parameters.Add("@IDPokoj", System.Data.SqlDbType.Int).Value = pokoj.Id;

        objCommnad.ExecuteNonQuery();
        int kod = (int)objCommnad.Parameters["@RETURN_VALUE"].Value;
        objSqlConnection.Close();
        if (kod < 0) throw new Exception(String.Format(rsErrorProcedure2, objCommnad.CommandText, kod));
        pokoj.Id = 0;

        pokoj.Changed = false;
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00D5 - DeleteIDPokoj(IDPokoj pokoj)\r\n" + exc.Message));
        throw;
      }
    }

    /// <summary>
    /// Finds people whose Pracoviste equals roomNumber and whose Expirace lies after the server's
    /// current time, then loads each one in full.
    /// </summary>
    public IDPersonCollection FindPersonsInRoom(string roomNumber) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D6 - FindPersonsInRoom(string roomNumber)"));
      IDPersonCollection Result = new IDPersonCollection();
      try {
        List<int> lstOsoby = new List<int>();
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        // A NULL Expirace makes the comparison unknown in SQL, so those persons are not returned.
        objCommnad.CommandText = "select IDOsoba from Osoby where Pracoviste = @Pracoviste and Expirace > GetDate()";
        objCommnad.Parameters.AddWithValue("@Pracoviste", roomNumber);
        SqlDataReader sqlReader = objCommnad.ExecuteReader();
        while (sqlReader.Read()) {
          lstOsoby.Add(sqlReader.GetInt32(0));
        }
        sqlReader.Close();

        // Ids are collected and the reader closed before LoadIDPerson runs. It is called once per
        // person, each time filling an IDPerson whose Id has been preset.
        foreach (int id in lstOsoby) {
          IDPerson osoba = new IDPerson();
          osoba.Id = id;
          LoadIDPerson(osoba);
          Result.Add(osoba);
        }
        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D6 - FindPersonsInRoom(string roomNumber)\r\n" + exc.Message));
        throw;
      }
      return Result;
    }

    /// <summary>
    /// Runs procedure UploadOpravneni with no parameters and does not check its return code.
    /// </summary>
    public void UploadData() {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D7 - UploadData()"));
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        objCommnad.CommandText = @"UploadOpravneni";
        objCommnad.CommandType = System.Data.CommandType.StoredProcedure;
        objCommnad.ExecuteNonQuery();

        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00D7 - UploadData()\r\n" + exc.Message));
        throw;
      }
    }

    /// <summary>
    /// Returns true only when no Dochazka row refers to idStatus. The top 1 clause stops the scan
    /// at the first match, since a single reference is enough to return false.
    /// </summary>
    public bool CanDeleteAttendanceStatus(int idStatus) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D8 - CanDeleteAttendanceStatus(int idStatus)"));
      bool Result = false;
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        objCommnad.CommandText = "select top 1 ID_Duvod from Dochazka where ID_Duvod = @IDDuvod";
        objCommnad.Parameters.AddWithValue("@IDDuvod", idStatus);
        SqlDataReader sqlReader = objCommnad.ExecuteReader();
        // Read returns false on an empty result, and that becomes true here. For example, if no
        // row exists for idStatus 12, the method returns true.
        Result = !sqlReader.Read();
        sqlReader.Close();
        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00D8 - CanDeleteAttendanceStatus(int idStatus)\r\n" + exc.Message));
        throw;
      }
      return Result;
    }

    /// <summary>
    /// Lists every lock row for one person, month and year, with the oldest ZpracovalKdy first.
    /// </summary>
    public List<AttendanceLock> LoadAttendanceLocks(int idPerson, int month, int year) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00D9 - LoadAttendanceLocks(int idPerson, int month, int year)"));
      List<AttendanceLock> Result = new List<AttendanceLock>();
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        // The left join keeps lock rows whose Zpracoval has no matching Osoby row. For those rows
        // the name columns come back as NULL.
        objCommnad.CommandText = "select IDKarta, Zpracoval, ZpracovalKdy, Dochazka_Karty.Priznaky, Prijmeni, Jmeno from Dochazka_Karty left join Osoby on (Dochazka_Karty.Zpracoval = Osoby.IDOsoba) where ID_Osoba = @ID_Osoba and Mesic = @Mesic and Rok = @Rok order by ZpracovalKdy asc";
        objCommnad.Parameters.AddWithValue("@ID_Osoba", idPerson);
        objCommnad.Parameters.AddWithValue("@Mesic", month);
        objCommnad.Parameters.AddWithValue("@Rok", year);
        SqlDataReader sqlReader = objCommnad.ExecuteReader();
        while (sqlReader.Read()) {
          // Reader index 2 (ZpracovalKdy) is passed after index 3 (Priznaky) in the constructor
          // call. The last argument joins Prijmeni and Jmeno with a space, turning NULLs into
          // empty strings, so a missing person gives a single space.
          Result.Add(new AttendanceLock(sqlReader.GetInt32(0),
            idPerson,
            sqlReader.GetInt32(1),
            year,
            month,
            sqlReader.GetInt32(3),
            sqlReader.GetDateTime(2),
            (sqlReader.IsDBNull(4) ? String.Empty : sqlReader.GetString(4)) + " " + (sqlReader.IsDBNull(5) ? String.Empty : sqlReader.GetString(5))));
        }
        sqlReader.Close();
        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00D9 - LoadAttendanceLocks(int idPerson, int month, int year)\r\n" + exc.Message));
        throw;
      }
      return Result;
    }

    /// <summary>
    /// Runs the same query as LoadAttendanceLocks, sorted newest first and limited to one row. It
    /// returns the latest lock, or null when the person has none for that month.
    /// </summary>
    public AttendanceLock LoadLastAttendanceLock(int idPerson, int month, int year) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00DA - LoadLastAttendanceLock(int idPerson, int month, int year)"));
      AttendanceLock Result = null;
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        objCommnad.CommandText = "select Top 1 IDKarta, Zpracoval, ZpracovalKdy, Dochazka_Karty.Priznaky, Prijmeni, Jmeno from Dochazka_Karty left join Osoby on (Dochazka_Karty.Zpracoval = Osoby.IDOsoba) where ID_Osoba = @ID_Osoba and Mesic = @Mesic and Rok = @Rok order by ZpracovalKdy desc";
        objCommnad.Parameters.AddWithValue("@ID_Osoba", idPerson);
        objCommnad.Parameters.AddWithValue("@Mesic", month);
        objCommnad.Parameters.AddWithValue("@Rok", year);
        SqlDataReader sqlReader = objCommnad.ExecuteReader();
        if (sqlReader.Read()) {
          Result = new AttendanceLock(sqlReader.GetInt32(0),
            idPerson,
            sqlReader.GetInt32(1),
            year,
            month,
            sqlReader.GetInt32(3),
            sqlReader.GetDateTime(2),
            (sqlReader.IsDBNull(4) ? String.Empty : sqlReader.GetString(4)) + " " + (sqlReader.IsDBNull(5) ? String.Empty : sqlReader.GetString(5)));
        }
        sqlReader.Close();
        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00DA - LoadLastAttendanceLock(int idPerson, int month, int year)\r\n" + exc.Message));
        throw;
      }
      return Result;
    }

    /// <summary>
    /// Stores a lock through SaveZamekDochazky and records the current LoggedInUser as the one who
    /// processed it, not any operator already set on the item.
    /// </summary>
    public void SaveAttendanceLock(AttendanceLock item) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00DB - SaveAttendanceLock(AttendanceLock item)"));
      try {
        SqlConnection objSqlConnection = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objSqlConnection;
        objSqlConnection.Open();

        objCommnad.CommandType = System.Data.CommandType.StoredProcedure;
        objCommnad.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;
        objCommnad.CommandText = "SaveZamekDochazky";

        objCommnad.Parameters.Add("@ID_Osoba", System.Data.SqlDbType.Int).Value = item.IDPerson;
        // LoggedInUser must be set. Its Id is sent as @Zpracoval and is copied into
        // item.IDOperator after success.
        objCommnad.Parameters.Add("@Zpracoval", System.Data.SqlDbType.Int).Value = this.LoggedInUser.Id;
        objCommnad.Parameters.Add("@Mesic", System.Data.SqlDbType.Int).Value = item.Month;
        objCommnad.Parameters.Add("@Rok", System.Data.SqlDbType.Int).Value = item.Year;
        objCommnad.Parameters.Add("@Priznaky", System.Data.SqlDbType.Int).Value = item.Flags;

        objCommnad.ExecuteNonQuery();
        int kod = (int)objCommnad.Parameters["@RETURN_VALUE"].Value;
        objSqlConnection.Close();
        if (kod < 0) throw new Exception(String.Format(rsErrorProcedure2, objCommnad.CommandText, kod));
        // A non-negative return value of the procedure is stored directly as the lock's Id.
        item.Id = kod;
        // This line runs only when the return code is non-negative, so on failure the item keeps
        // its earlier Id and IDOperator.
        item.IDOperator = this.LoggedInUser.Id;
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00DB - SaveAttendanceLock(AttendanceLock item)\r\n" + exc.Message));
        throw;
      }
    }

    /// <summary>
    /// Inserts a row into DatabaseControlCommands with SystemID 0, ModuleID 0, CommandID 4 and the
    /// card id in Param0, then returns that row's identity value.
    /// </summary>
    public decimal ReleaseCard(int CardID) {
      if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Information, this, "#00DC - ReleaseCard(int CardID)"));
      decimal Result = default(decimal);
      try {
        SqlConnection objConn = new SqlConnection(this._connectionString);
        SqlCommand objCommnad = new SqlCommand();
        objCommnad.Connection = objConn;
        objConn.Open();

        // The insert and the select run as one batch. The insert produces no result set, so
        // ExecuteScalar returns the value of select @@identity.
        objCommnad.CommandText = "insert into DatabaseControlCommands (SystemID, ModuleID, CommandID, Param0) values (0, 0, 4, @CardID) select @@identity";
        objCommnad.Parameters.AddWithValue("@CardID", CardID);
        objCommnad.CommandType = System.Data.CommandType.Text;
        // SQL Server returns @@identity as a numeric value, which arrives as decimal. That is why
        // the result is cast to decimal and the method returns decimal rather than int.
        Result = (decimal)objCommnad.ExecuteScalar();

        objConn.Close();
      }
      catch (Exception exc) {
        if (_logFile != null) _logFile.Add(new LogItem(EventLevel.Error, this, "#00DC - ReleaseCard(int CardID)\r\n" + exc.Message));
        throw;
      }
      return Result;
    }
  }
}
