namespace ApDataSets
{
	/// <summary>
	/// Holds the current user's login name, password and server description as plain settable
	/// strings, and the database's user id of the logged-in user.
	/// </summary>
	public interface IDBUserInfo
	{
		string UserName
		{get;set;}
        string PassWord
        {get;set;}
        string ServerDescr
        {get;set;}
        int UserId
        {get;}
	}
}
