/*
 * Version stamp of one object set: its type, version number, row count and highest record id.
 */
using VALNEVIK.Brivodex.API.Enums;

namespace VALNEVIK.Brivodex.API.Core
{
    public interface IObjectSetVersion
    {
        SetType SetType { get; }
        long SetVersion { get; }
        int SetRowCount { get; }
        int SetMaxRecordId { get; }
    }
}
