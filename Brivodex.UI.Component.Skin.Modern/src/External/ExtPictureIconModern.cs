/*
 * Styles picture icons by kind. New and Cloud each get a fixed badge size, a tinted background, a
 * modern image from resources and a 12-pixel radius. On the 24-pixel height that radius is half
 * the height, so both ends are fully rounded. Any other kind matches neither rule and is left
 * unchanged.
 */
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.External;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using VALNEVIK.Brivodex.UI.Forms.Properties;

namespace Brivodex.UI.Component.Skin.Modern.External
{
    public class ExtPictureIconModern : BaseComponentSkin<ExtPictureIcon>
    {
        public ExtPictureIconModern(ISkinManager skinManager) : base(skinManager)
        {
        }

        protected override IStyleDescriptor<ExtPictureIcon> CreateDescriptor()
        {
            return new StyleDescriptor<ExtPictureIcon>()
                .When(c => c.PictureKind == PictureKind.New, _ =>
                {
                    _.Width = 44;
                    _.Height = 24;
                    _.BackColor = SkinPalette.BrandWeaker;
                    _.Border.Radius = new BorderRadius(12);
                    _.Image = Resources.NewLabel_modern;
                })
                .When(c => c.PictureKind == PictureKind.Cloud, _ =>
                {
                    // Cloud has the same height as New but is wider, 83 pixels against 44.
                    _.Width = 83;
                    _.Height = 24;
                    _.BackColor = SkinPalette.WarningWeaker;
                    _.Border.Radius = new BorderRadius(12);
                    _.Image = Resources.Cloud_online_modern;
                });
        }
    }
}
