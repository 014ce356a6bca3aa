/*
 * Holds the settings for one new grid column: a name, a width, an alignment code and a format. It
 * is internal to the assembly, and its properties simply read and write their fields.
 */
using System;
using System.Windows.Forms;

namespace MimeTec.Windows.Forms
{
    #region NewColumnEvenetArgs
    internal class NewColumnEventArgs : EventArgs
    {
        string colName="";
        /// <summary>
        /// The width is kept as text and defaults to "0"; colAlign defaults to 0 and colFormat to
        /// null.
        /// </summary>
        string colWidth="0";
        int colAlign;
        string colFormat;

        public string ColumnName
        {
            get {return colName;}
            set{colName=value;}
        }

        public string ColumnWidth
        {
            get {return colWidth;}
            set{colWidth=value;}
        }

        public int ColumnAlign
        {
            get { return colAlign; }
            set { colAlign = value; }
        }

        public string ColumnFormat
        {
            get { return colFormat; }
            set { colFormat = value; }
        }
    }
    #endregion
}
