/*
 * Supplies the modern skin for command-centre buttons as one style descriptor. A single Once setup
 * fixes the shared size and caption settings. Chained When rules then map each
 * CommandCentreTabType to its own set of disabled, normal, rollover and selected middle images,
 * and a last rule hides two task button types. The tab rules test TabType and the hiding rule
 * tests ButtonType, so one button can match both.
 */
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.API.Enums;
using VALNEVIK.Brivodex.UI.Forms.CommandCentre;
using VALNEVIK.Brivodex.UI.Forms.Properties;

namespace Brivodex.UI.Component.Skin.Modern.Custom
{
    public class CCButtonModern : BaseComponentSkin<CCButton>
    {
        public CCButtonModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }

        protected override IStyleDescriptor<CCButton> CreateDescriptor()
        {
            var descriptor = new StyleDescriptor<CCButton>()
                .Once(p =>
                {
                    p.ImageHeight = Variables.NavigationItemImageHeight;
                    // The lambda reads MiddleImageNormal each time it is called, not now, so the
                    // width follows whichever Normal image a TabType rule below assigns. For
                    // example, an Accounts button reports the width of HB_accounts_modern.
                    p.MiddleImageWidth = () => p.MiddleImageNormal.Width;
                    // Caption drawing is off, so these buttons show only the middle images and not
                    // their text.
                    p.DrawCaptionEnabled = false;
                    // The height is fixed at 64 pixels here, while ImageHeight comes from the
                    // shared Variables, so the two can be changed separately.
                    p.Height = 64;
                });

            #region Middle Images - PageTabs

            // Each tab rule sets all four image states together. A TabType with no rule here gets
            // no middle images from this skin.
            descriptor
                .When(x => x.TabType == CommandCentreTabType.Accounts, x =>
                {
                    x.MiddleImageDisabled = Resources.HB_accounts_Disabled_modern;
                    x.MiddleImageNormal = Resources.HB_accounts_modern;
                    x.MiddleImageRollover = Resources.HB_accounts_RO_modern;
                    x.MiddleImageSelected = Resources.HB_accounts_Active_modern;
                });

            descriptor
                .When(x => x.TabType == CommandCentreTabType.Banking, x =>
                {
                    x.MiddleImageDisabled = Resources.HB_banking_Disabled_modern;
                    x.MiddleImageNormal = Resources.HB_banking_modern;
                    x.MiddleImageRollover = Resources.HB_banking_RO_modern;
                    x.MiddleImageSelected = Resources.HB_banking_Active_modern;
                });

            descriptor
                .When(x => x.TabType == CommandCentreTabType.Sales, x =>
                {
                    x.MiddleImageDisabled = Resources.HB_sales_Disabled_modern;
                    x.MiddleImageNormal = Resources.HB_sales_modern;
                    x.MiddleImageRollover = Resources.HB_sales_RO_modern;
                    x.MiddleImageSelected = Resources.HB_sales_Active_modern;
                });

            descriptor
                .When(x => x.TabType == CommandCentreTabType.TimeBilling, x =>
                {
                    x.MiddleImageDisabled = Resources.HB_timeBilling_Disabled_modern;
                    x.MiddleImageNormal = Resources.HB_timeBilling_modern;
                    x.MiddleImageRollover = Resources.HB_timeBilling_RO_modern;
                    x.MiddleImageSelected = Resources.HB_timeBilling_Active_modern;
                });

            descriptor
                .When(x => x.TabType == CommandCentreTabType.Purchases, x =>
                {
                    x.MiddleImageDisabled = Resources.HB_purchases_Disabled_modern;
                    x.MiddleImageNormal = Resources.HB_purchases_modern;
                    x.MiddleImageRollover = Resources.HB_purchases_RO_modern;
                    x.MiddleImageSelected = Resources.HB_purchases_Active_modern;
                });

            descriptor
                .When(x => x.TabType == CommandCentreTabType.Payroll, x =>
                {
                    x.MiddleImageDisabled = Resources.HB_payroll_Disabled_modern;
                    x.MiddleImageNormal = Resources.HB_payroll_modern;
                    x.MiddleImageRollover = Resources.HB_payroll_RO_modern;
                    x.MiddleImageSelected = Resources.HB_payroll_Active_modern;
                });


            descriptor
                .When(x => x.TabType == CommandCentreTabType.Inventory, x =>
                {
                    x.MiddleImageDisabled = Resources.HB_inventory_Disabled_modern;
                    x.MiddleImageNormal = Resources.HB_inventory_modern;
                    x.MiddleImageRollover = Resources.HB_inventory_RO_modern;
                    // The resource names are case-sensitive C# identifiers and their casing varies
                    // between states here, so new names must match the generated Resources members
                    // exactly.
                    x.MiddleImageSelected = Resources.HB_Inventory_Active_modern;
                });

            descriptor
                .When(x => x.TabType == CommandCentreTabType.CardFile, x =>
                {
                    x.MiddleImageDisabled = Resources.HB_cardfile_Disabled_modern;
                    // Three different casings of the card-file name appear in this rule (cardfile,
                    // cardFile and CardFile), each matching its own Resources member.
                    x.MiddleImageNormal = Resources.HB_cardFile_modern;
                    x.MiddleImageRollover = Resources.HB_cardFile_RO_modern;
                    x.MiddleImageSelected = Resources.HB_CardFile_Active_modern;
                });

            // This rule tests ButtonType, not TabType, so the two task buttons are hidden whatever
            // tab they belong to.
            descriptor.When(
                x =>
                x.ButtonType == CommandCentreButtonType.TasksCreateProcess ||
                x.ButtonType == CommandCentreButtonType.TasksClearError,
                x => { x.Visible = false; });

            #endregion

            // The caller receives one descriptor holding the Once setup and all nine When rules.
            return descriptor;
        }
    }
}
