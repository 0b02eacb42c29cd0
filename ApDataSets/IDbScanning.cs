/*
 * Declares filling and updating dsScannedImages by owner, plus next-id fetches, each with ref
 * ErrString.
 */
namespace ApDataSets
{
    public interface IDbScanning
    {
        dsScannedImages FillDataSet(int OwnerIdentity, ref string ErrString);
        int UpdateDataSource(dsScannedImages ds, ref string ErrString);
        int GetNextScanRepId(ref string ErrString);
        int GetNextScanImageId(ref string ErrString);
    }
}
