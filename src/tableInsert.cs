/*
 * Plain holder of an id, an Ln value and a Number string, which the tests pass to GeneralSetting's
 * InsertSecTable and UpdateSecTable.
 */
using System;

namespace Fenrarel
{
    class tableInsert
    {
        private int _id;
        private int _Ln;
        private string _Number;

        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        public int Ln
        {
            get { return _Ln; }
            set { _Ln = value; }
        }
        public string Number
        {
            get { return _Number; }
            set { _Number = value; }
        }
    }
}
