/*
 * Paints tool strips and menus in the modern skin by overriding the hooks of the professional
 * renderer. Pressed and hovered items get rounded backgrounds from the
 * CachedRoundedBackgroundPainter passed in. Dropdown items, separators, check marks, arrows, text
 * and images are drawn with palette colours and icon-font glyphs. The hover, pressed, normal and
 * separator colours are read once in the constructor, and the other colours are read at paint
 * time. Top-level MenuStrip items and unhandled item types fall back to the base renderer.
 */
using VALNEVIK.Brivodex.UI.Controls.Custom.Border;
using VALNEVIK.Brivodex.UI.Controls.Standard;
using VALNEVIK.Brivodex.UI.Forms.Properties;
using VALNEVIK.Brivodex.UI.Framework.Skin;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Brivodex.UI.Component.Skin.Modern.Standard
{
    public class ToolStripModernRenderer : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// Top of the rounded highlight for top-level items and buttons, in item coordinates.
        /// </summary>
        private int _startY = 4;
        /// <summary>
        /// Left inset of the highlight for dropdown and context-menu items.
        /// </summary>
        private int _startX = 4;
        /// <summary>
        /// Taken off dropdown highlight widths, and used as the inset at both ends of horizontal
        /// separators.
        /// </summary>
        private int _paddingleftAndRight = 8;
        /// <summary>
        /// Line width for vertical separators; horizontal separators use 1.
        /// </summary>
        private int _separatorThickness = 2;
        private ISkinManager _skinManager;
        private Color _hoverBackground;
        private Color _pressedBackground;
        private Color _normalBackground;
        private Color _separatorColor;
        private CachedRoundedBackgroundPainter _painter;

        public ToolStripModernRenderer(ISkinManager skinManager, CachedRoundedBackgroundPainter painter)
        {
            _skinManager = skinManager;
            _hoverBackground = _skinManager.SkinPalette.NeutralWeaker;
            _pressedBackground = _skinManager.SkinPalette.NeutralWeak;
            _separatorColor = _skinManager.SkinPalette.NeutralWeak;
            _normalBackground = _skinManager.SkinPalette.NeutralWeakest;
            _painter = painter;
        }
        /// <summary>
        /// Chooses one background in order of priority: pressed, then hovered, both only for
        /// enabled items. Next comes any other top-level MenuStrip item, which is left to the base
        /// renderer. All remaining items, disabled dropdown items included, are filled flat and
        /// have their padding and text colour reset during the paint.
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Enabled && e.Item.Pressed)
            {
                SetRoundedMenuItemBackground(e.Graphics, _pressedBackground, e.Item);
            }
            else if (e.Item.Enabled && e.Item.Selected)
            {
                SetRoundedMenuItemBackground(e.Graphics, _hoverBackground, e.Item);
            }
            else if (e.Item.OwnerItem == null && e.Item.Owner is MenuStrip)
            {
                base.OnRenderMenuItemBackground(e);

            }
            else
            {
                using (var fillPaint = new SolidBrush(_normalBackground))
                {
                    e.Graphics.FillRectangle(fillPaint, e.Item.ContentRectangle);
                }
                e.Item.Padding = new Padding(0, 7, 0, 7);
                e.Item.ForeColor = _skinManager.SkinPalette.NeutralStronger;
            }
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            // Smoothing is switched off so the one- and two-pixel lines are not blurred.
            e.Graphics.SmoothingMode = SmoothingMode.None;

            var lineColor = _separatorColor;
            var thickness = _separatorThickness;

            var contentRect = e.Item.ContentRectangle;
            int startY = contentRect.Y, endY = contentRect.Y, startX = contentRect.X, endX = contentRect.X;
            // A vertical separator runs at the left of its content, from a start that centres a 32
            // px band down to a fixed y of 36; with Y 0 and height 40, startY is 4. A horizontal
            // separator runs along the top from X+9 to Width-7, so width 200 gives 9 to 193.
            if (e.Vertical)
            {
                startY = contentRect.Y + ((contentRect.Height - 32) / 2);
                endY = 36;
            }
            else
            {
                startX = contentRect.X + _paddingleftAndRight + 1;
                endX = contentRect.Width - _paddingleftAndRight + 1;
                lineColor = _skinManager.SkinPalette.NeutralWeaker;
                thickness = 1;
            }
            // The background is filled 2 px past the content on every side before the line is
            // drawn over it.
            var theItemRect = e.Item.ContentRectangle;
            theItemRect.Inflate(2, 2);
            using (var fillPaint = new SolidBrush(_normalBackground))
            {
                e.Graphics.FillRectangle(fillPaint, theItemRect);
            }

            using (var pen = new Pen(lineColor, thickness))
            {
                e.Graphics.DrawLine(pen, startX, startY, endX, endY);
            }
        }
        /// <summary>
        /// Replaces the default check mark with an icon-font glyph placed 4 px right of and 1 px
        /// above the image rectangle.
        /// </summary>
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            var imagePosition = e.ImageRectangle.Location;
            imagePosition.X += 4;
            imagePosition.Y -= 1;
            using (var imagePaint = new SolidBrush(_skinManager.SkinPalette.NeutralStronger))
            {
                e.Graphics.DrawString("\uF294",
                    _skinManager.SkinFont.Icons, imagePaint, imagePosition);
            }
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            // Items tagged New get their tag image set here, during the text paint.
            var modernItem = e.Item as StaToolStripItem;

            if (modernItem is object)
            {
                if (modernItem.TagType == TagType.New)
                {
                    modernItem.TagImage = Resources.NewLabel_modern;
                }
            }
            // Dropdown and context-menu text is lowered by 7 px, the same as the top padding the
            // flat-fill branch of OnRenderMenuItemBackground sets.
            var offSetY = 0;
            if (e.Item.OwnerItem != null || e.Item.Owner is ContextMenuStrip)
                offSetY = 7;

            // Base text rendering is kept for enabled top-level MenuStrip items, for hidden items,
            // and for anything that is not a button, dropdown button or menu item.
            if ((e.Item.Enabled && (e.Item.OwnerItem == null) && (e.Item.Owner is MenuStrip)) || (e.Item.Visible == false || e.Item is ToolStripButton == false && e.Item is ToolStripDropDownButton == false && e.Item is ToolStripMenuItem == false))
            {
                base.OnRenderItemText(e);
            }
            else
            {
                var renderedColor = e.Item.ForeColor;
                var renderedDisableColor = new Color();
                // Disabled text is coloured by item kind: buttons use the transparent brand
                // colour, dropdown and context-menu items use NeutralWeak, and anything else uses
                // NeutralBase.
                if (e.Item.Enabled == false)
                {
                    if (e.Item is ToolStripButton || e.Item is ToolStripDropDownButton)
                    {
                        renderedDisableColor = _skinManager.SkinPalette.BrandStrongTransparency;
                    }
                    else if (e.Item.OwnerItem is object || e.Item.Owner is ContextMenuStrip)
                    {
                        renderedDisableColor = _skinManager.SkinPalette.NeutralWeak;
                    }
                    else
                    {
                        renderedDisableColor = _skinManager.SkinPalette.NeutralBase;
                    }
                    renderedColor = renderedDisableColor;
                }

                // A menu item whose Text differs from the text being drawn is handled as its
                // shortcut pass. The shortcut comes from ShortcutKeys through KeysConverter, or
                // otherwise from the display string. It is right-aligned in the text rectangle,
                // and nothing else is drawn.
                if (e.Item is ToolStripMenuItem renderedItem && renderedItem.Text != e.Text)
                {
                    var shortCutText = (renderedItem.ShortcutKeys != Keys.None)
                    ? new KeysConverter().ConvertToString(renderedItem.ShortcutKeys)
                    : renderedItem.ShortcutKeyDisplayString;
                    var shortCutTextSize = TextRenderer.MeasureText(shortCutText, e.TextFont);
                    var shortcutRect = new Rectangle(e.TextRectangle.Right - shortCutTextSize.Width, e.TextRectangle.Top + offSetY, shortCutTextSize.Width, e.TextRectangle.Height);
                    TextRenderer.DrawText(e.Graphics, shortCutText, e.TextFont, shortcutRect, renderedColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                    return;
                }
                using (var stringFormat = new StringFormat())
                {
                    using (var textPaint = new SolidBrush(renderedColor))
                    {
                        // Showing the hotkey prefix turns an ampersand in the text into an
                        // underlined mnemonic. The text starts 3 px in.
                        stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                        float posX = e.TextRectangle.Left + 3;
                        float posY = e.TextRectangle.Top + offSetY;
                        e.Graphics.DrawString(e.Text, e.TextFont, textPaint, posX, posY, stringFormat);
                    }
                }
            }
        }

        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            // The custom glyph is drawn only in two cases: disabled buttons, dropdown buttons and
            // menu items that have an image, and enabled StaToolStripItem items that have an
            // image. Every other case returns after base rendering.
            if (e.Image is null || e.Item.Enabled || (e.Item is ToolStripButton == false && e.Item is ToolStripDropDownButton == false && e.Item is ToolStripMenuItem == false))
            {
                if (!(e.Image is object && e.Item.Enabled && e.Item is StaToolStripItem))
                {
                    base.OnRenderItemImage(e);
                    return;
                }
            }

            // Of those items, only ones that implement IIconTypeControl are painted, using the
            // glyph for their IconType; any other item gets nothing drawn. Enabled glyphs use
            // NeutralStronger. Disabled glyphs use the transparent brand colour, or NeutralWeak
            // for menu items, which are also moved 6 px right and 1 px up.
            var renderedItem = e.Item as IIconTypeControl;
            if (renderedItem is object)
            {
                var imageColor = e.Item.Enabled ? _skinManager.SkinPalette.NeutralStronger
                    : _skinManager.SkinPalette.BrandStrongTransparency;
                var imagePosition = e.ImageRectangle.Location;

                if (e.Item is ToolStripMenuItem)
                {
                    imageColor = e.Item.Enabled ? imageColor : _skinManager.SkinPalette.NeutralWeak;
                    imagePosition.X += 6;
                    imagePosition.Y -= 1;
                }
                var icon = renderedItem.IconType;
                using (var imagePaint = new SolidBrush(imageColor))
                {
                    e.Graphics.DrawString(FontIcons.GetIcon(icon),
                        _skinManager.SkinFont.Icons, imagePaint, imagePosition);
                }
            }
        }
        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            // Arrows on StaToolStripDropDownButton become a 12 px glyph chosen by whether the
            // dropdown is open. The glyph is centred in the arrow rectangle and then moved 7 px
            // left: a 20 px wide rectangle with an 8 px glyph gives x = X + 6 - 7.
            var renderedButton = e.Item as StaToolStripDropDownButton;
            if (renderedButton is null)
            {
                base.OnRenderArrow(e);
            }
            else
            {
                var renderedIcon = renderedButton.IsDropDownOpened ? "\uF2B6" : "\uF2A3";
                using (var newFont = new Font(_skinManager.SkinFont.Icons.FontFamily, 12, GraphicsUnit.Pixel))
                {
                    var x = e.ArrowRectangle.X + ((e.ArrowRectangle.Width - e.Graphics.MeasureString(renderedIcon, newFont).Width) / 2) - 7;
                    var y = e.ArrowRectangle.Y + ((e.ArrowRectangle.Height - e.Graphics.MeasureString(renderedIcon, newFont).Height) / 2);

                    TextRenderer.DrawText(e.Graphics, renderedIcon, newFont, new Point((int)x, (int)y), Color.Black);
                }
            }
        }

        /// <summary>
        /// Buttons and dropdown buttons share the helper below, and the base background is drawn
        /// only when the helper painted nothing.
        /// </summary>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (OnRenderWhenPressOrSelected(e) == false)
            {
                base.OnRenderButtonBackground(e);
            }
        }
        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (OnRenderWhenPressOrSelected(e) == false)
            {
                base.OnRenderDropDownButtonBackground(e);
            }
        }
        /// <summary>
        /// For enabled items, paints a rounded highlight 15 px high from y 4 across the item width,
        /// and returns true when it painted. Every enabled item gets the brand text colour here,
        /// even when idle, and pressed items switch to the stronger brand colour. Disabled or null
        /// items return false.
        /// </summary>
        private bool OnRenderWhenPressOrSelected(ToolStripItemRenderEventArgs e)
        {
            if (e.Item is object && e.Item.Enabled)
            {
                var itemRect = new Rectangle(0, _startY, e.Item.Size.Width - 1, 15);
                e.Item.ForeColor = _skinManager.SkinPalette.BrandStrong;
                if (e.Item.Pressed)
                {
                    e.Item.ForeColor = _skinManager.SkinPalette.BrandStronger;
                    _painter.Paint(e.Graphics, itemRect, _pressedBackground);
                    return true;
                }
                else if (e.Item.Selected)
                {
                    _painter.Paint(e.Graphics, itemRect, _hoverBackground);
                    return true;
                }
            }
            return false;
        }
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            // Only dropdowns get an outline, and shrinking the size by 1 keeps the right and
            // bottom edges inside the drawn area. Other strips get no border, because the base
            // renderer is not called.
            if (e.ToolStrip is ToolStripDropDown)
            {
                using (Pen pen = new Pen(_skinManager.SkinPalette.NeutralBase))
                {
                    e.Graphics.DrawRectangle(pen, new Rectangle(Point.Empty, e.ToolStrip.Size - new Size(1, 1)));
                }
            }
        }
        /// <summary>
        /// Top-level items get a 16 px band at y 4 over the full width minus 1. Dropdown and
        /// context-menu items get a 32 px band at (4, 2) that is 9 px narrower than the item, so
        /// width 120 gives (4, 2, 111, 32).
        /// </summary>
        private Rectangle GetTheDisplayRectangle(ToolStripItem item)
        {
            var width = item.Width;
            var height = 16;

            var x = 0;
            var y = _startY;

            if (item.OwnerItem is object || item.Owner is ContextMenuStrip)
            {
                x = _startX;
                y = 2;
                width = item.Width - _paddingleftAndRight;
                height = 32;
            }

            return new Rectangle(x, y, width - 1, height);
        }

        private void SetRoundedMenuItemBackground(Graphics graphics, Color background, ToolStripItem item)
        {
            Rectangle itemRect = GetTheDisplayRectangle(item);
            _painter.Paint(graphics, itemRect, background);
        }
    }
}
