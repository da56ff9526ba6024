/*
 * Fetches an NTRIP caster's source table over HTTP and turns it into rows of one source type.
 * GetListSourceTable starts an asynchronous GET and reports through the done callback with a
 * success flag, the response stream, the status code and an error message.
 * ParseLinesFromSourceTable then reads such a stream as semicolon-separated records and keeps
 * those whose first field matches the requested type, such as "STR".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Net;
using System.IO;

using CsvHelper;
using CsvHelper.Configuration;

namespace SydaLin
{
    public class NTRIPGetSourceTable
    {
        /// <summary>
        /// Returns whether the request is still pending after BeginGetResponse, so on false done
        /// might not be called. Exceptions while creating or starting the request also yield false.
        /// </summary>
        public static bool GetListSourceTable(string server, uint port, Action<bool, Stream, int, string> done)
        {
            string sUrl = Uri.EscapeUriString(string.Format("http://{0}:{1}", server, port));

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(sUrl));
            req.Method = "GET";
            req.Accept = "*/*";
            req.KeepAlive = false;
            req.UserAgent = "NTRIP terminal-cfg";

            try
            {
                IAsyncResult ret = req.BeginGetResponse(
                    x => {
                        // Only an asynchronous completion runs the body. A synchronous completion
                        // calls nothing here and shows up as false from the outer return.
                        if (x.IsCompleted && !x.CompletedSynchronously)
                        {
                            try
                            {
                                HttpWebResponse resp = (HttpWebResponse)req.EndGetResponse(x);
                                if (resp.StatusCode == HttpStatusCode.OK)
                                {
                                    var reader = new StreamReader(resp.GetResponseStream());

                                    // The stream reaches done still open, so the callback takes
                                    // over it and the response. On a non-OK status, the response
                                    // is closed after done returns.
                                    if (done != null) done(true, reader.BaseStream, (int)resp.StatusCode, null);
                                    return;
                                }
                                else
                                {
                                    if (done != null) done(false, null, (int)resp.StatusCode, null);
                                    resp.Close();
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Failures in EndGetResponse, including HTTP error statuses that
                                // it throws for, report code 1 with the exception text.
                                if (done != null) done(false, null, 1, ex.Message);
                            }
                        }
                    },null);
                return !ret.IsCompleted;
            }
            catch
            {
                return false;
            }
        }

        public static List<NTRIPGetSourceTableRow> ParseLinesFromSourceTable(Stream sourceTable, string supportedType)
        {
            // A null stream, as done passes on failure, gives null rather than an empty list.
            if (sourceTable == null) return null;

            List<NTRIPGetSourceTableRow> rows = new List<NTRIPGetSourceTableRow>();

            using (CsvReader csv = new CsvReader(new StreamReader(sourceTable), new CsvHelper.Configuration.Configuration()
                {
                    Delimiter = ";",
                }))
            {
                csv.Configuration.RegisterClassMap<NTRIPSourceTableRecordMapping>();
                csv.Configuration.HasHeaderRecord = false;
                while (csv.Read())
			    {
                    try
                    {
                        // Field 0 holds the record type and fields from 1 on are collected until
                        // TryGetField runs out. So for "STR;MNT1;NET" the row's Fields is
                        // ["MNT1","NET"], and the type itself is not kept.
                        if (csv.GetField(0) == supportedType)
                        {
                            List<string> fields = new List<string>();
                            int idx = 1;
                            string str = null;
                            while (csv.TryGetField(idx++, out str))
                            {
                                fields.Add(str);
                            }
                            rows.Add(new NTRIPGetSourceTableRow(fields));
                        }
                    }
                    catch
                    {
                        // An exception in these field reads discards every row gathered so far.
                        return null;
                    }
                }
            }

            return rows;
        }
    }

    public class NTRIPGetSourceTableRow
    {
        //
        //  1) Source-Type (e.g. "STR")
        //  2) Source-Identifier (Mountpoint)
        //  3) Network
        //  4) Country
        //  5) Latitude
        //  6) Longitude
        //  7) Client-Requirements (Flag 'N'= No NMEA GGA message needed)
        //  8) Client-Credentials (Flag 'B'=Default user account, 'D'=Account needed)
        //  9) Compression_Encryption (Flag 'N'= None, 'R' = RTCM 2 Diff)
        // 10) Misc (e.g. "RTCM 2.3, 1(5), 16(5)")

        public List<string> Fields;

        /// <summary>
        /// The list is stored as given, and its index 0 is the mountpoint because the parser drops
        /// the type field.
        /// </summary>
        public NTRIPGetSourceTableRow(List<string> fields)
        {
            this.Fields = fields;
        }
        public string ToStringAll()
        {
            if (this.Fields != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach(var f in Fields)
                {
                    sb.Append(f);
                    sb.Append(";");
                }
                // Rejoins the fields with ';', and TrimEnd drops the separator left after the last
                // one.
                return sb.ToString().TrimEnd(';');
            }
            else
            {
                return null;
            }
        }
        public override string ToString()
        {
            if (this.Fields != null && this.Fields.Count > 0)
            {
                // With the type stripped by the parser, this is the mountpoint identifier.
                return Fields[0];
            }
            else
            {
                return null;
            }
        }
    }
}
