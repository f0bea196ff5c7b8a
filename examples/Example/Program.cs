/*
 * Builds a one-column table of two codes, turns that column into an array, joins the array with
 * commas and round-trips it through bytes, then prints each result. The joined string feeds
 * DoWork, which runs string.ToLower on it under a time limit. The run ends by printing the error
 * text looked up for one code.
 */
using System;
using System.Data;
using MinoTia.EVS.CTSService;


namespace Example
{
    /// <summary>
    /// Calls the CTSService library as a caller would and prints each result.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            DataTable table = new DataTable();
            table.Columns.Add("code", typeof(string));
            table.Rows.Add("E001");
            table.Rows.Add("W002");

            string[] codes = Utils.TableToArray<string>(table, "code");
            Console.WriteLine("column as array: " + codes.Length + " codes");

            string joined = Utils.stringArrayToString(codes);
            Console.WriteLine("comma join: " + joined);

            byte[] bytes = Utils.SerializeToByte(codes);
            string[] back = Utils.DeserializeFromByte<string[]>(bytes);
            Console.WriteLine("byte round trip: " + bytes.Length + " bytes, back to " + String.Join(" ", back));

            // With a 1000 ms limit this calls ToLower on "E001,W002" with no arguments, so it
            // prints "e001,w002".
            object result = Worker.DoWork(1000, joined, typeof(string), "ToLower");
            Console.WriteLine("DoWork with timeout: " + result);

            Console.WriteLine("error text of E001:" + MAPI_CONSTS.ERROR_TEXT("E001"));
        } // Main()
    } // Program
}
