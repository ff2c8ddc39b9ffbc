/*
 * Checks three SelriVex mailing routines against a database built from the core, EHS web and
 * mailer scripts. Helpers insert people and contracts with plain SQL. Each test calls one Mailing
 * method, reads the mail id the method wrote back to the contract row, and loads the mail and its
 * task through MailerDatabase. The routines covered are the mail on contract creation, the
 * expiration check that marks and mails overdue contracts, and the near-end reminder that replaces
 * an earlier unsent one.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Mailer.Core;
using Mailer.Database;
using SelriVex.Mailing;
using Xunit;

namespace Enterprise.Tests.SelriVexMailing
{
    public class MailingTests
    {
        private static SqlStandIn Server() => new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/02_ehs_web.sql",
            "029_MailerDatabase/sql/mailer.sql");

        private static int Scalar(string connectionString, string sql, params object[] values)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Every person goes into folder 1 with zero keys and permissions.
        /// </summary>
        private static int Person(string connectionString, string surname, string name) =>
            Scalar(connectionString, "insert into Osoby (ID_Uzel, Prijmeni, Jmeno, KlicHR1, KlicHR2, Opravneni) values (1, @p0, @p1, 0, 0, 0) select scope_identity()", surname, name);

        private static int Contract(string connectionString, int folder, int responsible, string name, DateTime from, DateTime to, int flags) =>
            Scalar(connectionString, "insert into ehsNavsteva (Id_OdpovednaOsoba, Id_Uzel, Id_Zadavatel, DatumZahajeni, DatumUkonceni, Nazev, Misto, Priznaky) "
                + "values (@p0, @p1, @p0, @p2, @p3, @p4, 'Hall 3', @p5) select scope_identity()", responsible, folder, from, to, name, flags);

        [Fact]
        public void ContractCreatedMailIsQueuedForThePeopleOfItsPlaces()
        {
            using (SqlStandIn server = Server())
            {
                string cs = server.ConnectionString;
                int folder = Scalar(cs, "insert into Uzly (ID_Uzel, Nazev, Firma) values (1, 'Contractor', @p0) select scope_identity()", "Smith & Sons");
                int responsible = Person(cs, "Novak", "Jan");
                int guard = Person(cs, "Dvorak", "Petr");
                int worker = Person(cs, "Smith", "John");
                int place = Scalar(cs, "insert into ehsMisto (Nazev) values ('Boiler room') select scope_identity()");
                // The trailing select 0 gives ExecuteScalar an integer for link-table inserts,
                // which produce no new id.
                Scalar(cs, "insert into ehsMisto_Osoba (Id_Misto, Id_Osoba) values (@p0, @p1) select 0", place, guard);
                int contract = Contract(cs, folder, responsible, "Boiler repair", new DateTime(2030, 1, 5), new DateTime(2030, 1, 9), 0);
                Scalar(cs, "insert into ehsNavsteva_Misto (Id_Navsteva, Id_Misto) values (@p0, @p1) select 0", contract, place);
                Scalar(cs, "insert into ehsNavsteva_Osoba (Id_Navsteva, Id_Osoba, DatumZahajeni, DatumUkonceni) values (@p0, @p1, @p2, @p2) select 0",
                    contract, worker, new DateTime(2030, 1, 5));

                Mailing.EHSMail_ContractCreated(cs, contract, 1);

                // The method stores the new mail's id in ID_MailCreated of the contract, which is
                // how the test finds the mail.
                int idMail = Scalar(cs, "select ID_MailCreated from ehsNavsteva where IdNavsteva = @p0", contract);
                Mail mail = MailerDatabase.GetMail(cs, idMail);
                Assert.Equal("EHS contract created", mail.Subject);
                Assert.Equal((int)Format.HTML, mail.Format);
                // The body is stored as UTF-16 text, and the company's ampersand comes out
                // HTML-escaped as &amp;.
                string body = Encoding.Unicode.GetString(mail.Body);
                Assert.Contains("Company: Smith &amp; Sons<br>Contract: Boiler repair<br>Places: Boiler room (Hall 3)<br>Members: Smith John<br>"
                    + "From: 2030/01/05<br>To: 2030/01/09<br>Responsible person: Novak Jan", body);
                // One task is queued, for the guard linked to the contract's place rather than for
                // the responsible person or the member.
                Task task = MailerDatabase.GetTask(cs, MailerDatabase.GetIdTaskList(cs, idMail).Single());
                Assert.Equal(guard, task.Id_Person);
                Assert.Equal(task.IdTask, MailerDatabase.GetTaskId(cs));
            }
        }

        [Fact]
        public void ExpirationCheckMarksOverdueOpenContractsExpiredAndMailsThem()
        {
            using (SqlStandIn server = Server())
            {
                string cs = server.ConnectionString;
                int responsible = Person(cs, "Novak", "Jan");
                int overdue = Contract(cs, 1, responsible, "Roof works", DateTime.Now.AddDays(-3), DateTime.Now.AddHours(-1), 0);
                // Same dates as the overdue contract but with flag 0x02; the next contract ends
                // tomorrow.
                int closed = Contract(cs, 1, responsible, "Old works", DateTime.Now.AddDays(-3), DateTime.Now.AddHours(-1), 0x02);
                int running = Contract(cs, 1, responsible, "Painting", DateTime.Now.AddDays(-1), DateTime.Now.AddDays(1), 0);

                string log = Mailing.EHS_CheckContractExpiration(cs, 1);

                Assert.Contains("Contract Id: " + overdue + "; Name: Roof works; expired.", log);
                // Bit 0x04 is set only on the overdue open contract; the 0x02 contract and the
                // running one stay without it.
                Assert.Equal(0x04, Scalar(cs, "select Priznaky & 4 from ehsNavsteva where IdNavsteva = @p0", overdue));
                Assert.Equal(0, Scalar(cs, "select count(*) from ehsNavsteva where (Priznaky & 4) = 4 and IdNavsteva in (@p0, @p1)", closed, running));
                Assert.Equal((int)EHSStatuses.Expired, Scalar(cs, "select Id_Stav from ehsNavsteva_NavstevaStav where Id_Navsteva = @p0", overdue));
                int idMail = Scalar(cs, "select ID_MailExpired from ehsNavsteva where IdNavsteva = @p0", overdue);
                Assert.Equal("EHS contract expired", MailerDatabase.GetMail(cs, idMail).Subject);
                // The expiry mail goes to the responsible person.
                Assert.Equal(responsible, MailerDatabase.GetTask(cs, MailerDatabase.GetIdTaskList(cs, idMail).Single()).Id_Person);

                // Run again at once, the check finds nothing, so an expired contract is not mailed
                // twice.
                Assert.Equal("Contract expiration method: There are no expiring contracts.", Mailing.EHS_CheckContractExpiration(cs, 1));
            }
        }

        [Fact]
        public void NearEndReminderIsDueBeforeTheEndAndReplacesAnUnsentOne()
        {
            using (SqlStandIn server = Server())
            {
                string cs = server.ConnectionString;
                int responsible = Person(cs, "Novak", "Jan");
                DateTime end = new DateTime(2030, 1, 9, 10, 0, 0);
                int contract = Contract(cs, 1, responsible, "Boiler repair", new DateTime(2030, 1, 5), end, 0);

                Mailing.EHSMail_ContractNearEnd(cs, contract, 1);
                int first = Scalar(cs, "select ID_MailNearEnd from ehsNavsteva where IdNavsteva = @p0", contract);
                // A second call while the first reminder is unsent marks that mail deleted and
                // writes a new mail id.
                Mailing.EHSMail_ContractNearEnd(cs, contract, 1);
                int second = Scalar(cs, "select ID_MailNearEnd from ehsNavsteva where IdNavsteva = @p0", contract);

                Assert.NotEqual(first, second);
                Assert.True(MailerDatabase.GetMail(cs, first).Deleted);
                Mail reminder = MailerDatabase.GetMail(cs, second);
                Assert.False(reminder.Deleted);
                // The reminder is set to go out 36 hours before the contract ends.
                Assert.Equal(end.AddHours(-36), reminder.DateTimeSendAt);
            }
        }
    }
}
