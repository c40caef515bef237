/*
 * Checks that DBCDatabase parses a DBC text into messages and signals, that DBCImport lists them,
 * and that unreadable input throws. Each test object gets its own temporary path, which Dispose
 * deletes after the test. The import window's database field is set through reflection before
 * RefreshList fills its list view, so no file dialog opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;
using Zenretia.Dashboarder;

namespace Tests
{
    public class DbcImportTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Besides two plain messages, the text holds an extended id, a multiplexer and a
        /// multiplexed signal, a message comment running over a line break, and a signal comment
        /// with escaped quotes.
        /// </summary>
        const string Dbc =
            "VERSION \"\"\n\nNS_ :\n\tCM_\n\tSIG_VALTYPE_\n\nBS_:\n\nBU_: ECU DASH\n\n" +
            "BO_ 1280 EngineData: 8 ECU\n" +
            " SG_ EngineSpeed : 0|16@1+ (0.25,0) [0|16383.75] \"rpm\" DASH\n" +
            " SG_ OilPress : 31|16@0- (0.1,-5) [-5|1000] \"kPa\" DASH\n\n" +
            "BO_ 2566844926 Mux: 3 ECU\n" +
            " SG_ Selector M : 0|8@1+ (1,0) [0|3] \"\" DASH\n" +
            " SG_ Lambda m1 : 12|4@1+ (1,0) [0|15] \"\" DASH\n\n" +
            "CM_ BO_ 1280 \"Engine\nblock\";\n" +
            "CM_ SG_ 1280 OilPress \"Oil \\\"gallery\\\"\";\n";

        readonly string path = Path.Combine(Path.GetTempPath(), "dbcimport_" + Guid.NewGuid().ToString("N") + ".dbc");

        public void Dispose()
        {
            // File.Delete does not throw when the file was never written, as in the null case
            // below.
            File.Delete(path);
        }

        [Fact]
        public void ImportListsSignalsOfEachMessage()
        {
            File.WriteAllText(path, Dbc);
            DBCImport import = new DBCImport();
            // OpenNewFile asks for the file in a dialog; the test gives the database it would build.
            typeof(DBCImport).GetField("db", Any).SetValue(import, new DBCDatabase(path));
            import.RefreshList();

            var list = (BrightIdeasSoftware.ObjectListView)typeof(DBCImport).GetField("objectListView1", Any).GetValue(import);
            DBCSignal[] rows = list.Objects.Cast<DBCSignal>().ToArray();
            // Rows follow the file's order: the signals of message 1280, then those of the
            // extended message.
            Assert.Equal(new[] { "EngineSpeed", "OilPress", "Selector", "Lambda" }, rows.Select(s => s.Name));

            DBCMessage engine = rows[0].Message;
            Assert.Equal(new object[] { 1280, 8, "Engine\nblock" }, new object[] { engine.Id, engine.Dlc, engine.Comment });
            DBCSignal oil = rows[1];
            Assert.Same(engine, oil.Message);
            Assert.Equal(new object[] { 31, 16, 0.1, -5.0, -5.0, 1000.0, "kPa", "Oil \"gallery\"" },
                new object[] { oil.Startbit, oil.Length, oil.Factor, oil.Offset, oil.Minval, oil.Maxval, oil.Unit, oil.Comment });
            Assert.Equal(Kvaser.Kvadblib.Kvadblib.SignalEncoding.Motorola, oil.Encoding);
            Assert.Equal(Kvaser.Kvadblib.Kvadblib.SignalType.Signed, oil.Rtype);
            Assert.Equal(Kvaser.Kvadblib.Kvadblib.SignalEncoding.Intel, rows[0].Encoding);

            // An extended id is written with bit 31 set; the message keeps the 29 id bits.
            Assert.Equal(0x18FEF1FE, rows[3].Message.Id);
            Assert.Equal(Kvaser.Kvadblib.Kvadblib.SIGNAL_MUX.Multiplexer, rows[2].Mode);
            // Lambda is marked m1, so its mode holds the multiplexer value 1.
            Assert.Equal(1, (int)rows[3].Mode);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("just some text\n")]
        [InlineData("VERSION \"\"\nBO_ 100 M: 8 ECU\n SG_ Broken : 0|8@1+ (1,0) \"\" DASH\n")]
        public void FileThatCannotBeReadThrows(string text)
        {
            // With null no file is written, so the missing file gives a FileNotFoundException,
            // which derives from IOException; the last case has a signal line without its
            // [min|max] range.
            if (text != null)
                File.WriteAllText(path, text);
            // DBCImport catches this and says "Could not import from file." in a message box.
            Assert.ThrowsAny<IOException>(() => new DBCDatabase(path));
        }
    }
}
