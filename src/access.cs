/*
 * Keeps settings and chat history as two tables of a DataSet stored as XML with its schema. Every
 * call rereads the file, and every change rewrites all of it. get and set read and upsert
 * name/value rows. addhistory upserts or deletes history rows keyed by uid, namdid and type, and
 * gethistory returns one uid's rows as a JSON array. The file must already define both tables,
 * because open only reads what is there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace oaclient
{
    //本地数据库reim.mdb，表settings(name,value)和history(uid,name,namdid,type,lastdt)
    class access
    {
        private string path;
        public access(string path)
        {
            this.path = path;
        }
        //每次都从文件读取，别的窗口保存的值也能读到
        private DataSet open()
        {
            DataSet ds = new DataSet();
            // ReadSchema rebuilds the tables and column types from the schema that save writes.
            // Each call yields a separate DataSet, so a change counts only once it is saved.
            ds.ReadXml(path, XmlReadMode.ReadSchema);
            return ds;
        }
        private void save(DataSet ds)
        {
            ds.WriteXml(path, XmlWriteMode.WriteSchema);
        }
        /// <summary>
        /// A linear scan that returns the first row whose columns, compared as text, equal vals
        /// position by position, or null. A DBNull cell compares as an empty string, and with no
        /// columns the first row matches.
        /// </summary>
        private DataRow find(DataTable table, string[] cols, string[] vals)
        {
            foreach (DataRow row in table.Rows)
            {
                bool same = true;
                for (int i = 0; i < cols.Length; i++)
                {
                    if (row[cols[i]].ToString() != vals[i])
                        same = false;
                }
                if (same)
                    return row;
            }
            return null;
        }
        public string get(string name)
        {
            DataRow row = find(open().Tables["settings"], new string[] { "name" }, new string[] { name });
            if (row == null)
                return "";
            return row["value"].ToString();
        }
        public void set(string name, string value)
        {
            DataSet ds = open();
            DataTable table = ds.Tables["settings"];
            DataRow row = find(table, new string[] { "name" }, new string[] { name });
            if (row == null)
            {
                row = table.NewRow();
                row["name"] = name;
                table.Rows.Add(row);
            }
            row["value"] = value;
            save(ds);
        }
        public void addhistory(string uid, string name, string namdid, string type, string lastdt, string act)
        {
            DataSet ds = open();
            DataTable table = ds.Tables["history"];
            // name is not part of the key, so a new name for the same uid, namdid and type
            // overwrites the old row instead of adding one.
            DataRow row = find(table, new string[] { "uid", "namdid", "type" }, new string[] { uid, namdid, type });
            if (act == "del")
            {
                if (row != null)
                    table.Rows.Remove(row);
            }
            else
            {
                if (row == null)
                {
                    row = table.NewRow();
                    row["uid"] = uid;
                    row["namdid"] = namdid;
                    row["type"] = type;
                    table.Rows.Add(row);
                }
                row["name"] = name;
                row["lastdt"] = lastdt;
            }
            save(ds);
        }
        public string gethistory(string uid)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in open().Tables["history"].Rows)
            {
                if (row["uid"].ToString() == uid)
                    rows.Add(row);
            }
            // Sorts descending in ordinal order on the text, so 9 sorts ahead of 10. List.Sort is
            // not stable, so rows with equal lastdt have no fixed order.
            rows.Sort(delegate(DataRow a, DataRow b) { return string.CompareOrdinal(b["lastdt"].ToString(), a["lastdt"].ToString()); });
            StringBuilder sb = new StringBuilder("[");
            foreach (DataRow row in rows)
            {
                if (sb.Length > 1)
                    sb.Append(",");
                sb.Append("{\"name\":\"" + jsonstr(row["name"]) + "\",\"namdid\":\"" + jsonstr(row["namdid"]) + "\",\"type\":\"" + jsonstr(row["type"]) + "\",\"lastdt\":\"" + jsonstr(row["lastdt"]) + "\"}");
            }
            return sb.Append("]").ToString();
        }
        private string jsonstr(object val)
        {
            // Backslashes are doubled before quotes are escaped, so the backslash put in front of
            // each quote is not doubled again: a"b\ becomes a\"b\\.
            return val.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
