namespace ApDataSets
{
    /// <summary>
    /// The whole data access of the scan program in one object: login, user info, patient search
    /// and the scanned documents.
    /// </summary>
    public interface IDBCompScanning : IDbConnect, IDBUserInfo, IDbPatient, IDbScanning
    {
    }
}
