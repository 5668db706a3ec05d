/*
 * Names what happened to a company file, and the event that carries the file's id with that
 * action.
 */
namespace AR.Cloud.Common.EventWrangler
{
    using System;

    public enum CompanyFileActionType
	{
		Created,
		Renamed,
		Deleted,
		Restored,
		CheckedIn,
		CheckedOut,
		CheckOutUndone,
		Upgraded
	}

	public interface ICompanyFileEvent
	{
		Guid CompanyFileId { get; set; }
		CompanyFileActionType ActionType { get; set; }
	}
}
