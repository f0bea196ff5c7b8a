/*
 * Turns ADO.NET table data into typed arrays and lists, joins strings with commas, converts
 * objects to and from BinaryFormatter bytes, and calls methods by name through reflection, with or
 * without a time limit. Every public method here follows one pattern: take a UTC start time,
 * report entry to IWTrace when enabled, do the work inside try, and report exit with both times in
 * finally, so exit is traced even after an early return or an exception. The four column readers
 * share a rule: a null source gives null rather than an empty result. Cells that are not of type T
 * are left as default in arrays and skipped in lists. The timed DoWork runs the untimed DoWork
 * overload through a delegate on another thread and waits for it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

using MinoTia.Tracing;
using System.Reflection;
using System.Configuration;


namespace MinoTia.EVS.CTSService
{
    public static class Utils
    {
        /// <summary>
        /// Read a single column through the set and create array.
        /// </summary>
        /// <remarks>
        ///  If empty rowset passed return 0 size array.
        /// </remarks>
        /// <typeparam name="T"></typeparam>
        /// <param name="dtTable"></param>
        /// <returns></returns>
        public static T[] TableToArray <T>(DataTable dtTable, string sColumnName)
        {
            // Taken before the entry trace so that the exit trace in finally can report the time
            // spent from this point.
            DateTime t1 = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodBase.GetCurrentMethod(), t1);
            try
            {
                // A null table and a missing column both return null, not an empty array; a table
                // with zero rows gives a zero-length array.
                if (dtTable == null)
                    return null;

                if (!dtTable.Columns.Contains(sColumnName))
                    return null;

                int rows = dtTable.Rows.Count;
                // Sized to the row count, so slot i always matches row i.
                T[] array = new T[rows];
                for (int index = 0; index < rows; index++)
                {
                    // The is test leaves a slot at default(T) when the cell holds another type:
                    // with T = int, rows 5, DBNull, 7 give {5, 0, 7}, and an int column read as
                    // long gives all zeros. With T = object every cell passes, DBNull included.
                    if (dtTable.Rows[index][sColumnName] is T)
                        array[index] = (T)dtTable.Rows[index][sColumnName];
                }
                return array;
            }
            finally
            {
            if (IWTrace.IsExitEnabled)
                IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, t1);
            }
        } // TableToArray()
        /// <summary>
        /// Read a single column through the DataRow array and create array.
        /// </summary>
        /// <remarks>
        ///  If empty row passed length 0 is returned.
        /// </remarks>
        /// <typeparam name="T"></typeparam>
        /// <param name="drRows"></param>
        /// <returns></returns>
        public static T[] RowsToArray <T>(DataRow[] drRows, string sColumnName)
        {
            DateTime t1 = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodBase.GetCurrentMethod(), t1);
            try
            {
                // Only a null array returns null here; an empty array gives a zero-length result.
                if (drRows == null)
                    return null;

                int rows = drRows.Length;
                T[] array = new T[rows];
                // Unlike TableToArray, nothing checks the column first; a row without the column
                // makes the indexer throw, and the catch returns null instead of a partial array.
                try
                {
                    for (int index = 0; index < rows; index++)
                    {
                        if (drRows[index][sColumnName] is T)
                            array[index] = (T)drRows[index][sColumnName];
                    }
                }
                catch
                {
                    return null;
                }
                return array;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, t1);
            }
        } // RowsToArray()

        /// <summary>
        /// Read a single column through the set and create dynamic list.
        /// </summary>
        /// <remarks>
        ///  If empty rowset passed return 0 size list.
        /// </remarks>
        /// <typeparam name="T"></typeparam>
        /// <param name="dtTable"></param>
        /// <returns></returns>
        public static List<T> listFromTable<T>(DataTable dtTable, string sColumnName)
        {
            DateTime t1 = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodBase.GetCurrentMethod(), t1);
            try
            {
                // Same null rules as TableToArray.
                if (dtTable == null)
                    return null;

                if (!dtTable.Columns.Contains(sColumnName))
                    return null;

                int rows = dtTable.Rows.Count;
                // The capacity is the row count, but Count can be smaller because non-T cells are
                // skipped: rows 5, DBNull, 7 with T = int give [5, 7], so list positions no longer
                // match row indices.
                List<T> list = new List<T>(rows);
                for (int index = 0; index < rows; index++)
                {
                    if (dtTable.Rows[index][sColumnName] is T)
                        list.Add((T)dtTable.Rows[index][sColumnName]);
                }
                return list;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, t1);
            }
        } // listFromTable()
        /// <summary>
        /// Read a single column through the DataRow array and create dynamic list.
        /// </summary>
        /// <remarks>
        ///  If empty row passed length 0 is returned.
        /// </remarks>
        /// <typeparam name="T"></typeparam>
        /// <param name="drRows"></param>
        /// <returns></returns>
        public static List<T> listFromRows<T>(DataRow[] drRows, string sColumnName)
        {
            DateTime t1 = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodBase.GetCurrentMethod(), t1);
            try
            {
                if (drRows == null)
                    return null;

                int rows = drRows.Length;
            List<T> list = new List<T>(rows);

            // A missing column or any other indexer failure discards the partial list, and the
            // method returns null.
            try
            {
                for (int index = 0; index < rows; index++)
                {
                    if (drRows[index][sColumnName] is T)
                        list.Add((T)drRows[index][sColumnName]);
                }
            }
            catch
            {
                return null;
            }
                return list;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, t1);
            }
        } // listFromRows()

        /// <summary>
        /// concatenates an array of strings using ',' delimiter
        /// </summary>
        /// <param name="arrayString"></param>
        /// <returns></returns>
        public static string stringArrayToString(string[] arrayString)
        {
            DateTime t1 = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodBase.GetCurrentMethod(), t1);
            try
            {
                // Null and empty arrays both give an empty string, so the result cannot tell them
                // apart.
                if (arrayString == null || arrayString.Length == 0)
                    return "";

                StringBuilder outString = new StringBuilder("");

                int index = 0;
                // The first element is written before the loop, so commas fall only between
                // elements: {"a","b","c"} gives "a,b,c". A null element adds nothing but keeps its
                // comma, so {"a",null,"c"} gives "a,,c".
                outString.Append(arrayString[0]);
                for (index = 1; index < arrayString.Length; index++)
                {
                    outString.Append(",");
                    outString.Append(arrayString[index]);
                }

                return outString.ToString();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, t1);
            }
        } // stringArrayToString()

        #region Serialize object to byte[]
        public static byte[] SerializeToByte(Object obj)
        {
            DateTime t1 = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodBase.GetCurrentMethod(), t1);
            try
            {
                // Null input returns null without serializing.
                if (obj == null)
                    return null;

                BinaryFormatter serializer = new BinaryFormatter();
                MemoryStream outStream = new MemoryStream();
                // Any failure here, such as a type in the graph that is not serializable, goes to
                // the catch below and becomes null.
                serializer.Serialize(outStream, obj);
                outStream.Close();
                // MemoryStream.ToArray still returns the written bytes after Close, so the order
                // of these two calls works.
                return outStream.ToArray();
            }
            catch
            {
                // Every exception turns into null, the same value that null input gives.
                return null;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, t1);
            }
        } // SerializeToByte()
        #endregion

        #region Deserialize byte[] to object
        public static T DeserializeFromByte <T>(byte[] b)
        {
            DateTime t1 = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodBase.GetCurrentMethod(), t1);
            try
            {
                // This method has no catch, unlike SerializeToByte: a null array throws
                // ArgumentNullException, and stream or cast errors reach the caller.
                if (b == null)
                    throw new ArgumentNullException();

                BinaryFormatter deserializer = new BinaryFormatter();
                MemoryStream inStream = new MemoryStream();
                inStream.Write(b, 0, b.Length);
                // Write leaves the position at the end, so it is set back to 0; otherwise
                // Deserialize would start reading past the data.
                inStream.Seek(0, SeekOrigin.Begin);

                // Throws InvalidCastException when the stored object is not a T.
                T retObj = (T)deserializer.Deserialize(inStream);
                inStream.Close();
                return retObj;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, t1);
            }
        } // DeserializeFromByte()
        #endregion
    } // Utils

    public class Worker
    {
        /// <summary>
        /// Invoke a method on a specific type and return the return value
        /// if the method timeout execution halted
        /// </summary>
        /// <param name="timeout">Timeout in milliseconds</param>
        /// <param name="o">Object or null for static methods</param>
        /// <param name="type">Type containig the method for static methods</param>
        /// <param name="name">Name of invocated method</param>
        /// <param name="p">Parameters</param>
        /// <returns></returns>
        public static object DoWork(int timeout, object o, Type type, string name, params object[] p)
        {
            DateTime t1 = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodBase.GetCurrentMethod(), t1);
            try
            {
                // The configuration is set up here on the calling thread and again inside the
                // untimed DoWork on the worker thread.
                DAL.CodingSystemsDAL.InitConfiguration(Minotia.Configuration.ConfigurationManager.GetCurrentServiceConfiguration());
                // The method group binds to the untimed overload, the one whose signature matches
                // the delegate.
                DoWorkDelegate dele = DoWork;
                IAsyncResult asyncResult = dele.BeginInvoke(o, type, name, p, null, null);
                // A timeout of 0 becomes Timeout.Infinite (-1), so the wait has no limit; any
                // other value is in milliseconds, e.g. 5000 waits up to five seconds.
                bool finished = asyncResult.AsyncWaitHandle.WaitOne(timeout == 0 ? Timeout.Infinite : timeout, false);
                if (!finished)
                {
                    // Reached only when the wait ran out; the caller gets TimeoutException and no
                    // result.
                    throw new TimeoutException();
                }
                // EndInvoke returns the invoked method's value or rethrows the exception that
                // method raised.
                return dele.EndInvoke(asyncResult);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, t1);
            }
        }  // DoWork()

        /// <summary>
        /// Same signature as the untimed DoWork, so BeginInvoke and EndInvoke can run that overload
        /// on another thread.
        /// </summary>
        private delegate object DoWorkDelegate(object o, Type type, string name, params object[] p);

        /// <summary>
        /// Invoke a method on a specific type
        /// </summary>
        /// <param name="o">Object or null for static methods</param>
        /// <param name="type">Type containig the method for static methods</param>
        /// <param name="name">Name of invocated method</param>
        /// <param name="p">Parameters</param>
        /// <returns></returns>
        public static object DoWork(object o, Type type, string name, params object[] p)
        {
            DateTime t1 = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
                IWTrace.Entry(MethodBase.GetCurrentMethod(), t1);
            try
            {
                DAL.CodingSystemsDAL.InitConfiguration(Minotia.Configuration.ConfigurationManager.GetCurrentServiceConfiguration());
                // Pass null for o when calling a static method on type. Exceptions thrown by the
                // called method come back wrapped in TargetInvocationException.
                return type.InvokeMember(name, BindingFlags.InvokeMethod, null, o, p);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, t1);
            }
        } // DoWork()

    } // class Worker

}
