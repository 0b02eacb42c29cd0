/*
 * Searches a patient table in Oracle by name prefix, returning the matches in a typed dataset, and
 * checks login credentials against the server. One connection is shared by the adapter's select,
 * insert, update and delete commands. InitializeComponent builds all of them and binds them to it,
 * so the constructor and Login each rebuild them before setting the connection string from their
 * arguments. The update and delete commands match a row on every original column value, treating
 * two NULLs as equal, so they affect a row only while it still holds the values it was read with.
 */
namespace OracleDb9
{
    using System;
    using System.Data;
    using System.Data.OracleClient;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Every field below is replaced each time InitializeComponent runs, so references to them
    /// taken earlier no longer point at the live connection after Login.
    /// </summary>
    public class SelDbPasient : System.ComponentModel.Component, ApDataSets.IDbConnect, ApDataSets.IDbPatient
    {
        /// <summary>
        /// Its SelectCommand carries the two LIKE parameters that each search clears and adds
        /// again.
        /// </summary>
        private OracleDataAdapter oracleDataAdapterSelPas;
        private OracleConnection oracleConnection1;
        private ApDataSets.dsPasientInfo dsPasientInfo1;
        private OracleCommand oracleSelectCommand1;
        private OracleCommand oracleInsertCommand1;
        private OracleCommand oracleUpdateCommand1;
        private OracleCommand oracleDeleteCommand1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Built by the constructor and Login from server, user and password in the Data Source,
        /// User ID and Password form.
        /// </summary>
        private string OracleNativeConnection = "";    //Oracle native connection streng

        /// <summary>
        /// Does not open the connection, so the credentials are first tested when a search or Login
        /// opens it.
        /// </summary>
        public SelDbPasient(string UserName, string PassWord, string ServerDescr)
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
        /// Returns the matches sorted by surname, first name and birth date. Returns null when the
        /// query fails, with the Oracle message in ErrString.
        /// </summary>
        public ApDataSets.dsPasientInfo OraSelectPasienterMedNavn(string Etternavn, string Fornavn, ref string ErrString )
            {


                // A new dataset is created on each call, so rows from earlier searches never mix
                // into this result.
                ApDataSets.dsPasientInfo ds = new ApDataSets.dsPasientInfo();
                
                // LIKE comparison is case-sensitive in Oracle, so input is uppercased before
                // matching.
                Etternavn = Etternavn.ToUpper(); Etternavn = Etternavn.Trim();
                // A null surname or first name throws NullReferenceException on ToUpper before the
                // try block, so ErrString is not set in that case.
                Fornavn = Fornavn.ToUpper(); Fornavn = Fornavn.Trim();

                string Wildcard = @"%";
                // This turns the search into a prefix match. For example, " hansen " becomes
                // "HANSEN%". Empty input becomes "%", which matches every non-null name.
                Etternavn = Etternavn + Wildcard;
                // A % or _ typed by the user is not escaped, so it also acts as a LIKE wildcard.
                Fornavn = Fornavn + Wildcard;

                try
                  {
                    // The adapter is reused across calls, so parameters from the previous search
                    // are removed first; otherwise each call would add another copy of them.
                    oracleDataAdapterSelPas.SelectCommand.Parameters.Clear();
                    // The parameter names match the :FORNAVN and :ETTERNAVN placeholders in the
                    // select text; binding is by name, so the order in which they are added does
                    // not matter.
                    oracleDataAdapterSelPas.SelectCommand.Parameters.Add(new OracleParameter(@"FORNAVN", OracleType.VarChar, 30, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FORNAVN", DataRowVersion.Current, Fornavn));
                    oracleDataAdapterSelPas.SelectCommand.Parameters.Add(new OracleParameter(@"ETTERNAVN", OracleType.VarChar, 30, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ETTERNAVN", DataRowVersion.Current, Etternavn));

                    // The connection is opened explicitly, and Fill leaves an already open
                    // connection open, so the Close below is required.
                    oracleConnection1.Open();

                    // The "Table" mapping in InitializeComponent routes the rows into the
                    // PASIENT_NR table of the dataset.
                    oracleDataAdapterSelPas.Fill(ds);

                    oracleConnection1.Close();

                  }
                catch ( OracleException e )
                    {
                    // Fill does not close the connection opened above; left open, the next search
                    // could not open it again.
                    oracleConnection1.Close();
                    ErrString = e.Message;
                    // Callers must test for null. Only OracleException is caught here; any other
                    // exception propagates.
                    ds = null;
                    }
            // On success the dataset may hold zero rows; null signals only a failed query.
            return ds;

            }

        public void LogOut()
            {}

        /// <summary>      
        /// Clean up any resources being used.      
        /// </summary>      
        protected override void Dispose( bool disposing )
            {
                // Managed members are released only on an explicit Dispose, not from the
                // finalizer.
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

        /// <summary>
        /// Returns false with the Oracle message in ErrString when the open fails; other exception
        /// types propagate.
        /// </summary>
        public bool Login(string Server, string UserName, string Password, ref string ErrString)
            {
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
                    ErrString = e.Message;
                    // The rebuilt connection and commands stay in place after a failed test, so
                    // later searches use the rejected credentials until Login succeeds.
                    return false;
                    }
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
                this.oracleDataAdapterSelPas = new System.Data.OracleClient.OracleDataAdapter();
                this.oracleConnection1 = new OracleConnection();
                this.dsPasientInfo1 = new ApDataSets.dsPasientInfo();
                this.oracleSelectCommand1 = new System.Data.OracleClient.OracleCommand();
                this.oracleInsertCommand1 = new System.Data.OracleClient.OracleCommand();
                this.oracleUpdateCommand1 = new System.Data.OracleClient.OracleCommand();
                this.oracleDeleteCommand1 = new System.Data.OracleClient.OracleCommand();
            ((System.ComponentModel.ISupportInitialize)(this.dsPasientInfo1)).BeginInit();
            // 
            // oracleDataAdapterSelPas
            // 
                this.oracleDataAdapterSelPas.DeleteCommand = this.oracleDeleteCommand1;
                this.oracleDataAdapterSelPas.InsertCommand = this.oracleInsertCommand1;
                this.oracleDataAdapterSelPas.SelectCommand = this.oracleSelectCommand1;
                this.oracleDataAdapterSelPas.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "PASIENT_NR", new System.Data.Common.DataColumnMapping[] {
            new System.Data.Common.DataColumnMapping("PASIENTNR1", "PASIENTNR1"),
            new System.Data.Common.DataColumnMapping("ETTERNAVN", "ETTERNAVN"),
            new System.Data.Common.DataColumnMapping("FORNAVN", "FORNAVN"),
            new System.Data.Common.DataColumnMapping("FODSELSDATO", "FODSELSDATO"),
            new System.Data.Common.DataColumnMapping("ADRESSE", "ADRESSE"),
            new System.Data.Common.DataColumnMapping("POSTNUMMER", "POSTNUMMER"),
            new System.Data.Common.DataColumnMapping("STED", "STED"),
            new System.Data.Common.DataColumnMapping("KOMMUNE", "KOMMUNE"),
            new System.Data.Common.DataColumnMapping("TELEFON", "TELEFON"),
            new System.Data.Common.DataColumnMapping("ARBEIDSGIVER", "ARBEIDSGIVER"),
            new System.Data.Common.DataColumnMapping("ARBEIDSGIVER_ADRESSE", "ARBEIDSGIVER_ADRESSE"),
            new System.Data.Common.DataColumnMapping("FAST_LEGE", "FAST_LEGE"),
            new System.Data.Common.DataColumnMapping("KJONN", "KJONN"),
            new System.Data.Common.DataColumnMapping("SIVILSTATUS", "SIVILSTATUS"),
            new System.Data.Common.DataColumnMapping("STILLINGSKATEGORI", "STILLINGSKATEGORI"),
            new System.Data.Common.DataColumnMapping("CAVE", "CAVE"),
            new System.Data.Common.DataColumnMapping("FRIKORT", "FRIKORT"),
            new System.Data.Common.DataColumnMapping("PERSONNUMMER", "PERSONNUMMER"),
            new System.Data.Common.DataColumnMapping("TELEFON_ARBEIDSGIVER", "TELEFON_ARBEIDSGIVER"),
            new System.Data.Common.DataColumnMapping("SISTE_HENVISNING", "SISTE_HENVISNING"),
            new System.Data.Common.DataColumnMapping("KONTRAKTPAS", "KONTRAKTPAS"),
            new System.Data.Common.DataColumnMapping("KONTRAKTINST", "KONTRAKTINST")})});
                this.oracleDataAdapterSelPas.UpdateCommand = this.oracleUpdateCommand1;
            // 
            // oracleConnection1
            // 
                this.oracleConnection1.ConnectionString =  "user id=appuser;data source=apeye;password=<password>";
                
                // 
            // dsPasientInfo1
            // 
                this.dsPasientInfo1.DataSetName = "dsPasientInfo";
                this.dsPasientInfo1.Locale = new System.Globalization.CultureInfo("nb-NO");

            // oracleSelectCommand1
            // 
                this.oracleSelectCommand1.CommandText = "SELECT PASIENTNR1, ETTERNAVN, FORNAVN, FODSELSDATO, ADRESSE, POSTNUMMER, STED, KO" +
                "MMUNE, TELEFON, ARBEIDSGIVER, ARBEIDSGIVER_ADRESSE, FAST_LEGE, KJONN, SIVILSTATU" +
                "S, STILLINGSKATEGORI, CAVE, FRIKORT, PERSONNUMMER, TELEFON_ARBEIDSGIVER, SISTE_H" +
                "ENVISNING, KONTRAKTPAS, KONTRAKTINST FROM appuser.PASIENT_NR WHERE (ETTERNAVN LIK" +
                "E :ETTERNAVN) AND (FORNAVN LIKE :FORNAVN) ORDER BY ETTERNAVN, FORNAVN, FODSELSDA" +
                "TO";
                this.oracleSelectCommand1.Connection = this.oracleConnection1;
            // 
            // oracleInsertCommand1
            // 
                this.oracleInsertCommand1.CommandText = "INSERT INTO appuser.PASIENT_NR(PASIENTNR1, ETTERNAVN, FORNAVN, FODSELSDATO, ADRE" +
                "SSE, POSTNUMMER, STED, KOMMUNE, TELEFON, ARBEIDSGIVER, ARBEIDSGIVER_ADRESSE, FAS" +
                "T_LEGE, KJONN, SIVILSTATUS, STILLINGSKATEGORI, CAVE, FRIKORT, PERSONNUMMER, TELE" +
                "FON_ARBEIDSGIVER, SISTE_HENVISNING, KONTRAKTPAS, KONTRAKTINST) VALUES (:PASIENTN" +
                "R1, :ETTERNAVN, :FORNAVN, :FODSELSDATO, :ADRESSE, :POSTNUMMER, :STED, :KOMMUNE, " +
                ":TELEFON, :ARBEIDSGIVER, :ARBEIDSGIVER_ADRESSE, :FAST_LEGE, :KJONN, :SIVILSTATUS" +
                ", :STILLINGSKATEGORI, :CAVE, :FRIKORT, :PERSONNUMMER, :TELEFON_ARBEIDSGIVER, :SI" +
                "STE_HENVISNING, :KONTRAKTPAS, :KONTRAKTINST)";
                this.oracleInsertCommand1.Connection = this.oracleConnection1;
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":PASIENTNR1", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "PASIENTNR1", DataRowVersion.Current, null));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":ETTERNAVN", OracleType.VarChar, 30, "ETTERNAVN"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":FORNAVN", OracleType.VarChar, 30, "FORNAVN"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":FODSELSDATO", OracleType.DateTime, 0, "FODSELSDATO"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":ADRESSE", OracleType.VarChar, 60, "ADRESSE"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":POSTNUMMER", OracleType.VarChar, 5, "POSTNUMMER"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":STED", OracleType.VarChar, 40, "STED"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":KOMMUNE", OracleType.VarChar, 30, "KOMMUNE"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":TELEFON", OracleType.VarChar, 12, "TELEFON"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":ARBEIDSGIVER", OracleType.VarChar, 80, "ARBEIDSGIVER"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":ARBEIDSGIVER_ADRESSE", OracleType.VarChar, 80, "ARBEIDSGIVER_ADRESSE"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":FAST_LEGE", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "FAST_LEGE", DataRowVersion.Current, null));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":KJONN", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "KJONN", DataRowVersion.Current, null));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":SIVILSTATUS", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "SIVILSTATUS", DataRowVersion.Current, null));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":STILLINGSKATEGORI", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "STILLINGSKATEGORI", DataRowVersion.Current, null));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":CAVE", OracleType.VarChar, 255, "CAVE"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":FRIKORT", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "FRIKORT", DataRowVersion.Current, null));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":PERSONNUMMER", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(0)), "PERSONNUMMER", DataRowVersion.Current, null));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":TELEFON_ARBEIDSGIVER", OracleType.VarChar, 20, "TELEFON_ARBEIDSGIVER"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":SISTE_HENVISNING", OracleType.DateTime, 0, "SISTE_HENVISNING"));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":KONTRAKTPAS", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "KONTRAKTPAS", DataRowVersion.Current, null));
                this.oracleInsertCommand1.Parameters.Add(new OracleParameter(":KONTRAKTINST", OracleType.VarChar, 10, "KONTRAKTINST"));
            // 
            // oracleUpdateCommand1
            // 
                this.oracleUpdateCommand1.CommandText = @"UPDATE appuser.PASIENT_NR SET
PASIENTNR1 = :PASIENTNR1,
ETTERNAVN = :ETTERNAVN,
FORNAVN = :FORNAVN,
FODSELSDATO = :FODSELSDATO,
ADRESSE = :ADRESSE,
POSTNUMMER = :POSTNUMMER,
STED = :STED,
KOMMUNE = :KOMMUNE,
TELEFON = :TELEFON,
ARBEIDSGIVER = :ARBEIDSGIVER,
ARBEIDSGIVER_ADRESSE = :ARBEIDSGIVER_ADRESSE,
FAST_LEGE = :FAST_LEGE,
KJONN = :KJONN,
SIVILSTATUS = :SIVILSTATUS,
STILLINGSKATEGORI = :STILLINGSKATEGORI,
CAVE = :CAVE,
FRIKORT = :FRIKORT,
PERSONNUMMER = :PERSONNUMMER,
TELEFON_ARBEIDSGIVER = :TELEFON_ARBEIDSGIVER,
SISTE_HENVISNING = :SISTE_HENVISNING,
KONTRAKTPAS = :KONTRAKTPAS,
KONTRAKTINST = :KONTRAKTINST
WHERE
(PASIENTNR1 = :Original_PASIENTNR1) AND
 (ADRESSE = :Original_ADRESSE OR :Original_ADRESSE
IS NULL AND
ADRESSE IS NULL) AND
 (ARBEIDSGIVER = :Original_ARBEIDSGIVER OR :Original_ARBEIDSGIVER
IS NULL AND
ARBEIDSGIVER IS NULL) AND
 (ARBEIDSGIVER_ADRESSE =
:Original_ARBEIDSGIVER_ADRESSE OR :Original_ARBEIDSGIVER_ADRESSE
IS NULL AND
ARBEIDSGIVER_ADRESSE IS NULL) AND
 (CAVE = :Original_CAVE OR :Original_CAVE
IS NULL AND
CAVE IS NULL) AND
 (ETTERNAVN = :Original_ETTERNAVN) AND
 (FAST_LEGE = :Original_FAST_LEGE OR :Original_FAST_LEGE
IS NULL AND
FAST_LEGE IS NULL) AND
 (FODSELSDATO = :Original_FODSELSDATO) AND
 (FORNAVN = :Original_FORNAVN) AND
 (FRIKORT = :Original_FRIKORT OR :Original_FRIKORT
IS NULL AND
FRIKORT IS NULL) AND
 (KJONN = :Original_KJONN OR :Original_KJONN
IS NULL AND
KJONN IS NULL) AND
 (KOMMUNE = :Original_KOMMUNE OR :Original_KOMMUNE
IS NULL AND
KOMMUNE IS NULL) AND
 (KONTRAKTINST = :Original_KONTRAKTINST OR :Original_KONTRAKTINST
IS NULL AND
KONTRAKTINST IS NULL) AND
 (KONTRAKTPAS = :Original_KONTRAKTPAS OR :Original_KONTRAKTPAS
IS NULL AND
KONTRAKTPAS IS NULL) AND
 (PERSONNUMMER = :Original_PERSONNUMMER OR :Original_PERSONNUMMER
IS NULL AND
PERSONNUMMER IS NULL) AND
 (POSTNUMMER = :Original_POSTNUMMER OR :Original_POSTNUMMER
IS NULL AND
POSTNUMMER IS NULL) AND
 (SISTE_HENVISNING = :Original_SISTE_HENVISNING OR
:Original_SISTE_HENVISNING
IS NULL AND
SISTE_HENVISNING IS NULL) AND
 (SIVILSTATUS = :Original_SIVILSTATUS OR :Original_SIVILSTATUS
IS NULL AND
SIVILSTATUS IS NULL) AND
 (STED = :Original_STED OR :Original_STED
IS NULL AND
STED IS NULL) AND
 (STILLINGSKATEGORI = :Original_STILLINGSKATEGORI OR
:Original_STILLINGSKATEGORI
IS NULL AND
STILLINGSKATEGORI IS NULL) AND
 (TELEFON = :Original_TELEFON OR :Original_TELEFON
IS NULL AND
TELEFON IS NULL) AND
 (TELEFON_ARBEIDSGIVER = :Original_TELEFON_ARBEIDSGIVER OR
:Original_TELEFON_ARBEIDSGIVER
IS NULL AND
TELEFON_ARBEIDSGIVER IS NULL)";
                this.oracleUpdateCommand1.Connection = this.oracleConnection1;
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":PASIENTNR1", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "PASIENTNR1", DataRowVersion.Current, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":ETTERNAVN", OracleType.VarChar, 30, "ETTERNAVN"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":FORNAVN", OracleType.VarChar, 30, "FORNAVN"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":FODSELSDATO", OracleType.DateTime, 0, "FODSELSDATO"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":ADRESSE", OracleType.VarChar, 60, "ADRESSE"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":POSTNUMMER", OracleType.VarChar, 5, "POSTNUMMER"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":STED", OracleType.VarChar, 40, "STED"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":KOMMUNE", OracleType.VarChar, 30, "KOMMUNE"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":TELEFON", OracleType.VarChar, 12, "TELEFON"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":ARBEIDSGIVER", OracleType.VarChar, 80, "ARBEIDSGIVER"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":ARBEIDSGIVER_ADRESSE", OracleType.VarChar, 80, "ARBEIDSGIVER_ADRESSE"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":FAST_LEGE", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "FAST_LEGE", DataRowVersion.Current, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":KJONN", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "KJONN", DataRowVersion.Current, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":SIVILSTATUS", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "SIVILSTATUS", DataRowVersion.Current, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":STILLINGSKATEGORI", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "STILLINGSKATEGORI", DataRowVersion.Current, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":CAVE", OracleType.VarChar, 255, "CAVE"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":FRIKORT", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "FRIKORT", DataRowVersion.Current, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":PERSONNUMMER", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(0)), "PERSONNUMMER", DataRowVersion.Current, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":TELEFON_ARBEIDSGIVER", OracleType.VarChar, 20, "TELEFON_ARBEIDSGIVER"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":SISTE_HENVISNING", OracleType.DateTime, 0, "SISTE_HENVISNING"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":KONTRAKTPAS", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "KONTRAKTPAS", DataRowVersion.Current, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":KONTRAKTINST", OracleType.VarChar, 10, "KONTRAKTINST"));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_PASIENTNR1", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "PASIENTNR1", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_ADRESSE", OracleType.VarChar, 60, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ADRESSE", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_ARBEIDSGIVER", OracleType.VarChar, 80, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ARBEIDSGIVER", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_ARBEIDSGIVER_ADRESSE", OracleType.VarChar, 80, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ARBEIDSGIVER_ADRESSE", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_CAVE", OracleType.VarChar, 255, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CAVE", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_ETTERNAVN", OracleType.VarChar, 30, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ETTERNAVN", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_FAST_LEGE", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "FAST_LEGE", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_FODSELSDATO", OracleType.DateTime, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FODSELSDATO", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_FORNAVN", OracleType.VarChar, 30, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FORNAVN", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_FRIKORT", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "FRIKORT", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_KJONN", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "KJONN", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_KOMMUNE", OracleType.VarChar, 30, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "KOMMUNE", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_KONTRAKTINST", OracleType.VarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "KONTRAKTINST", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_KONTRAKTPAS", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "KONTRAKTPAS", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_PERSONNUMMER", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(0)), "PERSONNUMMER", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_POSTNUMMER", OracleType.VarChar, 5, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "POSTNUMMER", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_SISTE_HENVISNING", OracleType.DateTime, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SISTE_HENVISNING", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_SIVILSTATUS", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "SIVILSTATUS", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_STED", OracleType.VarChar, 40, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "STED", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_STILLINGSKATEGORI", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "STILLINGSKATEGORI", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_TELEFON", OracleType.VarChar, 12, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "TELEFON", DataRowVersion.Original, null));
                this.oracleUpdateCommand1.Parameters.Add(new OracleParameter(":Original_TELEFON_ARBEIDSGIVER", OracleType.VarChar, 20, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "TELEFON_ARBEIDSGIVER", DataRowVersion.Original, null));
            // 
            // oracleDeleteCommand1
            // 
                this.oracleDeleteCommand1.CommandText = @"DELETE FROM appuser.PASIENT_NR WHERE
(PASIENTNR1 = :Original_PASIENTNR1) AND
 (ADRESSE = :Original_ADRESSE OR :Original_ADRESSE
IS NULL AND
ADRESSE IS NULL) AND
 (ARBEIDSGIVER = :Original_ARBEIDSGIVER OR :Original_ARBEIDSGIVER
IS NULL AND
ARBEIDSGIVER IS NULL) AND
 (ARBEIDSGIVER_ADRESSE =
:Original_ARBEIDSGIVER_ADRESSE OR :Original_ARBEIDSGIVER_ADRESSE
IS NULL AND
ARBEIDSGIVER_ADRESSE IS NULL) AND
 (CAVE = :Original_CAVE OR :Original_CAVE
IS NULL AND
CAVE IS NULL) AND
 (ETTERNAVN = :Original_ETTERNAVN) AND
 (FAST_LEGE = :Original_FAST_LEGE OR :Original_FAST_LEGE
IS NULL AND
FAST_LEGE IS NULL) AND
 (FODSELSDATO = :Original_FODSELSDATO) AND
 (FORNAVN = :Original_FORNAVN) AND
 (FRIKORT = :Original_FRIKORT OR :Original_FRIKORT
IS NULL AND
FRIKORT IS NULL) AND
 (KJONN = :Original_KJONN OR :Original_KJONN
IS NULL AND
KJONN IS NULL) AND
 (KOMMUNE = :Original_KOMMUNE OR :Original_KOMMUNE
IS NULL AND
KOMMUNE IS NULL) AND
 (KONTRAKTINST = :Original_KONTRAKTINST OR :Original_KONTRAKTINST
IS NULL AND
KONTRAKTINST IS NULL) AND
 (KONTRAKTPAS = :Original_KONTRAKTPAS OR :Original_KONTRAKTPAS
IS NULL AND
KONTRAKTPAS IS NULL) AND
 (PERSONNUMMER = :Original_PERSONNUMMER OR :Original_PERSONNUMMER
IS NULL AND
PERSONNUMMER IS NULL) AND
 (POSTNUMMER = :Original_POSTNUMMER OR :Original_POSTNUMMER
IS NULL AND
POSTNUMMER IS NULL) AND
 (SISTE_HENVISNING = :Original_SISTE_HENVISNING OR
:Original_SISTE_HENVISNING
IS NULL AND
SISTE_HENVISNING IS NULL) AND
 (SIVILSTATUS = :Original_SIVILSTATUS OR :Original_SIVILSTATUS
IS NULL AND
SIVILSTATUS IS NULL) AND
 (STED = :Original_STED OR :Original_STED
IS NULL AND
STED IS NULL) AND
 (STILLINGSKATEGORI = :Original_STILLINGSKATEGORI OR
:Original_STILLINGSKATEGORI
IS NULL AND
STILLINGSKATEGORI IS NULL) AND
 (TELEFON = :Original_TELEFON OR :Original_TELEFON
IS NULL AND
TELEFON IS NULL) AND
 (TELEFON_ARBEIDSGIVER = :Original_TELEFON_ARBEIDSGIVER OR
:Original_TELEFON_ARBEIDSGIVER
IS NULL AND
TELEFON_ARBEIDSGIVER IS NULL)";
                this.oracleDeleteCommand1.Connection = this.oracleConnection1;
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_PASIENTNR1", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(12)), ((System.Byte)(0)), "PASIENTNR1", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_ADRESSE", OracleType.VarChar, 60, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ADRESSE", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_ARBEIDSGIVER", OracleType.VarChar, 80, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ARBEIDSGIVER", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_ARBEIDSGIVER_ADRESSE", OracleType.VarChar, 80, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ARBEIDSGIVER_ADRESSE", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_CAVE", OracleType.VarChar, 255, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CAVE", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_ETTERNAVN", OracleType.VarChar, 30, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ETTERNAVN", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_FAST_LEGE", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(4)), ((System.Byte)(0)), "FAST_LEGE", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_FODSELSDATO", OracleType.DateTime, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FODSELSDATO", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_FORNAVN", OracleType.VarChar, 30, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FORNAVN", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_FRIKORT", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "FRIKORT", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_KJONN", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "KJONN", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_KOMMUNE", OracleType.VarChar, 30, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "KOMMUNE", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_KONTRAKTINST", OracleType.VarChar, 10, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "KONTRAKTINST", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_KONTRAKTPAS", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(1)), ((System.Byte)(0)), "KONTRAKTPAS", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_PERSONNUMMER", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(0)), "PERSONNUMMER", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_POSTNUMMER", OracleType.VarChar, 5, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "POSTNUMMER", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_SISTE_HENVISNING", OracleType.DateTime, 0, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SISTE_HENVISNING", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_SIVILSTATUS", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "SIVILSTATUS", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_STED", OracleType.VarChar, 40, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "STED", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_STILLINGSKATEGORI", OracleType.Number, 0, ParameterDirection.Input, false, ((System.Byte)(2)), ((System.Byte)(0)), "STILLINGSKATEGORI", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_TELEFON", OracleType.VarChar, 12, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "TELEFON", DataRowVersion.Original, null));
                this.oracleDeleteCommand1.Parameters.Add(new OracleParameter(":Original_TELEFON_ARBEIDSGIVER", OracleType.VarChar, 20, ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "TELEFON_ARBEIDSGIVER", DataRowVersion.Original, null));
            ((System.ComponentModel.ISupportInitialize)(this.dsPasientInfo1)).EndInit();

        }
        #endregion //Component Designer generated code
    }
}
