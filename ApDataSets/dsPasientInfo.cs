/*
 * Defines a typed DataSet that always holds one table of patient rows. The constructor adds a
 * PASIENT_NRDataTable, whose own constructor fixes the 22 columns and their CLR types, and whose
 * row factory makes every row a PASIENT_NRRow. Callers reach the rows through the PASIENT_NR
 * property and the table's Count and indexer, and read the first five columns through typed
 * getters on the row.
 */
namespace ApDataSets
{
    using System;
    using System.Data;

    /// <summary>
    /// Patients found by a name search: the table PASIENT_NR with the columns of
    /// appuser.PASIENT_NR (NUMBER as decimal, DATE as DateTime, VARCHAR2 as string).
    /// </summary>
    public class dsPasientInfo : DataSet
    {
        public dsPasientInfo()
        {
            this.DataSetName = "dsPasientInfo";
            // Adding the table here means every new instance, even one with no rows, already has
            // PASIENT_NR, so the PASIENT_NR property finds it instead of returning null.
            this.Tables.Add(new PASIENT_NRDataTable());
        }

        // Looked up by name, so that copies made by Clone, Copy and GetChanges show their own table.
        public PASIENT_NRDataTable PASIENT_NR
        {
            get { return (PASIENT_NRDataTable)this.Tables["PASIENT_NR"]; }
        }

        public class PASIENT_NRDataTable : DataTable
        {
            /// <summary>
            /// The name passed to base must stay PASIENT_NR, because the PASIENT_NR property looks
            /// the table up by exactly that name.
            /// </summary>
            public PASIENT_NRDataTable() : base("PASIENT_NR")
            {
                // The column names must stay as written, since the row getters read by these names
                // and cast to the types given here.
                this.Columns.Add("PASIENTNR1", typeof(decimal));
                this.Columns.Add("ETTERNAVN", typeof(string));
                this.Columns.Add("FORNAVN", typeof(string));
                this.Columns.Add("FODSELSDATO", typeof(DateTime));
                this.Columns.Add("ADRESSE", typeof(string));
                this.Columns.Add("POSTNUMMER", typeof(string));
                this.Columns.Add("STED", typeof(string));
                this.Columns.Add("KOMMUNE", typeof(string));
                this.Columns.Add("TELEFON", typeof(string));
                this.Columns.Add("ARBEIDSGIVER", typeof(string));
                this.Columns.Add("ARBEIDSGIVER_ADRESSE", typeof(string));
                this.Columns.Add("FAST_LEGE", typeof(decimal));
                this.Columns.Add("KJONN", typeof(decimal));
                this.Columns.Add("SIVILSTATUS", typeof(decimal));
                this.Columns.Add("STILLINGSKATEGORI", typeof(decimal));
                this.Columns.Add("CAVE", typeof(string));
                this.Columns.Add("FRIKORT", typeof(decimal));
                this.Columns.Add("PERSONNUMMER", typeof(decimal));
                this.Columns.Add("TELEFON_ARBEIDSGIVER", typeof(string));
                this.Columns.Add("SISTE_HENVISNING", typeof(DateTime));
                this.Columns.Add("KONTRAKTPAS", typeof(decimal));
                this.Columns.Add("KONTRAKTINST", typeof(string));
            }

            /// <summary>
            /// Same as Rows.Count, so 0 for a search that found no patient.
            /// </summary>
            public int Count
            {
                get { return this.Rows.Count; }
            }

            /// <summary>
            /// An index outside 0 to Count-1 throws from Rows[index].
            /// </summary>
            public PASIENT_NRRow this[int index]
            {
                get { return (PASIENT_NRRow)this.Rows[index]; }
            }

            /// <summary>
            /// Every row the table creates, by NewRow or while being filled, comes through here,
            /// which is why the casts to PASIENT_NRRow in the indexer succeed.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new PASIENT_NRRow(builder);
            }

            /// <summary>
            /// Reports the same row class that NewRowFromBuilder builds, so the two must change
            /// together.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(PASIENT_NRRow);
            }
        }

        public class PASIENT_NRRow : DataRow
        {
            /// <summary>
            /// Internal, so rows come only from the table's NewRowFromBuilder and never from
            /// callers.
            /// </summary>
            internal PASIENT_NRRow(DataRowBuilder builder) : base(builder)
            {
            }

            /// <summary>
            /// Only PASIENTNR1 through ADRESSE have typed getters; the other columns are read
            /// through the DataRow indexer by name.
            /// </summary>
            public decimal PASIENTNR1
            {
                // A DBNull value cannot be unboxed to decimal, so this getter throws
                // InvalidCastException when PASIENTNR1 is null.
                get { return (decimal)this["PASIENTNR1"]; }
            }

            public string ETTERNAVN
            {
                // A null ETTERNAVN is stored as DBNull and the cast throws, and there is no IsNull
                // check for this column.
                get { return (string)this["ETTERNAVN"]; }
            }

            public string FORNAVN
            {
                get { return (string)this["FORNAVN"]; }
            }

            public DateTime FODSELSDATO
            {
                get { return (DateTime)this["FODSELSDATO"]; }
            }

            public string ADRESSE
            {
                get { return (string)this["ADRESSE"]; }
            }

            /// <summary>
            /// ADRESSE is the only column with an IsNull method; call it before the ADRESSE getter,
            /// whose cast throws on DBNull.
            /// </summary>
            public bool IsADRESSENull()
            {
                return this.IsNull("ADRESSE");
            }
        }
    }
}
