/*
 * Checks that texts saved for the attendance control and the calculator are loaded back by the
 * window's LoadStrings. Under a temporary language, it saves a changed column header and a
 * calculator text, overwrites both locally, calls LoadStrings and expects the saved texts. The
 * finally block restores the static text, the earlier language and the language list, then deletes
 * the file saved beside the translations assembly.
 */
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SolvaTia;
using SolvaTia.Core;
using VallaFen.Utils;
using Xunit;
using LanguageDefinition = RALLARIO.Winform.Translations.LanguageDefinition;

namespace Enterprise.Tests.SolvaTiaAttendance
{
    public class TranslateTests
    {
        /// <summary>
        /// Texts saved from the Docházka and Výpočet docházky editors are loaded by the window's
        /// LoadStrings, as at the next start, over the texts the control and the calculator are built with.
        /// </summary>
        [Fact]
        public void AttendanceEditorsTexts_AreLoadedByTheWindow()
        {
            // The calculator text is a private static field shared by every instance, so it is set
            // and restored through this FieldInfo.
            FieldInfo calendarDate = typeof(AttendanceCalculator).GetField("rsCalendarDate", BindingFlags.Static | BindingFlags.NonPublic);
            using (var session = new Session())
            {
                TranslationManager manager = TranslationManager.Manager;
                LanguageDefinition before = manager.ActiveLanguage, language = new LanguageDefinition("XX", "Test", "solvatia_test_xx.xml");
                manager.LanguageDefinitionCollection.Add(language);
                try
                {
                    manager.ActiveLanguage = language;
                    AttendanceCalculator calculator = new AttendanceCalculator();
                    NameValueCollection names = session.Attendance.GetNames(), calculatorNames = calculator.GetNames();
                    names["columnHeader10"] = "Note";
                    calculatorNames["rsCalendarDate"] = "Date";
                    manager.SaveTranslate(session.Attendance, names);
                    manager.SaveTranslate(calculator, calculatorNames);

                    ColumnHeader note = session.Get<ColumnHeader>("columnHeader10", session.Attendance);
                    // Both are overwritten locally, so the assertion passes only if LoadStrings
                    // brings the saved texts back.
                    note.Text = "Poznámka";
                    calendarDate.SetValue(null, "Datum");
                    session.Window.LoadStrings();
                    Assert.Equal(("Note", "Date"), (note.Text, Session.Text<AttendanceCalculator>("rsCalendarDate")));
                }
                finally
                {
                    calendarDate.SetValue(null, "Datum");
                    // Set through the field to the language that was active before the test.
                    manager._activeLanguage = before;
                    manager.LanguageDefinitionCollection.Remove(language);
                    File.Delete(Path.Combine(Path.GetDirectoryName(typeof(LanguageDefinition).Assembly.Location), "solvatia_test_xx.xml"));
                }
            }
        }
    }
}
