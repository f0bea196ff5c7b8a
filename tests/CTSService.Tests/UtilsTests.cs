/*
 * Checks the Utils helpers that copy one DataTable or DataRow column into an array or list, join
 * strings with commas, and round-trip objects through bytes. The tests cover null and
 * missing-column input as well as cells whose type is not the requested one.
 */
using System;
using System.Data;
using Xunit;


namespace MinoTia.EVS.CTSService.Tests
{
    public class UtilsTests
    {
        /// <summary>
        /// It has no Serializable attribute, so SerializeToByte returns null for it.
        /// </summary>
        private class NotSerializable { }

        /// <summary>
        /// A table with a string column "code" and a column "any" of mixed cells.
        /// </summary>
        private static DataTable Codes()
        {
            DataTable table = new DataTable();
            table.Columns.Add("code", typeof(string));
            // The "any" column holds an int, a string and DBNull, so each conversion case appears
            // once.
            table.Columns.Add("any", typeof(object));
            table.Rows.Add("C1", 1);
            table.Rows.Add("C2", "two");
            table.Rows.Add("C3", DBNull.Value);
            return table;
        } // Codes()

        [Fact]
        public void TableColumnAsArrayAndList()
        {
            Assert.Equal(new[] { "C1", "C2", "C3" }, Utils.TableToArray<string>(Codes(), "code"));
            Assert.Equal(new[] { "C1", "C2", "C3" }, Utils.listFromTable<string>(Codes(), "code"));
        }

        [Fact]
        public void RowsColumnAsArrayAndList()
        {
            // The filter drops C2, so only C1 and C3 reach the row helpers.
            DataRow[] rows = Codes().Select("code <> 'C2'");
            Assert.Equal(new[] { "C1", "C3" }, Utils.RowsToArray<string>(rows, "code"));
            Assert.Equal(new[] { "C1", "C3" }, Utils.listFromRows<string>(rows, "code"));
        }

        [Fact]
        public void NoTableOrUnknownColumnGivesNull()
        {
            DataRow[] rows = Codes().Select();
            // A null table or rows, or a column name that is not in the table, gives null rather
            // than an empty result.
            Assert.Null(Utils.TableToArray<string>(null, "code"));
            Assert.Null(Utils.TableToArray<string>(Codes(), "none"));
            Assert.Null(Utils.listFromTable<string>(null, "code"));
            Assert.Null(Utils.listFromTable<string>(Codes(), "none"));
            Assert.Null(Utils.RowsToArray<string>(null, "code"));
            Assert.Null(Utils.RowsToArray<string>(rows, "none"));
            Assert.Null(Utils.listFromRows<string>(null, "code"));
            Assert.Null(Utils.listFromRows<string>(rows, "none"));
        }

        [Fact]
        public void CellsOfAnotherTypeLeftDefaultOrSkipped()
        {
            DataRow[] rows = Codes().Select();
            // Array forms keep one slot per row and leave the type default where a cell is not of
            // T: for string, 1 and DBNull become null. For int, "two" and DBNull become 0.
            Assert.Equal(new[] { null, "two", null }, Utils.TableToArray<string>(Codes(), "any"));
            // List forms skip such cells instead, so only "two", or only 1 for int, remains.
            Assert.Equal(new[] { "two" }, Utils.listFromTable<string>(Codes(), "any"));
            Assert.Equal(new[] { 1, 0, 0 }, Utils.RowsToArray<int>(rows, "any"));
            Assert.Equal(new[] { 1 }, Utils.listFromRows<int>(rows, "any"));
        }

        [Fact]
        public void StringsJoinedWithCommas()
        {
            Assert.Equal("a,b,c", Utils.stringArrayToString(new[] { "a", "b", "c" }));
            // An empty array joins to an empty string, not null.
            Assert.Equal("", Utils.stringArrayToString(new string[0]));
        }

        [Fact]
        public void BytesRoundTrip()
        {
            byte[] bytes = Utils.SerializeToByte(new[] { "E001", "W002" });
            Assert.Equal(new[] { "E001", "W002" }, Utils.DeserializeFromByte<string[]>(bytes));
        }

        [Fact]
        public void UnserialisableGivesNullAndNullBytesThrow()
        {
            Assert.Null(Utils.SerializeToByte(new NotSerializable()));
            // Serialising reports failure with null, but deserialising null bytes throws
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => Utils.DeserializeFromByte<string[]>(null));
        }
    } // UtilsTests
}
