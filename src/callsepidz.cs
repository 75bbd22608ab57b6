/*
 * Holds one call's details as settable properties and splits a date string into two-digit parts.
 * Sepidz.InserttoTable reads LineNumber, TotalNumber, TarYY, TarMM, TarDD and Time, and overwrites
 * IdNumber with the id it assigns. RingsCount, Duration and path are not part of that insert.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Fenrarel
{
    public class callsepidz
    {
        private int _IdNumber;
        private int _LineNumber;
        private string _TotalNumber;
        private string _TarYY;
        private string _TarMM;
        private string _TarDD;
        private string _Time;
        private int _RingsCount;
        private int _Duration;
        private string _path;

        public int IdNumber
        {
            get { return _IdNumber; }
            set { _IdNumber = value; }
        }
        public int LineNumber
        {
            get { return _LineNumber; }
            set { _LineNumber = value; }
        }
        public string TotalNumber
        {
            get { return _TotalNumber; }
            set { _TotalNumber = value; }
        }
        public string TarYY
        {
            get { return _TarYY; }
            set { _TarYY = value; }
        }
        public string TarMM
        {
            get { return _TarMM; }
            set { _TarMM = value; }
        }
        public string TarDD
        {
            get { return _TarDD; }
            set { _TarDD = value; }
        }
        public string Time
        {
            get { return _Time; }
            set { _Time = value; }
        }

        public int RingsCount
        {
            get { return _RingsCount; }
            set { _RingsCount = value; }
        }

        public int Duration
        {
            get { return _Duration; }
            set { _Duration = value; }
        }
        public string path
        {
            get { return _path; }
            set { _path = value; }

        }

        /// <summary>
        /// Returns a 3×2 array whose rows are ("Y", year), ("M", month) and ("D", day). Each value
        /// stays "00" unless the string splits on '/' (checked first) or '-' into at least three
        /// parts. Input longer than 10 characters is cut to its first 10 after trimming, which
        /// drops a trailing time part. Month and day shorter than two characters are left-padded
        /// with '0', so 7 becomes 07.
        /// </summary>
        internal string[,] splitdate(string date)
        {
            string[,] results = new string[3, 2] { { "Y", "00" }, { "M", "00" }, { "D", "00" } };


            String ADate = date;
            if (date.Length > 10)
            {
                ADate = date.Trim().Substring(0, 10);
            }
            string[] adata = null;
            if (ADate.Contains("/"))
                adata = ADate.Split('/');
            else if (ADate.Contains("-"))
                adata = ADate.Split('-');
            if (adata != null && adata.Length > 2)
            {
                char padding = '0';
                // A four-digit year keeps its last two digits, so 1234 becomes 34; years of any
                // other length are kept as given.
                if (adata[0].Length == 4)
                    adata[0] = adata[0].Substring(2, 2);

                results[0, 1] = adata[0]; //YY e.g 35
                if (adata[1].Length < 2)
                    adata[1] = adata[1].PadLeft(2, padding);
                results[1, 1] = adata[1];

                if (adata[2].Length < 2)
                    adata[2] = adata[2].PadLeft(2, padding);
                results[2, 1] = adata[2];
            }
            return results;
        }

    }
}
