/*
 * Puts two data-access parts behind one object: patient search goes to a SelDbPasient, and
 * document reads, writes and id lookups go to a SelDbScanning, each call forwarded with its
 * ErrString. Login must succeed before the other calls are of use. It logs both parts in with the
 * same credentials, then reads the user's Oracle id. Only after all three steps succeed does it
 * record the server, user name, password and id in this object's properties.
 */
namespace OracleDb9
{
    using System;

    /// <summary>
    /// The scan program's whole data access against Oracle 9: patient search through SelDbPasient,
    /// scanned documents through SelDbScanning, both logged in with the same credentials.
    /// </summary>
    public class DbCompScanning : System.ComponentModel.Component, ApDataSets.IDBCompScanning
    {
        private string userName = "";
        private string passWord = "";
        private string serverDescr = "";
        private int userId;
        private SelDbPasient selDbPasient;
        private SelDbScanning selDbScanning;

        public DbCompScanning()
            {
                // Field initializers run before this body, so both parts start with empty
                // credentials until Login gives them real ones.
                selDbPasient = new SelDbPasient(userName, passWord, serverDescr);
                selDbScanning = new SelDbScanning(userName, passWord, serverDescr);
            }

        public string UserName
            {
                get { return userName; }
                set { userName = value; }
            }

        public string PassWord
            {
                get { return passWord; }
                set { passWord = value; }
            }

        public string ServerDescr
            {
                get { return serverDescr; }
                set { serverDescr = value; }
            }

        /// <summary>
        /// Stays 0 until a Login succeeds, and keeps the last successful id after a later Login
        /// fails.
        /// </summary>
        public int UserId
            {
                get { return userId; }
            }

        /// <summary>
        /// Logs both parts in against Server and looks up the user's id; only when all succeed are
        /// the credentials and the id kept, with ServerDescr set to Server.
        /// </summary>
        public bool Login(string Server, string UserName, string Password, ref string ErrString)
            {
                // Each step stops at the first failure, leaving ErrString as that step set it and
                // this object's properties unchanged.
                if (!selDbPasient.Login(Server, UserName, Password, ref ErrString))
                    {
                    return false;
                    }
                if (!selDbScanning.Login(Server, UserName, Password, ref ErrString))
                    {
                    return false;
                    }
                int id = selDbScanning.GetUserId(UserName, ref ErrString);
                // GetUserId returns -1 when its query fails.
                if (id < 0)
                    {
                    return false;
                    }
                this.userId = id;
                this.UserName = UserName;
                this.PassWord = Password;
                this.ServerDescr = Server;
                return true;
            }

        public void LogOut()
            {
                selDbPasient.LogOut();
                selDbScanning.LogOut();
            }

        public ApDataSets.dsPasientInfo OraSelectPasienterMedNavn(string Etternavn, string Fornavn, ref string ErrString)
            {
                // This and the forwarding methods below return what the part returns; for
                // SelDbScanning that is null or -1 on an Oracle error, with the message in
                // ErrString.
                return selDbPasient.OraSelectPasienterMedNavn(Etternavn, Fornavn, ref ErrString);
            }

        public ApDataSets.dsScannedImages FillDataSet(int OwnerIdentity, ref string ErrString)
            {
                return selDbScanning.FillDataSet(OwnerIdentity, ref ErrString);
            }

        public int UpdateDataSource(ApDataSets.dsScannedImages ds, ref string ErrString)
            {
                return selDbScanning.UpdateDataSource(ds, ref ErrString);
            }

        public int GetNextScanRepId(ref string ErrString)
            {
                return selDbScanning.GetNextScanRepId(ref ErrString);
            }

        public int GetNextScanImageId(ref string ErrString)
            {
                return selDbScanning.GetNextScanImageId(ref ErrString);
            }
    }
}
