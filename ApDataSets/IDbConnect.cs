/*
 * Declares server login, with a ref error string, and logout.
 */
namespace ApDataSets
{
    public interface IDbConnect
    {
        bool Login(string Server, string UserName, string Password, ref string ErrString);
        void LogOut();
    }
}
