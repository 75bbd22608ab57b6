/*
 * Drives Sepidz against a local database. Configured writes a config file and points a Sepidz at
 * its folder, and Call builds a dated call record. Each test opens the connection, checks for
 * Pos_Calls and inserts rows inside a Ui that captures message boxes.
 */
using System;
using System.IO;
using System.Linq;
using Fenrarel.Properties;
using Xunit;

namespace Fenrarel.Tests
{
    public class SepidzTests
    {
        static Sepidz Configured(params string[] lines)
        {
            string folder = Path.Combine(Path.GetTempPath(), "fen_sepidz");
            Directory.CreateDirectory(folder);
            // The given lines follow an empty first line, and the tests pass the server, the
            // database and then the sign-in values in that order.
            File.WriteAllLines(Path.Combine(folder, "Server_Config.dll"), new[] { "" }.Concat(lines).ToArray());
            // Empties the saved Connection setting that Db.Show may have left behind from another
            // test.
            Settings.Default.Connection = "";
            return new Sepidz { SepidzFilePath = folder };
        }

        static callsepidz Call(int line, string number, string date)
        {
            var call = new callsepidz { LineNumber = line, TotalNumber = number, Time = "10:15" };
            // Per the expected rows below, "1403/5/7" yields TarYY "03", TarMM "05" and TarDD
            // "07", and "2024-12-01 10:15" yields "24", "12" and "01".
            string[,] parts = call.splitdate(date);
            call.TarYY = parts[0, 1];
            call.TarMM = parts[1, 1];
            call.TarDD = parts[2, 1];
            return call;
        }

        [Theory]
        [InlineData("1", "fenrarel", "fenrarel")]
        [InlineData("0")]
        public void ACallIsWrittenUnderTheNextIdNumber(params string[] signIn)
        {
            // IdNumber has no key or auto-increment, so the 1 and 2 checked below are chosen by
            // InserttoTable itself.
            Db.Create("fen_pos", "CREATE TABLE Pos_Calls (IdNumber INT, LineNumber INT, TotalNumber NVARCHAR(50),"
                + " TarYY NVARCHAR(4), TarMM NVARCHAR(2), TarDD NVARCHAR(2), Time NVARCHAR(20))");
            using (var ui = new Ui())
            {
                var sepidz = Configured(new[] { "127.0.0.1", "fen_pos" }.Concat(signIn).ToArray());
                Assert.True(sepidz.openConnection(true));
                Assert.True(sepidz.checkTable());
                Assert.Equal(1, sepidz.InserttoTable("Pos_Calls", Call(1, "02188776655", "1403/5/7")));
                Assert.Equal(2, sepidz.InserttoTable("Pos_Calls", Call(2, "09121234567", "2024-12-01 10:15")));
                Assert.Empty(ui.Messages);
                Assert.Equal(new[] { "1 1 02188776655 03 05 07 10:15", "2 2 09121234567 24 12 01 10:15" }, Db.Run("fen_pos",
                    "select concat_ws(' ', IdNumber, LineNumber, TotalNumber, TarYY, TarMM, TarDD, Time) from Pos_Calls order by IdNumber").Select(r => r[0]));
            }
        }

        [Fact]
        public void ADatabaseWithoutPosCallsOrNoReachableServerIsRefused()
        {
            Db.Create("fen_nopos");
            using (var ui = new Ui())
            {
                // The server is reachable but the table is missing, so checkTable returns false
                // and no message box appears.
                Assert.False(Configured("127.0.0.1", "fen_nopos", "1", "fenrarel", "fenrarel").checkTable());
                Assert.Empty(ui.Messages);
                Assert.False(Configured("127.0.0.2", "fen_nopos", "1", "fenrarel", "fenrarel").openConnection(true));
                Assert.Equal(new[] { "SQL SERVER وجود ندارد و یا دسترسی امکان پذیر نیست." }, ui.Messages);
            }
        }
    }
}
