/*
 * Supplies the known-type list for default account setting messages: the runtime types behind
 * three interfaces, then int, string, bool and long, whatever provider is passed.
 */
using VALNEVIK.Brivodex.API.Core;
using VALNEVIK.Brivodex.API.Core.Validation;

namespace VALNEVIK.Brivodex.Service.Proxy.TypedWire.Contract.Payroll.DefaultAccountSettings
{
	public static class DefaultAccountSettingsWireKnownTypes
	{
		public static System.Collections.Generic.IEnumerable<System.Type> GetKnownTypes(System.Reflection.ICustomAttributeProvider provider)
		{
			// Builds a fresh instance only to read its runtime type; the iterator is lazy, so this
			// reruns on each enumeration.
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IDefaultAccountSetting>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IValidationResult>.NewOrderedInstance().GetType();
			yield return VALNEVIK.ARLive.Dynamic.ARLiveDynamicType<IBusinessRuleDescriptor>.NewOrderedInstance().GetType();
			yield return typeof(int);
			yield return typeof(string);
			yield return typeof(bool);
			yield return typeof(long);
		}
	}
}
