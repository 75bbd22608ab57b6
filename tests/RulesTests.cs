/*
 * Calls the panel's and the helpers' methods directly and compares the results with fixed values.
 * It covers the default field list and its saved form, password encryption in connection strings,
 * reading the config file, splitting dates, and choosing column types by provider.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using Fenrarel.Properties;
using Xunit;

namespace Fenrarel.Tests
{
    // What the panel, the connection string and Sepidz rest on, without a database.
    public class RulesTests
    {
        [Fact]
        public void ANewPanelWritesTheDefaultFieldListUnlessADetailTableIsSaved()
        {
            using (new Ui())
            {
                // With both settings cleared, a new panel builds the default list of 15 fields and
                // saves it.
                Settings.Default.SecTable = "";
                Settings.Default.ItemTable = "";
                var panel = new GeneralSetting();
                Assert.Equal("NumberList", Settings.Default.mainTable);
                Assert.Equal(15, panel.tableSource.Count);
                // Only LineNumber and Number belong to table 1 and start shown; the other 13
                // belong to table 2 and start unticked.
                Assert.Equal(new[] { "LineNumber", "Number" }, panel.tableSource.Where(i => i.table == 1 && i.show).Select(i => i.TableName));
                Assert.Equal(13, panel.tableSource.Count(i => i.table == 2 && !i.show));
                Assert.Equal("System.Boolean", panel.tableSource.Single(i => i.TableName == "Hookoff").Type);
                // The saved ItemTable equals the list converted back, so the string form
                // round-trips.
                Assert.Equal(Settings.Default.ItemTable, panel.convertListtabletoString(panel.tableSource));

                Settings.Default.SecTable = "detail";
                // With a detail table saved, the list is read from ItemTable. Entries end with #,
                // and their parts, split by -, give Name, TableName, Type, show and table. An
                // entry of another shape, such as short-record, is not loaded, which is why Single
                // finds one item.
                Settings.Default.ItemTable = "short-record#وضعیت خط-Status-System.String-True-2#";
                var saved = new GeneralSetting().tableSource.Single();
                Assert.Equal("Status", saved.TableName);
                Assert.True(saved.show);
                Assert.Equal(2, saved.table);
            }
        }

        [Fact]
        public void ThePasswordIsStoredEncryptedAndReadBack()
        {
            string plain = "Provider=SQLOLEDB.1;Password=s3cret;Persist Security Info=True;User ID=sa";
            string stored = ConnectionInfo.datapassword(plain);
            Assert.DoesNotContain("s3cret", stored);
            Assert.StartsWith("Provider=SQLOLEDB.1;Password=", stored);
            Assert.Equal(plain, ConnectionInfo.databackpassword(stored));
            // A string with no Password keyword comes back unchanged.
            Assert.Equal("Provider=SQLOLEDB.1;Integrated Security=SSPI", ConnectionInfo.datapassword("Provider=SQLOLEDB.1;Integrated Security=SSPI"));

            // A Password given as the last keyword, with no ; after it, must be hidden and
            // restored too.
            string last = "Provider=SQLOLEDB.1;User ID=sa;Password=s3cret";
            stored = ConnectionInfo.datapassword(last);
            Assert.DoesNotContain("s3cret", stored);
            Assert.Equal(last, ConnectionInfo.databackpassword(stored));
        }

        [Fact]
        public void TheConfigFileGivesTheServerAndTheSignInOfItsMode()
        {
            string file = Path.GetTempFileName();
            // The first line is not read. The next five give the server, the database, the mode,
            // the user and the password.
            File.WriteAllLines(file, new[] { "not read", "SRV\\SQLEXPRESS", "Calls", "1", "sa", "pw" });
            var info = new ConnectionInfo();
            info.getInfoConnection(file);
            Assert.Equal(new object[] { "SRV\\SQLEXPRESS", "Calls", (byte)1, "sa", "pw" }, new object[] { info.InstanceName, info.DataBaseName, info.aMode, info.UserName, info.PassWord });

            // With mode 0, UserName and PassWord stay null even though both lines are present.
            File.WriteAllLines(file, new[] { "", "SRV", "Calls", "0", "sa", "pw" });
            info = new ConnectionInfo();
            info.getInfoConnection(file);
            Assert.Equal(new object[] { "SRV", (byte)0, null, null }, new object[] { info.InstanceName, info.aMode, info.UserName, info.PassWord });
        }

        [Fact]
        public void ADateGivesTwoDigitYearMonthAndDay()
        {
            var call = new callsepidz();
            // The year keeps its last two digits, so 1403 gives 03 and 2024 gives 24; the month
            // and day are padded to two digits, so 5 gives 05.
            Assert.Equal(new[,] { { "Y", "03" }, { "M", "05" }, { "D", "07" } }, call.splitdate("1403/5/7"));
            Assert.Equal(new[,] { { "Y", "24" }, { "M", "12" }, { "D", "01" } }, call.splitdate("2024-12-01"));
            // With no / or - separator, all three parts come out as 00.
            Assert.Equal(new[,] { { "Y", "00" }, { "M", "00" }, { "D", "00" } }, call.splitdate("14030507"));
        }

        [Fact]
        public void ColumnTypesFollowTheProvider()
        {
            // Provider 1 gives SQL Server type names and provider 2 gives Access ones. short maps
            // to Integer under both providers.
            Assert.Equal(new[] { "nvarchar", "bit", "Integer", "DateTime" },
                new[] { typeof(string), typeof(bool), typeof(short), typeof(DateTime) }.Select(t => GeneralSetting.TypeToDbType(t, 1)));
            Assert.Equal(new[] { "text(255)", "YesNo", "Integer", "DateTime" },
                new[] { typeof(string), typeof(bool), typeof(short), typeof(DateTime) }.Select(t => GeneralSetting.TypeToDbType(t, 2)));
            Assert.Equal("Integer", GeneralSetting.TypeToDbType(typeof(double), 1));
            // The one-argument overload gives the OleDbType used for parameters rather than a
            // column type name.
            Assert.Equal(OleDbType.Boolean, GeneralSetting.TypeToDbType(typeof(bool)));
            Assert.Equal(OleDbType.VarChar, GeneralSetting.TypeToDbType(typeof(string)));
        }
    }
}
