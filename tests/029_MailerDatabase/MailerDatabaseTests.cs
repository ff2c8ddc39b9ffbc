/*
 * Runs MailerDatabase against a SqlStandIn loaded with the core and mailer SQL scripts. A test
 * mail is saved for person 1 with an attachment, read back as mail, attachment and task, then
 * marked sent until no task is left. A second test shows that a missing SMTP variable throws
 * before any mail is stored.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Mailer;
using Mailer.Core;
using Mailer.Database;
using Xunit;

namespace Enterprise.Tests.MailerQueue
{
    public class MailerDatabaseTests
    {
        /// <summary>
        /// Each test gets its own server with both scripts applied.
        /// </summary>
        private static SqlStandIn Server() => new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "029_MailerDatabase/sql/mailer.sql");

        private static void Execute(string connectionString, string sql, params object[] values)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void TestMailIsQueuedWithItsAttachmentAndSentTaskMarksItSent()
        {
            using (SqlStandIn server = Server())
            {
                string cs = server.ConnectionString;
                // Gives person 1 the address the task is later expected to go to.
                Execute(cs, "update Osoby set EMail = @p0 where IDOsoba = 1", "admin@example.com");
                // The sender address is taken from the Popis column of the SMTP_EmailSender
                // variable.
                Execute(cs, "update Promenne set Popis = @p0 where Nazev = 'SMTP_EmailSender'", "aps@example.com");
                // A one-byte attachment named a.txt.
                var attachment = new Attachment(0, 0, 0, "a.txt", string.Empty, "text/plain", new byte[] { 65 }, 0);

                // Saved with Low priority and a time a minute before now; the task read back is
                // nonetheless expected to be High.
                int idMail = MailerDatabase.SaveTestMail(cs, 1, Priority.Low, new List<Attachment> { attachment }, DateTime.Now.AddMinutes(-1));

                Mail mail = MailerDatabase.GetMail(cs, idMail);
                Assert.Equal("aps@example.com", mail.Sender);
                Assert.Equal("SeltaDex mailer test", mail.Subject);
                Assert.Equal("a.txt", MailerDatabase.GetAttachment(cs, MailerDatabase.GetIdAttachmentList(cs, idMail).Single()).FileName);
                int idTask = MailerDatabase.GetTaskId(cs);
                Task task = MailerDatabase.GetTask(cs, idTask);
                Assert.Equal(idMail, task.Id_Mail);
                Assert.Equal("admin@example.com", task.To);
                Assert.Equal(Priority.High, task.Priority);

                MailerDatabase.TaskSent(cs, idTask);

                Assert.True(MailerDatabase.GetMail(cs, idMail).Sent);
                // After TaskSent, GetTaskId returns 0 because no task remains.
                Assert.Equal(0, MailerDatabase.GetTaskId(cs));
            }
        }

        [Fact]
        public void MissingSmtpVariableStopsTheTestMailBeforeAnythingIsQueued()
        {
            using (SqlStandIn server = Server())
            {
                string cs = server.ConnectionString;
                // Removing SMTP_Port makes the test mail fail.
                Execute(cs, "delete from Promenne where Nazev = 'SMTP_Port'");

                var error = Assert.Throws<ApplicationException>(() => MailerDatabase.SaveTestMail(cs, 1, Priority.Low, new List<Attachment>(), DateTime.Now));

                Assert.Equal("Variable \"SMTP_Port\" was not found.", error.Message);
                // GetMail returns null here, showing that nothing was saved before the exception.
                Assert.Null(MailerDatabase.GetMail(cs, 1));
            }
        }
    }
}
