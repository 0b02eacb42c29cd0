namespace ApDataSets
{
    using System;
    using System.Data;

    /// <summary>
    /// One patient's scanned documents (SCANREP) and their pages (SCANIMAGE), with the columns of
    /// the appuser tables of the same names. The relation SCANREP_SCANIMAGE ties each page to its
    /// document; deleting a document row deletes its page rows as well.
    /// </summary>
    public class dsScannedImages : DataSet
    {
        public dsScannedImages()
        {
            this.DataSetName = "dsScannedImages";

            DataTable tableSCANREP = new DataTable("SCANREP");
            tableSCANREP.Columns.Add("SCANREPID", typeof(decimal));
            tableSCANREP.Columns.Add("PASIENTNR", typeof(decimal));
            tableSCANREP.Columns.Add("USERID", typeof(decimal));
            tableSCANREP.Columns.Add("SCANDATO", typeof(DateTime));
            tableSCANREP.Columns.Add("DOKTYPE", typeof(decimal));
            tableSCANREP.Columns.Add("KOMMENTAR", typeof(string));
            tableSCANREP.PrimaryKey = new DataColumn[] { tableSCANREP.Columns["SCANREPID"] };
            this.Tables.Add(tableSCANREP);

            DataTable tableSCANIMAGE = new DataTable("SCANIMAGE");
            tableSCANIMAGE.Columns.Add("SCANIMAGEID", typeof(decimal));
            tableSCANIMAGE.Columns.Add("SCANREPID", typeof(decimal));
            tableSCANIMAGE.Columns.Add("PASIENTNR", typeof(decimal));
            tableSCANIMAGE.Columns.Add("SIDENR", typeof(decimal));
            tableSCANIMAGE.Columns.Add("IMAGELENGTH", typeof(decimal));
            tableSCANIMAGE.Columns.Add("IMAGE", typeof(byte[]));
            tableSCANIMAGE.PrimaryKey = new DataColumn[] { tableSCANIMAGE.Columns["SCANIMAGEID"] };
            this.Tables.Add(tableSCANIMAGE);

            // Relations.Add also creates the ForeignKeyConstraint; its DeleteRule is Cascade.
            this.Relations.Add("SCANREP_SCANIMAGE", tableSCANREP.Columns["SCANREPID"], tableSCANIMAGE.Columns["SCANREPID"]);
        }

        // Looked up by name, so that copies made by Clone, Copy and GetChanges show their own tables.
        public DataTable SCANREP
        {
            get { return this.Tables["SCANREP"]; }
        }

        public DataTable SCANIMAGE
        {
            get { return this.Tables["SCANIMAGE"]; }
        }
    }
}
