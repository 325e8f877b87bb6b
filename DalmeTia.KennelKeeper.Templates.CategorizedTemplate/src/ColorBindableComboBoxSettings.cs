/*
 * Supplies combo box settings for picking one of the template's colour values, with each entry
 * drawn as a small filled swatch beside its name. The constructor hands the base class an enum
 * list ordered by a comparer that looks up each value's place in a static table, then sets a
 * DrawItem handler that paints background, swatch, outline, text and focus rectangle in that
 * order. GetColorSortPosition fills that table on its first call through
 * AddColorToColorSortPositions, so the order of those calls is the order the user sees, and all
 * instances share the one table. GetColor turns an enum value into a drawing colour and uses the
 * caller's default for Default.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalmeTia.KennelKeeper.DataModel;
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Controls;

namespace DalmeTia.KennelKeeper.Templates.CategorizedTemplate
{
    /// <summary>
    /// Combo box settings for the colour enum. They map enum values to colours and give each value
    /// a fixed place in the list.
    /// </summary>
    public class ColorBindableComboBoxSettings : BindableComboBoxSettings
    {
        /// <summary>
        /// This is filled lazily on the first sort lookup and then reused for every instance.
        /// </summary>
        private static Dictionary<CategorizedTemplateWebSiteSettings.Color, int> _colorSortPositions;

        /// <summary>
        /// Lists every colour in the order of GetColorSortPosition, each drawn after a swatch; the
        /// Default entry's swatch shows defaultColor.
        /// </summary>
        public ColorBindableComboBoxSettings(IBindableField<CategorizedTemplateWebSiteSettings.Color> value, Color defaultColor)
            : base(new EnumComboBoxList<CategorizedTemplateWebSiteSettings.Color>(false, delegate(CategorizedTemplateWebSiteSettings.Color x, CategorizedTemplateWebSiteSettings.Color y)
            {
                // Compares two values by their table positions, so a lower position is listed
                // first. For example, with x = Red (13) and y = Black (2), 13.CompareTo(2) is
                // positive and Black is placed ahead of Red. The first comparison builds the
                // table, and a value missing from it makes this comparer throw.
                return GetColorSortPosition(x).CompareTo(GetColorSortPosition(y));
            }), value)
        {
            // Paints the item at e.Index. The swatch colour comes from that item's own enum value,
            // not from the bound field, so every row shows its own colour, while the text uses the
            // baseFont passed in.
            DrawItem = delegate(DrawItemEventArgs e, Font baseFont)
            {
                // The entry's Value is cast back to the enum so that it can be mapped to a colour.
                // The entry's Text is read separately when the name is drawn.
                CategorizedTemplateWebSiteSettings.Color colorEnum = (CategorizedTemplateWebSiteSettings.Color)List[e.Index].Value;
                // The swatch sits 2 pixels in from the item's top-left corner and is 12 wide and 8
                // tall. For an item at (0, 20) it covers x 2 to 14 and y 22 to 30, which leaves a
                // 2-pixel gap before the text that starts at X + 16.
                Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 12, 8);

                // Painted first because everything after it draws on top. It also fills the
                // selection highlight when the item is selected, so the swatch and name stay on
                // the highlighted row.
                e.DrawBackground();
                // A new brush is made for each item drawn, and the using block releases it before
                // the outline and text are drawn, so no brush outlives a single call.
                using (SolidBrush brush = new SolidBrush(GetColor(colorEnum, defaultColor)))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                // Drawn after the fill so the border lies on top of the swatch. This keeps pale
                // colours such as White or Snow visible as a box against a light background.
                e.Graphics.DrawRectangle(SystemPens.ControlText, swatch);
                // The text rectangle starts 16 pixels right of the item's edge and is 16 pixels
                // narrower. On a 200-pixel-wide item the name therefore gets the remaining 184
                // pixels, across the full item height.
                e.Graphics.DrawString(List[e.Index].Text, baseFont, SystemBrushes.ControlText, new RectangleF(e.Bounds.X + 16, e.Bounds.Y, e.Bounds.Width - 16, e.Bounds.Height));
                // Drawn last so that the focus outline lies over the swatch and text rather than
                // under them.
                e.DrawFocusRectangle();
            };
        }

        /// <summary>
        /// Default has no colour of its own, so the caller's default is used. Every other value is
        /// cast to KnownColor, so each enum value must share its number with the KnownColor member
        /// of the same name, or the wrong colour is shown.
        /// </summary>
        private static Color GetColor(CategorizedTemplateWebSiteSettings.Color colorEnum, Color defaultColor)
        {
            // Checked before the cast because Default is the one value not turned into a
            // KnownColor. For example, with a defaultColor of black, Default yields black, while
            // Red goes through FromKnownColor.
            if (colorEnum == CategorizedTemplateWebSiteSettings.Color.Default)
                return defaultColor;
            else
                return Color.FromKnownColor((KnownColor)colorEnum);
        }

        /// <summary>
        /// Returns the 1-based place of a colour in the list. Default is 1, Black is 2, White is 3,
        /// and so on. A colour that is not listed below throws KeyNotFoundException, so any new
        /// enum value must be added here too.
        /// </summary>
        private static int GetColorSortPosition(CategorizedTemplateWebSiteSettings.Color colorEnum)
        {
            // The first call from any instance fills the static table, and every later call goes
            // straight to the lookup below.
            if (_colorSortPositions == null)
            {
                // The capacity of 130 is only a starting size. More entries still fit.
                _colorSortPositions = new Dictionary<CategorizedTemplateWebSiteSettings.Color, int>(130);

                // Default is listed first so that it heads the list. It is followed by the greys,
                // and then the colours run roughly by hue from red to pink.
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Default);
                // Black takes position 2, straight after Default. The greys follow it, and
                // WhiteSmoke closes them at position 10.
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Black);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.White);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DimGray);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Gray);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkGray);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Silver);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightGray);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Gainsboro);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.WhiteSmoke);
                // Maroon, at position 11, opens the coloured part of the list with the reds. Each
                // call below gets a position one higher than the call above it.
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Maroon);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkRed);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Red);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Brown);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Firebrick);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.IndianRed);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Snow);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightCoral);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.RosyBrown);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MistyRose);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Salmon);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Tomato);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkSalmon);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Coral);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.OrangeRed);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightSalmon);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Sienna);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.SeaShell);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Chocolate);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.SaddleBrown);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.SandyBrown);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.PeachPuff);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Peru);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Linen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Bisque);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkOrange);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.BurlyWood);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Tan);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.AntiqueWhite);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.NavajoWhite);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.BlanchedAlmond);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.PapayaWhip);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Moccasin);
                // Orange lands at position 44, so it is listed after every colour added above it
                // and before every colour added below it.
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Orange);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Wheat);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.OldLace);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.FloralWhite);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkGoldenrod);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Goldenrod);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Cornsilk);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Gold);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Khaki);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LemonChiffon);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.PaleGoldenrod);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkKhaki);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Beige);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightGoldenrodYellow);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Olive);
                // Yellow takes position 59, between Olive (58) and LightYellow (60).
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Yellow);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightYellow);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Ivory);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.OliveDrab);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.YellowGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkOliveGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.GreenYellow);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Chartreuse);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LawnGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkSeaGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.ForestGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LimeGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.PaleGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkGreen);
                // Green falls at position 74, between DarkGreen (73) and Lime (75).
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Green);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Lime);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Honeydew);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.SeaGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MediumSeaGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.SpringGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MintCream);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MediumSpringGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MediumAquamarine);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Aquamarine);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Turquoise);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightSeaGreen);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MediumTurquoise);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkSlateGray);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.PaleTurquoise);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Teal);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkCyan);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Cyan);
                // Cyan and Aqua are added as two separate keys and get positions 91 and 92. If the
                // enum gave both names the same number, this Add would find the key already
                // present and throw ArgumentException.
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Aqua);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightCyan);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Azure);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkTurquoise);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.CadetBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.PowderBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DeepSkyBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.SkyBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightSkyBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.SteelBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.AliceBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DodgerBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.SlateGray);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightSlateGray);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightSteelBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.CornflowerBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.RoyalBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MidnightBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Lavender);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Navy);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MediumBlue);
                // Blue takes position 115, after MediumBlue (114) and before GhostWhite (116).
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Blue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.GhostWhite);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.SlateBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkSlateBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MediumSlateBlue);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MediumPurple);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.BlueViolet);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Indigo);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkOrchid);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkViolet);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MediumOrchid);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Thistle);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Plum);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Violet);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Purple);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DarkMagenta);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Fuchsia);
                // Fuchsia and Magenta are likewise separate keys, at positions 131 and 132, and
                // this Add relies on their enum numbers being different.
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Magenta);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Orchid);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.MediumVioletRed);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.DeepPink);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.HotPink);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LavenderBlush);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.PaleVioletRed);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Crimson);
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.Pink);
                // LightPink takes the last position, 141, since 140 colours come before it. A
                // colour added after this call would be listed at the very end.
                AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color.LightPink);
            }

            // Positions stay the same for the life of the process because the table is built only
            // once.
            return _colorSortPositions[colorEnum];
        }

        /// <summary>
        /// Each added colour takes the next number, count + 1. Adding the same colour twice throws
        /// ArgumentException, and the order of the calls decides the sort order.
        /// </summary>
        private static void AddColorToColorSortPositions(CategorizedTemplateWebSiteSettings.Color colorEnum)
        {
            // Count is read before the new key is stored, so the first colour gets 0 + 1 = 1 and
            // the tenth gets 9 + 1 = 10. No position is skipped or given to two colours.
            _colorSortPositions.Add(colorEnum, _colorSortPositions.Count + 1);
        }
    }
}
