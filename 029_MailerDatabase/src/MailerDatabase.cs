/*
 * Provides static data access to a SQL Server mailer store through stored procedures. Each method
 * opens its own connection from the given connection string, runs one procedure, maps the result
 * to Mail, Task, Attachment, Variable or SmtpServerSetting objects, and closes the connection
 * before returning. No state is shared between calls apart from the database itself. Save methods
 * write the identifier returned by the procedure back into the passed object, which SaveTestMail
 * relies on to chain a mail, its attachments and a task, while GetSmtpServerSetting is built from
 * repeated GetVariable calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Mailer.Core;

namespace Mailer.Database
{
	/// <summary>
	/// Every method's bare catch rethrows the exception unchanged, so SqlException, cast failures
	/// and ApplicationException reach the caller as raised.
	/// </summary>
	public class MailerDatabase
	{
		/// <summary>
		/// Returns the named variable with the integer from column 0 and the text from column 1.
		/// Only the first row is read, and null is returned when the procedure yields no rows.
		/// </summary>
		public static Variable GetVariable(string connectionString, string name)
		{
			try
			{
				Variable result = null;
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandText = "GetPromenna";
						cm.Parameters.AddWithValue("@Name", name);
						SqlDataReader rd = cm.ExecuteReader();
						if (rd.Read())
						{
							result = new Variable(name, rd.GetInt32(0), rd.GetString(1));
						}
						rd.Close();
					}
					cn.Close();
				}
				return result;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Runs the procedure only for its RETURN value, which becomes the result; no rows are
		/// read.
		/// </summary>
		public static int GetTaskId(string connectionString)
		{
			try
			{
				int result = 0;
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandText = "GetTaskId";
						// The return-value parameter has to be registered before execution,
						// because its Value is filled in only after ExecuteNonQuery completes.
						cm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
						cm.ExecuteNonQuery();
						result = (int)cm.Parameters["@RETURN_VALUE"].Value;
					}
					cn.Close();
				}
				return result;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Marks a task as sent. TaskFailed below has the same shape and differs only in the
		/// procedure it runs. Nothing is read back, so failure shows only as an exception.
		/// </summary>
		public static void TaskSent(string connectionString, int idTask)
		{
			try
			{
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandText = "TaskSent";
						cm.Parameters.AddWithValue("@IdTask", idTask);
						cm.ExecuteNonQuery();
					}
					cn.Close();
				}
			}
			catch
			{
				throw;
			}
		}

		public static void TaskFailed(string connectionString, int idTask)
		{
			try
			{
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandType = CommandType.StoredProcedure;
						cm.CommandText = "TaskFailed";
						cm.Parameters.AddWithValue("@IdTask", idTask);
						cm.ExecuteNonQuery();
					}
					cn.Close();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns null when no row matches. Column 0 is skipped and the passed idMail is used as
		/// the id; columns 1 to 7 map in order to the remaining Mail constructor arguments.
		/// </summary>
		public static Mail GetMail(string connectionString, int idMail)
		{
			try
			{
				Mail result = null;
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "GetMail";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@IdMail", idMail);
						SqlDataReader rd = cm.ExecuteReader();
						if (rd.Read())
						{
							// Column 3 is read through GetValue and cast to a byte array, since
							// the body is stored as binary rather than text.
							result = new Mail(idMail, rd.GetString(1), rd.GetString(2), (byte[])rd.GetValue(3), rd.GetInt32(4), rd.GetInt32(5), rd.GetDateTime(6), rd.GetDateTime(7));
						}
						rd.Close();
					}
					cn.Close();
				}
				return result;
			}
			catch
			{
				throw;
			}
		}

		public static Task GetTask(string connectionString, int idTask)
		{
			try
			{
				// Unlike GetMail, the result starts as an empty Task, so a missing row yields a
				// default object rather than null.
				Task result = new Task();
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "GetTask";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@IdTask", idTask);
						SqlDataReader rd = cm.ExecuteReader();
						if (rd.Read())
						{
							result.IdTask = rd.GetInt32(0);
							result.Id_Mail = rd.GetInt32(1);
							result.Id_Person = rd.GetInt32(2);
							result.Attempt = rd.GetInt32(3);
							// LastAttempt is nullable, so a NULL in column 4 maps to null instead
							// of reaching GetDateTime, which cannot read NULL.
							if (rd.IsDBNull(4))
							{
								result.LastAttempt = null;
							}
							else
							{
								result.LastAttempt = rd.GetDateTime(4);
							}
							result.Flags = rd.GetInt32(5);
							result.To = rd.GetString(6);

						}
						rd.Close();
					}
					cn.Close();
				}
				return result;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Sends every Mail field including IdMail, then overwrites mail.IdMail with the
		/// procedure's return value. A mail passed with IdMail 0 comes back carrying the id the
		/// database reports.
		/// </summary>
		public static void SaveMail(string connectionString, Mail mail)
		{
			try
			{
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "SaveMail";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@IdMail", mail.IdMail);
						cm.Parameters.AddWithValue("@Sender", mail.Sender);
						cm.Parameters.AddWithValue("@Subject", mail.Subject);
						cm.Parameters.AddWithValue("@Body", mail.Body);
						cm.Parameters.AddWithValue("@Format", mail.Format);
						cm.Parameters.AddWithValue("@Flags", mail.Flags);
						cm.Parameters.AddWithValue("@DateTimeInsert", mail.DateTimeInsert);
						cm.Parameters.AddWithValue("@DateTimeSendAt", mail.DateTimeSendAt);
						cm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
						cm.ExecuteNonQuery();
						mail.IdMail = (int)cm.Parameters["@RETURN_VALUE"].Value;
					}
					cn.Close();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Sends the task's fields and replaces task.IdTask with the procedure's return value, in
		/// the same way as SaveMail.
		/// </summary>
		public static void SaveTask(string connectionString, Task task)
		{
			try
			{
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "SaveTask";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@IdTask", task.IdTask);
						cm.Parameters.AddWithValue("@Id_Mail", task.Id_Mail);
						// Id_Person is sent under the parameter name @Id_Osoba, so renaming either
						// side must keep this pairing.
						cm.Parameters.AddWithValue("@Id_Osoba", task.Id_Person);
						cm.Parameters.AddWithValue("@Attempt", task.Attempt);
						// A task with no last attempt is sent as DBNull.Value so the procedure
						// receives SQL NULL.
						if (task.LastAttempt.HasValue)
						{
							cm.Parameters.AddWithValue("@LastAttempt", task.LastAttempt.Value);
						}
						else
						{
							cm.Parameters.AddWithValue("@LastAttempt", DBNull.Value);
						}
						cm.Parameters.AddWithValue("@Flags", task.Flags);
						cm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
						cm.ExecuteNonQuery();
						task.IdTask = (int)cm.Parameters["@RETURN_VALUE"].Value;
					}
					cn.Close();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Attachment.Id_Mail must already hold the owning mail's id, as SaveTestMail sets it after
		/// SaveMail. The returned id replaces IdAttachment.
		/// </summary>
		public static void SaveAttachment(string connectionString, Attachment attachment)
		{
			try
			{
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "SaveAttachment";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@IdAttachment", attachment.IdAttachment);
						cm.Parameters.AddWithValue("@Id_Mail", attachment.Id_Mail);
						cm.Parameters.AddWithValue("@Type", attachment.Type);
						cm.Parameters.AddWithValue("@FileName", attachment.FileName);
						cm.Parameters.AddWithValue("@CID", attachment.CID);
						cm.Parameters.AddWithValue("@MediaType", attachment.MediaType);
						cm.Parameters.AddWithValue("@Data", attachment.Data);
						cm.Parameters.AddWithValue("@Flags", attachment.Flags);
						cm.Parameters.Add("@RETURN_VALUE", SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
						cm.ExecuteNonQuery();
						attachment.IdAttachment = (int)cm.Parameters["@RETURN_VALUE"].Value;
					}
					cn.Close();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Reads the first matching row into a fresh Attachment. With no row, the default
		/// Attachment is returned, not null.
		/// </summary>
		public static Attachment GetAttachment(string connectionString, int idAttachment)
		{
			try
			{
				Attachment result = new Attachment();
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "GetAttachment";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@IdAttachment", idAttachment);
						SqlDataReader rd = cm.ExecuteReader();
						if (rd.Read())
						{
							result.IdAttachment = rd.GetInt32(0);
							result.Id_Mail = rd.GetInt32(1);
							result.Type = rd.GetInt32(2);
							result.FileName = rd.GetString(3);
							result.CID = rd.GetString(4);
							result.MediaType = rd.GetString(5);
							result.Data = (byte[])rd.GetValue(6);
							result.Flags = rd.GetInt32(7);
						}
						rd.Close();
					}
					cn.Close();
				}
				return result;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Collects column 0 of every row, so the list is empty when the mail has no attachments.
		/// </summary>
		public static List<int> GetIdAttachmentList(string connectionString, int idMail)
		{
			try
			{
				List<int> result = new List<int>();
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "GetIdAttachmentList";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@IdMail", idMail);
						SqlDataReader rd = cm.ExecuteReader();
						while (rd.Read())
						{
							result.Add(rd.GetInt32(0));
						}
						rd.Close();
					}
					cn.Close();
				}
				return result;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Deletes by id with nothing read back; the caller learns of a failure only through an
		/// exception.
		/// </summary>
		public static void DeleteMail(string connectionString, int idMail)
		{
			try
			{
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "DeleteMail";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@IdMail", idMail);
						cm.ExecuteNonQuery();
					}
					cn.Close();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Same pattern as DeleteMail, keyed by task id.
		/// </summary>
		public static void DeleteTask(string connectionString, int idTask)
		{
			try
			{
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "DeleteTask";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@IdTask", idTask);
						cm.ExecuteNonQuery();
					}
					cn.Close();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Builds the SMTP settings from nine variables read one at a time, each through its own
		/// GetVariable connection. Integer settings use Value and text settings use Description.
		/// The first variable that is missing aborts the whole call with an ApplicationException.
		/// </summary>
		public static SmtpServerSetting GetSmtpServerSetting(string connectionString)
		{
			try
			{
				SmtpServerSetting result = new SmtpServerSetting();
				// variableName is reassigned before each lookup so the thrown message names the
				// one that was missing; for example, a missing SMTP_Port yields: Variable
				// "SMTP_Port" was not found.
				string variableName = "SMTP_Use";
				Variable v = MailerDatabase.GetVariable(connectionString, variableName);
				if (v != null)
				{
					// Only a Value of exactly 1 enables SMTP, and 0, 2 or -1 all give false.
					// SMTP_SSL below follows the same rule.
					result.Enabled = (v.Value == 1);
				}
				else
				{
					throw new ApplicationException("Variable \"" + variableName + "\" was not found.");

				}
				variableName = "SMTP_Host";
				v = MailerDatabase.GetVariable(connectionString, variableName);
				if (v != null)
				{
					// Host, user name, password, sender and test recipient come from the
					// variable's text column, not its integer.
					result.Host = v.Description;
				}
				else
				{
					throw new ApplicationException("Variable \"" + variableName + "\" was not found.");

				}
				variableName = "SMTP_Username";
				v = MailerDatabase.GetVariable(connectionString, variableName);
				if (v != null)
				{
					result.UserName = v.Description;
				}
				else
				{
					throw new ApplicationException("Variable \"" + variableName + "\" was not found.");

				}
				variableName = "SMTP_Password";
				v = MailerDatabase.GetVariable(connectionString, variableName);
				if (v != null)
				{
					result.Password = v.Description;
				}
				else
				{
					throw new ApplicationException("Variable \"" + variableName + "\" was not found.");

				}
				variableName = "SMTP_Port";
				v = MailerDatabase.GetVariable(connectionString, variableName);
				if (v != null)
				{
					// Port, MaxAttempt and NextAttempt are taken from the integer Value, so
					// SMTP_Port with Value 587 gives Port 587.
					result.Port = v.Value;
				}
				else
				{
					throw new ApplicationException("Variable \"" + variableName + "\" was not found.");

				}
				variableName = "SMTP_SSL";
				v = MailerDatabase.GetVariable(connectionString, variableName);
				if (v != null)
				{
					result.SslEnabled = (v.Value == 1);
				}
				else
				{
					throw new ApplicationException("Variable \"" + variableName + "\" was not found.");

				}
				variableName = "SMTP_EmailSender";
				v = MailerDatabase.GetVariable(connectionString, variableName);
				if (v != null)
				{
					result.SenderAddress = v.Description;
				}
				else
				{
					throw new ApplicationException("Variable \"" + variableName + "\" was not found.");

				}
				variableName = "SMTP_EmailTest";
				v = MailerDatabase.GetVariable(connectionString, variableName);
				if (v != null)
				{
					result.TestRecipientMailAddress = v.Description;
				}
				else
				{
					throw new ApplicationException("Variable \"" + variableName + "\" was not found.");

				}
				variableName = "SMTP_MaxAttempt";
				v = MailerDatabase.GetVariable(connectionString, variableName);
				if (v != null)
				{
					result.MaxAttempt = v.Value;
				}
				else
				{
					throw new ApplicationException("Variable \"" + variableName + "\" was not found.");

				}
				variableName = "SMTP_NextAttempt";
				v = MailerDatabase.GetVariable(connectionString, variableName);
				if (v != null)
				{
					result.NextAttempt = v.Value;
				}
				else
				{
					throw new ApplicationException("Variable \"" + variableName + "\" was not found.");

				}
				return result;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Requests a settings reload by inserting a control command through the procedure, rather
		/// than by changing the settings. Only idUser varies; every other argument is a fixed
		/// constant.
		/// </summary>
		public static void ReloadSmtpServerSetting(string connectionString, int idUser)
		{
			try
			{
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "InsertDatabaseControlCommand";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@ID_User", idUser);
						cm.Parameters.AddWithValue("@ID_Application", 0);
						cm.Parameters.AddWithValue("@SystemID", 0);
						cm.Parameters.AddWithValue("@ModuleID", 0);
						cm.Parameters.AddWithValue("@CommandID", 35);
						cm.Parameters.AddWithValue("@Param0", 0);
						cm.Parameters.AddWithValue("@Param1", 0);
						cm.Parameters.AddWithValue("@Param2", 0);
						cm.Parameters.AddWithValue("@Param3", 0);
						cm.ExecuteNonQuery();
					}
					cn.Close();
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Creates a test mail and its task in three stages that must run in this order. The mail
		/// is saved first so its new id exists, then each attachment is stamped with that id and
		/// saved, and finally a task for idPersonTo is saved. The mail's id is returned. Each step
		/// uses its own connection, so a failure midway leaves earlier rows in place.
		/// </summary>
		public static int SaveTestMail(string connectionString, int idPersonTo, Priority priority, List<Attachment> attachmentList, DateTime sendAt)
		{
			try
			{
				// Throws before anything is written if any SMTP variable is missing, since the
				// sender address comes from these settings.
				SmtpServerSetting ss = GetSmtpServerSetting(connectionString);
				// Id 0 is passed because SaveMail replaces it. The body is the text encoded as
				// UTF-16 bytes through Encoding.Unicode, with the current local time appended.
				Mail mail = new Mail(0, ss.SenderAddress, "SeltaDex mailer test", Encoding.Unicode.GetBytes("SeltaDex mailer test " + DateTime.Now.ToString()), 0, 0, DateTime.Now, sendAt);
				MailerDatabase.SaveMail(connectionString, mail);
				// attachmentList must not be null, because foreach would throw; an empty list
				// saves no attachments.
				foreach (Attachment a in attachmentList)
				{
					a.Id_Mail = mail.IdMail;
					MailerDatabase.SaveAttachment(connectionString, a);
				}
				// The task starts with id 0 and a null last attempt. SaveTask writes back its id,
				// but only the mail id is returned.
				Task task = new Task(0, mail.IdMail, idPersonTo, 0, null, false, false, false, Priority.High);
				MailerDatabase.SaveTask(connectionString, task);
				return mail.IdMail;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Collects column 0 of each row for the tasks of the given mail; no rows give an empty
		/// list.
		/// </summary>
		public static List<int> GetIdTaskList(string connectionString, int idMail)
		{
			try
			{
				List<int> result = new List<int>();
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "GetIdTaskList_Mail";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@Id_Mail", idMail);
						SqlDataReader rd = cm.ExecuteReader();
						while (rd.Read())
						{
							result.Add(rd.GetInt32(0));
						}
					}
					cn.Close();
				}
				return result;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Same query shape as GetIdTaskList but runs the flags procedure, returning one integer
		/// per row in the order the procedure yields them.
		/// </summary>
		public static List<int> GetTaskFlags(string connectionString, int idMail)
		{
			try
			{
				List<int> result = new List<int>();
				using (SqlConnection cn = new SqlConnection(connectionString))
				{
					cn.Open();
					using (SqlCommand cm = cn.CreateCommand())
					{
						cm.CommandText = "GetTaskFlagsList_Mail";
						cm.CommandType = CommandType.StoredProcedure;
						cm.Parameters.AddWithValue("@Id_Mail", idMail);
						SqlDataReader rd = cm.ExecuteReader();
						while (rd.Read())
						{
							result.Add(rd.GetInt32(0));
						}
					}
					cn.Close();
				}
				return result;
			}
			catch
			{
				throw;
			}
		}
	}
}
