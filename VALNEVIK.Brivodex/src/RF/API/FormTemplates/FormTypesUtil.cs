using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Brivodex.RF.API.FormTemplates
{
    /// <summary>
    /// The table of form templates: the category folders, and the templates in each category.
    /// </summary>
    public static class FormTypesUtil
    {
        /// <summary>
        /// Folder names are matched exactly. Several folders may share one category and sub category; the first
        /// row of a pair is the pair's own info.
        /// </summary>
        private static readonly FormTemplateInfo[] FormTemplateInfos =
        {
            new FormTemplateInfo(FormCategories.Invoice, FormSubCategories.Invoice, "Invoices", "Service"),
            new FormTemplateInfo(FormCategories.Invoice, FormSubCategories.Invoice, "Invoices", "Item"),
            new FormTemplateInfo(FormCategories.Statement, FormSubCategories.CustomerStatement, "Statements", "Invoice"),
            new FormTemplateInfo(FormCategories.Statement, FormSubCategories.CustomerStatement, "Statements", "Activity"),
            new FormTemplateInfo(FormCategories.Purchase, FormSubCategories.PurchaseOrder, "PurchaseOrders", "Item"),
            new FormTemplateInfo(FormCategories.Purchase, FormSubCategories.PurchaseOrder, "PurchaseOrders", "Service"),
        };

        private static readonly (FormTemplateType Type, string Name, FormCategories Category, FormSubCategories SubCategory)[] FormTemplates =
        {
            (FormTemplateType.ServicesInvoice, "Services Invoice", FormCategories.Invoice, FormSubCategories.Invoice),
            (FormTemplateType.MonthlyHoursList, "Monthly Hours List", FormCategories.Invoice, FormSubCategories.Invoice),
            (FormTemplateType.CustomerStatementV2, "Customer Statement", FormCategories.Statement, FormSubCategories.CustomerStatement),
            (FormTemplateType.PurchaseOrder, "Purchase Order", FormCategories.Purchase, FormSubCategories.PurchaseOrder),
        };

        public static IEnumerable<FormTemplateInfo> GetFormTemplateInfos(Func<FormTemplateInfo, bool> predicate)
        {
            return FormTemplateInfos.Where(predicate);
        }

        /// <summary>
        /// The template types of one category and sub category, in table order.
        /// </summary>
        public static IEnumerable<FormTemplateType> GetFormTemplateTypes(FormCategories category, FormSubCategories subCategory)
        {
            return FormTemplates.Where(t => t.Category == category && t.SubCategory == subCategory).Select(t => t.Type);
        }

        internal static string GetFormTemplateName(FormTemplateType templateType)
        {
            return FormTemplates.Where(t => t.Type == templateType).Select(t => t.Name).FirstOrDefault() ?? templateType.ToString();
        }

        internal static FormTemplateInfo GetFormTemplateInfo(FormTemplateType templateType)
        {
            return FormTemplates.Where(t => t.Type == templateType)
                .Select(t => FormTemplateInfos.FirstOrDefault(i => i.Category == t.Category && i.SubCategory == t.SubCategory))
                .FirstOrDefault();
        }
    }
}
