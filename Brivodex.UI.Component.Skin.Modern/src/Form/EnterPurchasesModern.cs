/*
 * Styles the purchases entry form. A one-time step sets the background, margins, the picture-edit
 * icon and its height, and the look of the purchase-type title. Two conditional steps then tint
 * the top strip by purchase type through ApplyTopStripBackColor, which maps a type name to a
 * palette colour. The form type's ToString is used when a type is set, and the title text is used
 * when the type selector is hidden.
 */
using VALNEVIK.Brivodex.UI.Forms.Purchases;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Framework.Extensions;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Drawing;
using VALNEVIK.Brivodex.UI.Forms.Controls;
using System;
using VALNEVIK.Brivodex.UI.Controls.External;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using Brivodex.UI.Component.Skin.Modern.Extensions;
using DevExpress.XtraGrid.Views.Layout;
using System.Drawing.Drawing2D;
using VALNEVIK.Brivodex.UI.Controls.Extensions;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using DevExpress.XtraBars;
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Forms.IndustryConnect;
using VALNEVIK.Brivodex.UI.Controls.Custom.Picker;

namespace Brivodex.UI.Component.Skin.Modern.Form
{
    public class EnterPurchasesModern : BaseComponentSkin<EnterPurchases>
    {
        public EnterPurchasesModern(ISkinManager skinManager)
            : base(skinManager)
        {
        }
        protected override IStyleDescriptor<EnterPurchases> CreateDescriptor()
        {
            return new StyleDescriptor<EnterPurchases>()
                .Once(p =>
                {
                    p.Appearance.BackColor = Color.White;
                    p.PopeyePayNowMargin = new Padding(0);
                    p.PrefilledBackColor = Color.Transparent;

                    // The picture edit shows an icon-font glyph rendered to an image in the info
                    // colour, and its height is set next to match.
                    p.PictureEditImage = VALNEVIK.Brivodex.UI.Framework.Skin.FontIcons.CreateImageFromText("\uE5ED", this.SkinFont.Icons, this.SkinPalette.InfoStrong, 0, 3);
                    p.PictureEditHeight = 32;

                    p.PurchasesTypePadding = new Padding(0, 0, 4, 0);

                    // Without a form type, the title is left-aligned with a 10 px left pad and
                    // styled as an H1 heading. Its text is lower-cased before ToPascalText
                    // reformats it.
                    if (p.PurchasesFormType is null)
                    {
                        p.PurchasesTypeHAlignment = HorzAlignment.Near;
                        p.PurchasesTypePadding = new Padding(10, 0, 0, 0);
                        p.PurchasesTypeText = p.PurchasesTypeText.ToLower().ToPascalText();
                        p.PurchasesTypeFont = this.SkinFont.H1;
                    }
                    p.TopPanelDockStyle = DockStyle.None;

                })
                .When(c => c.PurchasesFormType != null, p =>
                {
                    ApplyTopStripBackColor(p.PurchasesFormType.ToString(), p);
                })
                .When(c => c.PurchasesFormTypeVisible == false, p =>
                {
                    ApplyTopStripBackColor(p.PurchasesTypeText, p);
                });
        }

        /// <summary>
        /// Matching is exact and case-sensitive. The joined and the spaced receive-items spellings
        /// both give the success tint, and any name not listed leaves PurchaseTypeBackColor as it
        /// was. For example, "Order" sets WarningWeakest.
        /// </summary>
        public void ApplyTopStripBackColor(string purchasesType, EnterPurchases enterPurchases)
        {
            switch (purchasesType)
            {
                case "Bill":
                    enterPurchases.PurchaseTypeBackColor = this.SkinPalette.InfoWeakest;
                    break;
                case "Order":
                    enterPurchases.PurchaseTypeBackColor = this.SkinPalette.WarningWeakest;
                    break;
                case "Quote":
                    enterPurchases.PurchaseTypeBackColor = this.SkinPalette.DangerWeakest;
                    break;
                case "ReceiveItems":
                case "Receive items":
                    enterPurchases.PurchaseTypeBackColor = this.SkinPalette.SuccessWeakest;
                    break;
            }
        }
    }
}
