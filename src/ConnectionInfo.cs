/*
 * Holds SQL Server connection settings read line by line from a text file, and converts the
 * password inside a connection string to and from its encrypted form. Sepidz fills it through
 * getInfoConnection and then reads the getters to build its connection string. The two static
 * helpers apply EncryptionHelper.Encrypt and Decrypt to the Password= value only, leaving the rest
 * of the string as it is.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Fenrarel
{
    class ConnectionInfo
    {
        private string _InstanceName;
        private string _DataBaseName;
        private byte _aMode;
        private string _UserName;
        private string _PassWord;


        public string InstanceName
        {
            get { return _InstanceName; }
        }

        public string DataBaseName
        {
            get { return _DataBaseName; }
        }
        public byte aMode
        {
            get { return _aMode; }
        }

        public string UserName
        {
            get { return _UserName; }
        }

        public string PassWord
        {
            get { return _PassWord; }
        }

        public ConnectionInfo()
        {
            _InstanceName = null;
            _DataBaseName = null;
            _aMode = 0;
            _UserName = null;
            _PassWord = null;
        }

        /// <summary>
        /// Only resets the fields to the constructor's state; the class does not implement
        /// IDisposable, so nothing calls this automatically.
        /// </summary>
        public void Dispose()
        {
            _InstanceName = null;
            _DataBaseName = null;
            _aMode = 0;
            _UserName = null;
            _PassWord = null;
        }

        internal void getInfoConnection(string SepidzFilePath)
        {
            try
            {
                string[] aResults = File.ReadAllLines(SepidzFilePath);
                if (aResults.Length > 0)
                {
                    if (!string.IsNullOrEmpty(aResults[1]))
                        _InstanceName = aResults[1];
                    if (!string.IsNullOrEmpty(aResults[2]))
                        _DataBaseName = aResults[2];
                    if (!string.IsNullOrEmpty(aResults[3]))
                        _aMode = Convert.ToByte(aResults[3]);
                    if (_aMode == 1)
                    {
                        if (!string.IsNullOrEmpty(aResults[4]))
                            _UserName = aResults[4];
                        // Unlike the other fields, the password is taken even when its line is
                        // empty.
                        _PassWord = aResults[5];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Example: for "...;Password=abc;User ID=u", the text between the first '=' after
        /// "Password" and the next ';' (here abc) is replaced by its Base64 ciphertext. If no ';'
        /// follows, the value runs to the end of the string. The search is case-sensitive, so a
        /// string without "Password", such as the integrated-security form, comes back unchanged.
        /// </summary>
        internal static string datapassword(string inputString)
        {
            string strOut = inputString;
            int a = inputString.IndexOf("Password");
            if (a != -1)
            {
                int start = inputString.IndexOf("=", a) + 1;
                int last = inputString.IndexOf(";", a);
                if (last == -1) last = inputString.Length;
                string pass = inputString.Substring(start, last - start);
                strOut = inputString.Substring(0, start) + EncryptionHelper.Encrypt(pass) + inputString.Substring(last);
            }
            return strOut;
        }

        internal static string databackpassword(string inputString)
        {
            string strOut = inputString;
            // Matches "password" in any case. The index found in the lowered copy is then used on
            // the original string, and the two line up as long as lowering keeps the length, as it
            // does for ASCII text.
            int a = inputString.ToLower().IndexOf("password");
            if (a != -1)
            {
                int start = inputString.IndexOf("=", a) + 1;
                int last = inputString.IndexOf(";", a);
                if (last == -1) last = inputString.Length;
                string pass = inputString.Substring(start, last - start);
                    // Replace swaps every occurrence of "=" plus the ciphertext in the whole
                    // string for the decrypted value, not only the one that was located.
                    strOut = inputString.Replace("=" + pass , "=" + EncryptionHelper.Decrypt(pass));
            }
            return strOut;
        }
    }
}
