namespace ApDataSets
{
	/// <summary>
	/// Holds the current user's login name, password and server description as plain settable
	/// strings.
	/// </summary>
	public interface IDBUserInfo
	{
		string UserName
		{get;set;}
        string PassWord
        {get;set;}
        string ServerDescr
        {get;set;}
	}
}
