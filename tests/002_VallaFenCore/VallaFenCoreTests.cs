/*
 * Checks VallaFen.Core types built in memory, with no database: the WHERE text and parameters an
 * events filter produces, how a module's configuration bytes decode, how exported event and log
 * rows end, and how tour flags map to Scenario and Deleted.
 */
using System;
using System.Linq;
using VallaFen.Core;
using Xunit;

namespace Enterprise.Tests.VallaFenCore
{
    public class VallaFenCoreTests
    {
        [Fact]
        public void EventsViewConditionBuildsWhereTextWithParameters()
        {
            EventsViewCondition condition = new EventsViewCondition("filter");
            condition.IdSystem = 3;
            condition.IdModule = -3;
            condition.IdEvent = 45;

            // The expected text binds IdSystem and IdEvent as parameters named with the suffix 2
            // passed here. IdModule -3 is written inline as the range 0 < value <= 64, with no
            // parameter.
            WhereClause where = condition.GetWhereClause(null, 2);

            Assert.Equal("A.[HWRidiciModul] = @HWRidiciModul2 and A.[HWSitovyModul] > 0 and A.[HWSitovyModul] <= 64 and A.[KodUdalosti] = @KodUdalosti2", where.Clause);
            Assert.Equal(new[] { "@HWRidiciModul2=3", "@KodUdalosti2=45" }, where.Parameters.Select(p => p.Key + "=" + p.Value));
        }

        [Fact]
        public void ModuleDefinitionDecodesMiniPlusConfiguration()
        {
            IDModuleDefinition module = new IDModuleDefinition(1, 3, "reader", IDModuleDefinition.IDModuleType.Reader);
            // system APSminiPlus, firmware 5.08, type 0x92, serial 0x12345678, byte 12 = variant 1
            module.Configuration = new byte[] { 0x01, 5, 8, 0x92, 0x78, 0x56, 0x34, 0x12, 0, 0, 0, 0, 0x01, 0x01 };

            Assert.Equal(SystemTypes.APSminiPlus, module.SystemType);
            Assert.Equal("5.08", module.FirmwareVersionString);
            Assert.Equal("12345678", module.SerialNumberString);
            Assert.Equal(HardwareSubTypes.ABA46__IP, module.HardwareSubType);
            Assert.True(IDModuleDefinition.IsWgdOrAbaV12(module.HardwareSubType));

            // Sub-types are decoded only from firmware 5.08 on.
            module.Configuration[2] = 7;
            // The array is changed in place, so the property is expected to decode the current
            // bytes on each read.
            Assert.Equal((HardwareSubTypes)0, module.HardwareSubType);
        }

        /// <summary>
        /// Event and log rows exported with quoting off keep a field holding the delimiter as it
        /// is; a log entry read without a note (databases before version 64) exports an empty note.
        /// </summary>
        [Fact]
        public void ExportedRowsWithoutQuotingOrNote()
        {
            ArchiveEvent archiveEvent = new ArchiveEvent { Note = "gate;north" };
            Assert.EndsWith(";gate;north;;;;", archiveEvent.ToCSVString(';', false));

            LogEntry withNote = new LogEntry(new DateTime(2024, 2, 1, 8, 0, 0), 1, 2, 3, 4, "door;open");
            Assert.EndsWith(";door;open", withNote.ToCSVString(';', false));

            LogEntry withoutNote = new LogEntry(new DateTime(2024, 2, 1, 8, 0, 0), 1, 2, 3, 4);
            // Built without a note, the entry still ends with the separator and an empty last
            // field, here with quoting on.
            Assert.EndsWith(";", withoutNote.ToCSVString(';', true));
            // The HTML row likewise closes with an empty cell for the missing note.
            Assert.EndsWith("<td></td></tr>\r\n", withoutNote.ToHtmlTableRow());
        }

        [Fact]
        public void ScenarioTourIsNotDeleted()
        {
            GTTour tour = new GTTour();
            tour.Scenario = true;
            Assert.False(tour.Deleted);
            // Flags 0x04 alone reads as Scenario, so that bit carries the scenario mark.
            Assert.True(new GTTour { Flags = 0x04 }.Scenario);
        }
    }
}
