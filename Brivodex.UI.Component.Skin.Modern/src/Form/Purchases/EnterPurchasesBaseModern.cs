/*
 * Modern skin for EnterPurchasesBase. It uses the Blue palette for the main and bottom areas and
 * takes the buttons panel colour from that palette's gradient bottom. It also suppresses the main,
 * middle and bottom border styles and widens the tax drop-down.
 */
using VALNEVIK.Brivodex.UI.API.Enums;
using VALNEVIK.Brivodex.UI.Controls.Utilities;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.Purchases;

namespace Brivodex.UI.Component.Skin.Modern.Form.Purchases
{
	public class EnterPurchasesBaseModern : BaseComponentSkin<EnterPurchasesBase>
	{
		 public EnterPurchasesBaseModern(ISkinManager skinManager) : base(skinManager) { }

		protected override IStyleDescriptor<EnterPurchasesBase> CreateDescriptor()
		{
			return new StyleDescriptor<EnterPurchasesBase>()
			    .Once(p =>
			    {
			        p.MainColourPalette = ColourPaletteList.Blue;
			        p.BottomColourPalette = ColourPaletteList.Blue;
			        p.ButtonsPanelBackColor = ColourPaletteList.Blue.AsColorGradient().Bottom;

			        p.MainBorderStyleSuppress = true;
			        p.MiddleBorderStyleSuppress = true;
			        p.BottomBorderStyleSuppress = true;
	            
			        // Only the width changes: a current size of 20x24 becomes 28x24, keeping the
			        // existing height.
			        p.DDLTaxSize = new System.Drawing.Size(28, p.DDLTaxSize.Height);
			    });
		}
	}
}
