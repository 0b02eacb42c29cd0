/*
 * Declares one query taking two strings, returning dsPasientInfo, with ref ErrString.
 */
namespace ApDataSets
{
    public interface IDbPatient
    {
        dsPasientInfo OraSelectPasienterMedNavn(string Etternavn, string Fornavn, ref string ErrString);
    }
}
