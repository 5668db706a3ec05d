/*
 * The setting's kind is fixed; only its nullable account id can be changed.
 */
namespace VALNEVIK.Brivodex.API.Core
{
    public interface IDefaultAccountSetting
    {
        DefaultAccountSettingType SettingType { get; }
        int? AccountId { get; set; }
    }
}
