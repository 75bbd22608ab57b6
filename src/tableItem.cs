/*
 * Plain holder for one entry of the panel's field list: a display Name, a TableName, a .NET type
 * name, whether it is shown, and a table byte.
 */
using System;

namespace Fenrarel
{
    class tableItem
    {
        private string _Name;
        private string _TableName;
        private string _Type;
        private bool _show;
        private byte _table;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        public bool show
        {
            get { return _show; }
            set { _show = value; }
        }
        /// <summary>
        /// The tests give 1 to the main-table fields and 2 to the detail-table fields, and each
        /// saved entry ends with this value, as in "Recordfile-System.String-True-2#".
        /// </summary>
        public byte table
        {
            get { return _table; }
            set { _table = value; }
        }
    }
}
