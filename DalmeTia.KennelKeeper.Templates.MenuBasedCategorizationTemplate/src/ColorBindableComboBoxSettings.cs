/*
 * Configures a bindable combo box that lists every colour enum value in a fixed hand-picked order
 * and owner-draws each row as a small colour swatch followed by its text. The constructor hands
 * the base an enum list ordered by CompareColors and installs a draw delegate that captures the
 * default colour. CompareColors ranks values through one static position table, built on first use
 * and then shared by all instances. GetColor turns each enum value into a System.Drawing colour
 * for the swatch, with Default replaced by the colour the caller passed in.
 */
using DalmeTia.KennelKeeper.Binding.Controls;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DalmeTia.KennelKeeper.Templates.MenuBasedCategorizationTemplate
{
	public class ColorBindableComboBoxSettings : BindableComboBoxSettings
	{
		/// <summary>
		/// Rank of each colour enum value, numbered from 1 in the order they are added. It is null
		/// until the first comparison, is filled once, and is then reused by every instance of this
		/// class.
		/// </summary>
		private static Dictionary<MenuBasedCategorizationWebSiteSettings.Color, int> _colorSortPositions;

		/// <summary>
		/// Lists every colour in the order below, bound to value; Default is drawn in
		/// defaultColor.
		/// </summary>
		public ColorBindableComboBoxSettings(Binding.BindableField<MenuBasedCategorizationWebSiteSettings.Color> value, Color defaultColor)
			: base(new EnumComboBoxList<MenuBasedCategorizationWebSiteSettings.Color>(false, CompareColors), value)
		{
			// The anonymous delegate captures defaultColor, so each combo box paints its Default
			// swatch in the colour its own step supplied without storing that colour in a field.
			DrawItem = delegate(DrawItemEventArgs e, Font baseFont) { DrawColorItem(e, baseFont, defaultColor); };
		}

		/// <summary>
		/// Default has no system colour of its own, so it takes the caller's colour. Every other
		/// value is cast straight to KnownColor, so each non-Default member must share its numeric
		/// value with the KnownColor it is meant to show, or the swatch will not match the label.
		/// </summary>
		private static Color GetColor(MenuBasedCategorizationWebSiteSettings.Color colorEnum, Color defaultColor)
		{
			if (colorEnum == MenuBasedCategorizationWebSiteSettings.Color.Default)
			{
				return defaultColor;
			}
			else
			{
				return Color.FromKnownColor((KnownColor)colorEnum);
			}
		}

		/// <summary>
		/// Returns the rank of a value, building the whole table on the first call. The order of
		/// the Add calls below is the list order: Default is first, then black, white and the
		/// greys, then reds through oranges, yellows, greens, cyans, blues, purples and pinks. The
		/// indexer throws KeyNotFoundException for any enum value that is not added, so a new enum
		/// member must also be added here.
		/// </summary>
		private static int GetColorSortPosition(MenuBasedCategorizationWebSiteSettings.Color colorEnum)
		{
			if (_colorSortPositions == null)
			{
				// The capacity is only a sizing hint; the table holds as many entries as are added
				// below.
				_colorSortPositions = new Dictionary<MenuBasedCategorizationWebSiteSettings.Color,int>(130);
				// Added first, Default gets rank 1 and so always sorts to the top of the list.
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Default);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Black);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.White);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DimGray);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Gray);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkGray);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Silver);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightGray);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Gainsboro);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.WhiteSmoke);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Maroon);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkRed);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Red);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Brown);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Firebrick);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.IndianRed);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Snow);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightCoral);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.RosyBrown);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MistyRose);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Salmon);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Tomato);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkSalmon);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Coral);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.OrangeRed);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightSalmon);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Sienna);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.SeaShell);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Chocolate);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.SaddleBrown);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.SandyBrown);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.PeachPuff);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Peru);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Linen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Bisque);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkOrange);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.BurlyWood);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Tan);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.AntiqueWhite);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.NavajoWhite);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.BlanchedAlmond);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.PapayaWhip);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Moccasin);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Orange);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Wheat);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.OldLace);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.FloralWhite);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkGoldenrod);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Goldenrod);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Cornsilk);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Gold);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Khaki);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LemonChiffon);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.PaleGoldenrod);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkKhaki);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Beige);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightGoldenrodYellow);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Olive);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Yellow);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightYellow);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Ivory);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.OliveDrab);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.YellowGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkOliveGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.GreenYellow);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Chartreuse);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LawnGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkSeaGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.ForestGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LimeGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.PaleGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Green);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Lime);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Honeydew);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.SeaGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MediumSeaGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.SpringGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MintCream);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MediumSpringGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MediumAquamarine);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Aquamarine);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Turquoise);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightSeaGreen);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MediumTurquoise);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkSlateGray);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.PaleTurquoise);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Teal);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkCyan);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Cyan);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Aqua);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightCyan);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Azure);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkTurquoise);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.CadetBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.PowderBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DeepSkyBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.SkyBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightSkyBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.SteelBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.AliceBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DodgerBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.SlateGray);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightSlateGray);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightSteelBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.CornflowerBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.RoyalBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MidnightBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Lavender);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Navy);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MediumBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Blue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.GhostWhite);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.SlateBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkSlateBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MediumSlateBlue);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MediumPurple);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.BlueViolet);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Indigo);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkOrchid);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkViolet);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MediumOrchid);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Thistle);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Plum);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Violet);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Purple);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DarkMagenta);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Fuchsia);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Magenta);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Orchid);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.MediumVioletRed);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.DeepPink);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.HotPink);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LavenderBlush);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.PaleVioletRed);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Crimson);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.Pink);
				AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color.LightPink);
			}
			// As an example, Red is the thirteenth value added, so it returns 13.
			return _colorSortPositions[colorEnum];
		}

		/// <summary>
		/// The rank is the current count plus one, so values are numbered 1, 2, 3 in call order.
		/// After Default and Black, White gets 2 + 1 = 3. Adding the same value twice makes
		/// Dictionary.Add throw ArgumentException.
		/// </summary>
		private static void AddColorToColorSortPositions(MenuBasedCategorizationWebSiteSettings.Color colorEnum)
		{
			_colorSortPositions.Add(colorEnum, _colorSortPositions.Count + 1);
		}

		/// <summary>
		/// This is passed to the enum list as its ordering. Ranks are compared, not enum numbers:
		/// Black (2) against Red (13) gives a negative result, so Black comes first.
		/// </summary>
		private static int CompareColors(MenuBasedCategorizationWebSiteSettings.Color x, MenuBasedCategorizationWebSiteSettings.Color y)
		{
			return GetColorSortPosition(x).CompareTo(GetColorSortPosition(y));
		}

		/// <summary>
		/// Draws one row. The background goes first so a selection highlight lies beneath the
		/// swatch and text, and the focus rectangle goes last so it sits on top. The swatch is a
		/// 12×8 box inset 2 pixels from the row's top-left corner, filled with the value's colour
		/// and outlined in the control text colour. The label starts 16 pixels in, which leaves a
		/// gap after the swatch: with bounds at X = 0, the fill spans x 2 to 14 and the text starts
		/// at x 16.
		/// </summary>
		private void DrawColorItem(DrawItemEventArgs e, Font baseFont, Color defaultColor)
		{
			// The row's enum value comes from the bound list entry at the row index, and its
			// display text is read from that same entry further down.
			MenuBasedCategorizationWebSiteSettings.Color colorEnum = (MenuBasedCategorizationWebSiteSettings.Color)List[e.Index].Value;
			e.DrawBackground();
			// The fill uses a float rectangle and the border an integer rectangle with the same
			// position and size, because FillRectangle and DrawRectangle take these types here.
			RectangleF colorRect = new RectangleF(e.Bounds.X + 2, e.Bounds.Y + 2, 12f, 8f);
			Rectangle borderRect = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 12, 8);
			e.Graphics.FillRectangle(new SolidBrush(GetColor(colorEnum, defaultColor)), colorRect);
			e.Graphics.DrawRectangle(SystemPens.ControlText, borderRect);
			e.Graphics.DrawString(List[e.Index].Text, baseFont, SystemBrushes.ControlText, new RectangleF(e.Bounds.X + 16, e.Bounds.Y, e.Bounds.Width - 16, e.Bounds.Height));
			e.DrawFocusRectangle();
		}
	}
}
