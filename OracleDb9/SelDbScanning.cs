/*
 * Reads and writes a patient's scanned documents and pages with two OracleDataAdapters, one for
 * appuser.SCANREP and one for appuser.SCANIMAGE. New ids come from two sequences and user ids from
 * SYS.ALL_USERS. All adapters and commands share oracleConnection1, which every public method
 * opens and closes itself, so no connection stays open between calls. Login rebuilds the
 * connection and all commands under new credentials. Failures are reported as null or -1 with the
 * OracleException message in ErrString; other exception types are not caught.
 */
namespace OracleDb9
{
    using System;
    using System.Data;
    using System.Data.OracleClient;

    /// <summary>
    /// Scanned documents (appuser.SCANREP) and their pages (appuser.SCANIMAGE) of one patient,
    /// read into and written back from a dsScannedImages.
    /// </summary>
    public class SelDbScanning : System.ComponentModel.Component, ApDataSets.IDbConnect, ApDataSets.IDbScanning
    {
        /// <summary>
        /// InitializeComponent replaces this connection and every adapter and command below with
        /// new objects, all bound to the new connection.
        /// </summary>
        private OracleConnection oracleConnection1;
        private OracleDataAdapter oracleDataAdapterScanRep;
        private OracleDataAdapter oracleDataAdapterScanImage;
        private OracleCommand oracleSelectCommandScanRep;
        private OracleCommand oracleInsertCommandScanRep;
        private OracleCommand oracleUpdateCommandScanRep;
        private OracleCommand oracleDeleteCommandScanRep;
        private OracleCommand oracleSelectCommandScanImage;
        private OracleCommand oracleInsertCommandScanImage;
        private OracleCommand oracleUpdateCommandScanImage;
        private OracleCommand oracleDeleteCommandScanImage;
        /// <summary>
        /// Each ExecuteScalar of these two commands advances its sequence, so an id that is fetched
        /// but not used is skipped for good.
        /// </summary>
        private OracleCommand oracleCommandSeqScanRep;
        private OracleCommand oracleCommandSeqScanImage;
        private OracleCommand oracleCommandUserId;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Holds the connection string from the latest constructor or Login call, password
        /// included.
        /// </summary>
        private string OracleNativeConnection = "";    //Oracle native connection streng

        public SelDbScanning(string UserName, string PassWord, string ServerDescr)
            {
                OracleNativeConnection = @"Data Source="+ServerDescr+";User ID="+UserName+";Password="+PassWord;
                // InitializeComponent assigns its own connection string, so the caller's string
                // must be set after it.
                InitializeComponent();
                //
                oracleConnection1.ConnectionString = OracleNativeConnection;
                //
            }

        /// <summary>
        /// Returns a new dsScannedImages with the patient's documents and pages. Returns null when
        /// the query fails, with the Oracle message in ErrString.
        /// </summary>
        public ApDataSets.dsScannedImages FillDataSet(int OwnerIdentity, ref string ErrString)
            {
                // A new set on every call, so the caller owns it and earlier results are never
                // changed.
                ApDataSets.dsScannedImages ds = new ApDataSets.dsScannedImages();

                try
                  {
                    // The adapters are reused across calls, so the previous patient's parameter is
                    // removed first.
                    oracleDataAdapterScanRep.SelectCommand.Parameters.Clear();
                    // The parameter carries OwnerIdentity as its value, and the query keeps only
                    // the rows whose PASIENTNR equals it.
                    oracleDataAdapterScanRep.SelectCommand.Parameters.Add(new OracleParameter(":PASIENTNR", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "PASIENTNR", DataRowVersion.Current, OwnerIdentity));
                    oracleDataAdapterScanImage.SelectCommand.Parameters.Clear();
                    oracleDataAdapterScanImage.SelectCommand.Parameters.Add(new OracleParameter(":PASIENTNR", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "PASIENTNR", DataRowVersion.Current, OwnerIdentity));

                    // Opening once here keeps the connection open through both Fill calls, since
                    // an adapter leaves an already open connection open.
                    oracleConnection1.Open();

                    // Documents first: the relation SCANREP_SCANIMAGE wants each page's document
                    // row in place before the page row.
                    oracleDataAdapterScanRep.Fill(ds);
                    oracleDataAdapterScanImage.Fill(ds);
                  }
                catch ( OracleException e )
                    {
                    ErrString = e.Message;
                    // Rows read before the failure are dropped together with ds, so the caller
                    // gets null and never a partly filled set.
                    ds = null;
                    }
                finally
                    {
                    // Runs on success and on failure; closing a connection that never opened does
                    // nothing.
                    oracleConnection1.Close();
                    }
            return ds;

            }

        /// <summary>
        /// Writes the changes of ds in an order the foreign key SCANIMAGE -> SCANREP allows:
        /// deleted pages, deleted documents, new and changed documents, new and changed pages.
        /// Returns the number of rows written, or -1 with the Oracle message in ErrString.
        /// </summary>
        public int UpdateDataSource(ApDataSets.dsScannedImages ds, ref string ErrString)
            {
                // Sums the rows from all four steps, and stays 0 when ds has no changes.
                int RowsWritten = 0;

                try
                  {
                    oracleConnection1.Open();

                    // Example: deleting a document with two pages writes the two page deletes here
                    // and the document delete on the next line, so RowsWritten is 3. Each
                    // successful Update accepts its rows, so the deleted rows leave the tables.
                    RowsWritten += oracleDataAdapterScanImage.Update(ds.SCANIMAGE.Select(null, null, DataViewRowState.Deleted));
                    RowsWritten += oracleDataAdapterScanRep.Update(ds.SCANREP.Select(null, null, DataViewRowState.Deleted));
                    // Inserts take SCANREPID and the other values from the row's Current version,
                    // so new rows must already carry their ids, for example from GetNextScanRepId.
                    // Updates and deletes find their row by the Original id.
                    RowsWritten += oracleDataAdapterScanRep.Update(ds.SCANREP.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent));
                    RowsWritten += oracleDataAdapterScanImage.Update(ds.SCANIMAGE.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent));
                  }
                catch ( OracleException e )
                    {
                    ErrString = e.Message;
                    // The four steps run without a transaction, so steps that finished before the
                    // failure stay written even though -1 is returned.
                    RowsWritten = -1;
                    }
                finally
                    {
                    oracleConnection1.Close();
                    }
            return RowsWritten;

            }

        /// <summary>
        /// Next value of appuser.SEQ_SCANREP, or -1 with the Oracle message in ErrString.
        /// </summary>
        public int GetNextScanRepId(ref string ErrString)
            {
                return GetNumber(oracleCommandSeqScanRep, ref ErrString);
            }

        /// <summary>
        /// Next value of appuser.SEQ_SCANIMAGE, or -1 with the Oracle message in ErrString.
        /// </summary>
        public int GetNextScanImageId(ref string ErrString)
            {
                return GetNumber(oracleCommandSeqScanImage, ref ErrString);
            }

        /// <summary>
        /// The id that Oracle gave the user UserName (SYS.ALL_USERS.USER_ID), or -1 with the Oracle
        /// message in ErrString.
        /// </summary>
        public int GetUserId(string UserName, ref string ErrString)
            {
                // Parameters[0] is :USERNAME, the command's only parameter, and the query compares
                // against UPPER of it, so the case of UserName does not matter.
                oracleCommandUserId.Parameters[0].Value = UserName;
                return GetNumber(oracleCommandUserId, ref ErrString);
            }

        /// <summary>
        /// Runs a query that gives one number, such as the next value of a sequence.
        /// </summary>
        private int GetNumber(OracleCommand NumberCommand, ref string ErrString)
            {
                int Number = -1;

                try
                  {
                    oracleConnection1.Open();
                    // ExecuteScalar reads the first column of the first row; when there is no row
                    // it gives null, which Convert.ToInt32 turns into 0 rather than -1.
                    Number = Convert.ToInt32(NumberCommand.ExecuteScalar());
                  }
                catch ( OracleException e )
                    {
                    // Number stays -1 here, the value every caller treats as failure.
                    ErrString = e.Message;
                    }
                finally
                    {
                    oracleConnection1.Close();
                    }
            return Number;

            }

        /// <summary>
        /// There is nothing to release, since each method closes the connection before it returns.
        /// </summary>
        public void LogOut()
            {}

        /// <summary>      
        /// Clean up any resources being used.      
        /// </summary>      
        protected override void Dispose( bool disposing )
            {
                if( disposing )
                    {
                        if(components != null)
                            {
                                components.Dispose();
                            }
                    }
                base.Dispose( disposing );
            }

        #region ApEYE Selvmekka

        public bool Login(string Server, string UserName, string Password, ref string ErrString)
            {
                // Set before the test below, so a failed login also leaves this string and the
                // rebuilt connection holding the rejected credentials.
                OracleNativeConnection = @"Data Source="+Server+";User ID="+UserName+";Password="+Password;

                // This rebuilds the connection and every command bound to it, so all later queries
                // run under the new login.
                InitializeComponent();                                                  //Ny instanz
                oracleConnection1.ConnectionString = OracleNativeConnection;          //Connectstreng for den nye instansen
                try
                    {
                    // The connection is opened and closed only to prove that the credentials are
                    // accepted.
                    oracleConnection1.Open();
                    oracleConnection1.Close();
                    }
                catch(OracleException e)
                    {
                    // Only an OracleException from Open or Close is caught here and turned into
                    // false with its message.
                    ErrString = e.Message;
                    return false;
                    }
                // Reached only after Open and Close both succeeded under the new credentials.
                return true;
            }

        #endregion

        #region Component Designer generated code
        /// <summary>      
        /// Required method for Designer support - do not modify      
        /// the contents of this method with the code editor.      
        /// </summary>      
        private void InitializeComponent()
            {
                this.oracleConnection1 = new OracleConnection();
                this.oracleDataAdapterScanRep = new System.Data.OracleClient.OracleDataAdapter();
                this.oracleDataAdapterScanImage = new System.Data.OracleClient.OracleDataAdapter();
                this.oracleSelectCommandScanRep = new System.Data.OracleClient.OracleCommand();
                this.oracleInsertCommandScanRep = new System.Data.OracleClient.OracleCommand();
                this.oracleUpdateCommandScanRep = new System.Data.OracleClient.OracleCommand();
                this.oracleDeleteCommandScanRep = new System.Data.OracleClient.OracleCommand();
                this.oracleSelectCommandScanImage = new System.Data.OracleClient.OracleCommand();
                this.oracleInsertCommandScanImage = new System.Data.OracleClient.OracleCommand();
                this.oracleUpdateCommandScanImage = new System.Data.OracleClient.OracleCommand();
                this.oracleDeleteCommandScanImage = new System.Data.OracleClient.OracleCommand();
                this.oracleCommandSeqScanRep = new System.Data.OracleClient.OracleCommand();
                this.oracleCommandSeqScanImage = new System.Data.OracleClient.OracleCommand();
                this.oracleCommandUserId = new System.Data.OracleClient.OracleCommand();
            // 
            // oracleConnection1
            // 
                this.oracleConnection1.ConnectionString =  "user id=appuser;data source=apeye;password=<password>";
            // 
            // oracleDataAdapterScanRep
            // 
                this.oracleDataAdapterScanRep.DeleteCommand = this.oracleDeleteCommandScanRep;
                this.oracleDataAdapterScanRep.InsertCommand = this.oracleInsertCommandScanRep;
                this.oracleDataAdapterScanRep.SelectCommand = this.oracleSelectCommandScanRep;
                this.oracleDataAdapterScanRep.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "SCANREP", new System.Data.Common.DataColumnMapping[] {
            new System.Data.Common.DataColumnMapping("SCANREPID", "SCANREPID"),
            new System.Data.Common.DataColumnMapping("PASIENTNR", "PASIENTNR"),
            new System.Data.Common.DataColumnMapping("USERID", "USERID"),
            new System.Data.Common.DataColumnMapping("SCANDATO", "SCANDATO"),
            new System.Data.Common.DataColumnMapping("DOKTYPE", "DOKTYPE"),
            new System.Data.Common.DataColumnMapping("KOMMENTAR", "KOMMENTAR")})});
                this.oracleDataAdapterScanRep.UpdateCommand = this.oracleUpdateCommandScanRep;
            // 
            // oracleDataAdapterScanImage
            // 
                this.oracleDataAdapterScanImage.DeleteCommand = this.oracleDeleteCommandScanImage;
                this.oracleDataAdapterScanImage.InsertCommand = this.oracleInsertCommandScanImage;
                this.oracleDataAdapterScanImage.SelectCommand = this.oracleSelectCommandScanImage;
                this.oracleDataAdapterScanImage.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "SCANIMAGE", new System.Data.Common.DataColumnMapping[] {
            new System.Data.Common.DataColumnMapping("SCANIMAGEID", "SCANIMAGEID"),
            new System.Data.Common.DataColumnMapping("SCANREPID", "SCANREPID"),
            new System.Data.Common.DataColumnMapping("PASIENTNR", "PASIENTNR"),
            new System.Data.Common.DataColumnMapping("SIDENR", "SIDENR"),
            new System.Data.Common.DataColumnMapping("IMAGELENGTH", "IMAGELENGTH"),
            new System.Data.Common.DataColumnMapping("IMAGE", "IMAGE")})});
                this.oracleDataAdapterScanImage.UpdateCommand = this.oracleUpdateCommandScanImage;
            // 
            // oracleSelectCommandScanRep
            // 
                this.oracleSelectCommandScanRep.CommandText = "SELECT SCANREPID, PASIENTNR, USERID, SCANDATO, DOKTYPE, KOMMENTAR FROM appuser.SC" +
                "ANREP WHERE (PASIENTNR = :PASIENTNR) ORDER BY SCANREPID";
                this.oracleSelectCommandScanRep.Connection = this.oracleConnection1;
            // 
            // oracleInsertCommandScanRep
            // 
                this.oracleInsertCommandScanRep.CommandText = "INSERT INTO appuser.SCANREP(SCANREPID, PASIENTNR, USERID, SCANDATO, DOKTYPE, KOM" +
                "MENTAR) VALUES (:SCANREPID, :PASIENTNR, :USERID, :SCANDATO, :DOKTYPE, :KOMMENTAR)";
                this.oracleInsertCommandScanRep.Connection = this.oracleConnection1;
                this.oracleInsertCommandScanRep.Parameters.Add(new OracleParameter(":SCANREPID", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "SCANREPID", DataRowVersion.Current, null));
                this.oracleInsertCommandScanRep.Parameters.Add(new OracleParameter(":PASIENTNR", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "PASIENTNR", DataRowVersion.Current, null));
                this.oracleInsertCommandScanRep.Parameters.Add(new OracleParameter(":USERID", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "USERID", DataRowVersion.Current, null));
                this.oracleInsertCommandScanRep.Parameters.Add(new OracleParameter(":SCANDATO", OracleType.DateTime, 0, "SCANDATO"));
                this.oracleInsertCommandScanRep.Parameters.Add(new OracleParameter(":DOKTYPE", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "DOKTYPE", DataRowVersion.Current, null));
                this.oracleInsertCommandScanRep.Parameters.Add(new OracleParameter(":KOMMENTAR", OracleType.VarChar, 255, "KOMMENTAR"));
            // 
            // oracleUpdateCommandScanRep
            // 
                this.oracleUpdateCommandScanRep.CommandText = @"UPDATE appuser.SCANREP SET
PASIENTNR = :PASIENTNR,
USERID = :USERID,
SCANDATO = :SCANDATO,
DOKTYPE = :DOKTYPE,
KOMMENTAR = :KOMMENTAR
WHERE
(SCANREPID = :Original_SCANREPID)";
                this.oracleUpdateCommandScanRep.Connection = this.oracleConnection1;
                this.oracleUpdateCommandScanRep.Parameters.Add(new OracleParameter(":PASIENTNR", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "PASIENTNR", DataRowVersion.Current, null));
                this.oracleUpdateCommandScanRep.Parameters.Add(new OracleParameter(":USERID", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "USERID", DataRowVersion.Current, null));
                this.oracleUpdateCommandScanRep.Parameters.Add(new OracleParameter(":SCANDATO", OracleType.DateTime, 0, "SCANDATO"));
                this.oracleUpdateCommandScanRep.Parameters.Add(new OracleParameter(":DOKTYPE", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "DOKTYPE", DataRowVersion.Current, null));
                this.oracleUpdateCommandScanRep.Parameters.Add(new OracleParameter(":KOMMENTAR", OracleType.VarChar, 255, "KOMMENTAR"));
                this.oracleUpdateCommandScanRep.Parameters.Add(new OracleParameter(":Original_SCANREPID", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "SCANREPID", DataRowVersion.Original, null));
            // 
            // oracleDeleteCommandScanRep
            // 
                this.oracleDeleteCommandScanRep.CommandText = "DELETE FROM appuser.SCANREP WHERE (SCANREPID = :Original_SCANREPID)";
                this.oracleDeleteCommandScanRep.Connection = this.oracleConnection1;
                this.oracleDeleteCommandScanRep.Parameters.Add(new OracleParameter(":Original_SCANREPID", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "SCANREPID", DataRowVersion.Original, null));
            // 
            // oracleSelectCommandScanImage
            // 
                this.oracleSelectCommandScanImage.CommandText = "SELECT SCANIMAGEID, SCANREPID, PASIENTNR, SIDENR, IMAGELENGTH, IMAGE FROM appuser" +
                ".SCANIMAGE WHERE (PASIENTNR = :PASIENTNR) ORDER BY SCANREPID, SIDENR";
                this.oracleSelectCommandScanImage.Connection = this.oracleConnection1;
            // 
            // oracleInsertCommandScanImage
            // 
                this.oracleInsertCommandScanImage.CommandText = "INSERT INTO appuser.SCANIMAGE(SCANIMAGEID, SCANREPID, PASIENTNR, SIDENR, IMAGELEN" +
                "GTH, IMAGE) VALUES (:SCANIMAGEID, :SCANREPID, :PASIENTNR, :SIDENR, :IMAGELENGTH, :IMAGE)";
                this.oracleInsertCommandScanImage.Connection = this.oracleConnection1;
                this.oracleInsertCommandScanImage.Parameters.Add(new OracleParameter(":SCANIMAGEID", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "SCANIMAGEID", DataRowVersion.Current, null));
                this.oracleInsertCommandScanImage.Parameters.Add(new OracleParameter(":SCANREPID", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "SCANREPID", DataRowVersion.Current, null));
                this.oracleInsertCommandScanImage.Parameters.Add(new OracleParameter(":PASIENTNR", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "PASIENTNR", DataRowVersion.Current, null));
                this.oracleInsertCommandScanImage.Parameters.Add(new OracleParameter(":SIDENR", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "SIDENR", DataRowVersion.Current, null));
                this.oracleInsertCommandScanImage.Parameters.Add(new OracleParameter(":IMAGELENGTH", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "IMAGELENGTH", DataRowVersion.Current, null));
                this.oracleInsertCommandScanImage.Parameters.Add(new OracleParameter(":IMAGE", OracleType.Blob, 0, "IMAGE"));
            // 
            // oracleUpdateCommandScanImage
            // 
                this.oracleUpdateCommandScanImage.CommandText = @"UPDATE appuser.SCANIMAGE SET
SCANREPID = :SCANREPID,
PASIENTNR = :PASIENTNR,
SIDENR = :SIDENR,
IMAGELENGTH = :IMAGELENGTH,
IMAGE = :IMAGE
WHERE
(SCANIMAGEID = :Original_SCANIMAGEID)";
                this.oracleUpdateCommandScanImage.Connection = this.oracleConnection1;
                this.oracleUpdateCommandScanImage.Parameters.Add(new OracleParameter(":SCANREPID", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "SCANREPID", DataRowVersion.Current, null));
                this.oracleUpdateCommandScanImage.Parameters.Add(new OracleParameter(":PASIENTNR", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "PASIENTNR", DataRowVersion.Current, null));
                this.oracleUpdateCommandScanImage.Parameters.Add(new OracleParameter(":SIDENR", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "SIDENR", DataRowVersion.Current, null));
                this.oracleUpdateCommandScanImage.Parameters.Add(new OracleParameter(":IMAGELENGTH", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "IMAGELENGTH", DataRowVersion.Current, null));
                this.oracleUpdateCommandScanImage.Parameters.Add(new OracleParameter(":IMAGE", OracleType.Blob, 0, "IMAGE"));
                this.oracleUpdateCommandScanImage.Parameters.Add(new OracleParameter(":Original_SCANIMAGEID", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "SCANIMAGEID", DataRowVersion.Original, null));
            // 
            // oracleDeleteCommandScanImage
            // 
                this.oracleDeleteCommandScanImage.CommandText = "DELETE FROM appuser.SCANIMAGE WHERE (SCANIMAGEID = :Original_SCANIMAGEID)";
                this.oracleDeleteCommandScanImage.Connection = this.oracleConnection1;
                this.oracleDeleteCommandScanImage.Parameters.Add(new OracleParameter(":Original_SCANIMAGEID", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "SCANIMAGEID", DataRowVersion.Original, null));
            // 
            // oracleCommandSeqScanRep
            // 
                this.oracleCommandSeqScanRep.CommandText = "SELECT appuser.SEQ_SCANREP.NEXTVAL FROM DUAL";
                this.oracleCommandSeqScanRep.Connection = this.oracleConnection1;
            // 
            // oracleCommandSeqScanImage
            // 
                this.oracleCommandSeqScanImage.CommandText = "SELECT appuser.SEQ_SCANIMAGE.NEXTVAL FROM DUAL";
                this.oracleCommandSeqScanImage.Connection = this.oracleConnection1;
            // 
            // oracleCommandUserId
            // 
                this.oracleCommandUserId.CommandText = "SELECT USER_ID FROM SYS.ALL_USERS WHERE USERNAME = UPPER(:USERNAME)";
                this.oracleCommandUserId.Connection = this.oracleConnection1;
                this.oracleCommandUserId.Parameters.Add(new OracleParameter(":USERNAME", OracleType.VarChar, 30, "USERNAME"));

        }
        #endregion //Component Designer generated code
    }
}
