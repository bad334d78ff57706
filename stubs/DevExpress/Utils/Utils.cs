/*
 * Stand-in for the shared DevExpress pieces (DevExpress.Utils, DevExpress.Data enums, skins, look-and-feel,
 * SVG images): appearances and formats are kept as plain values that the stand-in controls read; skins
 * and images are a renderer's business, so those calls do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Three-state flag of the designer options.</summary>
    public enum DefaultBoolean { True, False, Default }

    /// <summary>How a value is formatted for display.</summary>
    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>Horizontal text alignment.</summary>
    public enum HorzAlignment { Default, Near, Center, Far }

    /// <summary>Where the beak of a flyout panel points.</summary>
    public enum BeakPanelBeakLocation { Default, Top, Bottom, Left, Right }

    /// <summary>Which appearance settings are in force.</summary>
    public class AppearanceOptions
    {
        /// <summary>The back colour is used.</summary>
        public bool UseBackColor { get; set; }
        /// <summary>The fore colour is used.</summary>
        public bool UseForeColor { get; set; }
        /// <summary>The font is used.</summary>
        public bool UseFont { get; set; }
        /// <summary>The text options are used.</summary>
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Text layout settings.</summary>
    public class TextOptions
    {
        /// <summary>Horizontal alignment.</summary>
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Colours and font of a control part.</summary>
    public class AppearanceObject
    {
        Font font;

        /// <summary>Back colour (Empty when not set).</summary>
        public Color BackColor { get; set; }
        /// <summary>Fore colour (Empty when not set).</summary>
        public Color ForeColor { get; set; }
        /// <summary>The font; never null.</summary>
        public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; } }
        /// <summary>Which settings are in force.</summary>
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        /// <summary>Text layout settings.</summary>
        public TextOptions TextOptions { get; } = new TextOptions();
    }

    /// <summary>An appearance kept by a designer (editor buttons).</summary>
    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>A display or edit format.</summary>
    public class FormatInfo
    {
        /// <summary>The .NET format string, bare ("n2") or composite ("{0:N2}").</summary>
        public string FormatString { get; set; }
        /// <summary>The kind of value formatted.</summary>
        public FormatType FormatType { get; set; }

        /// <summary>The bare format for a DataGridView cell style.</summary>
        internal string CellFormat
        {
            get
            {
                string f = FormatString;
                if (string.IsNullOrEmpty(f) || !f.StartsWith("{0:"))
                {
                    return f;
                }
                return f.Substring(3, f.Length - 4);
            }
        }
    }

    /// <summary>A keyboard shortcut of an editor button.</summary>
    public class KeyShortcut
    {
        /// <summary>Makes the shortcut.</summary>
        public KeyShortcut(Keys key)
        {
            Key = key;
        }

        /// <summary>The keys.</summary>
        public Keys Key { get; }
    }

    /// <summary>A point in report units.</summary>
    public struct PointFloat
    {
        /// <summary>Makes the point.</summary>
        public PointFloat(float x, float y)
        {
            X = x;
            Y = y;
        }

        /// <summary>Horizontal position.</summary>
        public float X { get; }
        /// <summary>Vertical position.</summary>
        public float Y { get; }
    }

    /// <summary>A set of images (declared only).</summary>
    public class ImageCollection : Component
    {
    }

    /// <summary>An item of a tooltip.</summary>
    public class ToolTipItem
    {
        /// <summary>The item's text.</summary>
        public string Text { get; set; }
    }

    /// <summary>A rich tooltip; its items' text is what the stand-in shows.</summary>
    public class SuperToolTip
    {
        /// <summary>The tooltip's items.</summary>
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
    }

    /// <summary>A skin's vector image: only passed along, never drawn.</summary>
    public class SvgImage
    {
    }

}

namespace DevExpress.Utils.Controls { internal class Placeholder { } }
namespace DevExpress.Utils.Serializing { internal class Placeholder { } }
namespace DevExpress.Data.Filtering { internal class Placeholder { } }
namespace DevExpress.Spreadsheet { internal class Placeholder { } }
namespace DevExpress.Spreadsheet.Export { internal class Placeholder { } }
namespace DevExpress.XtraSpreadsheet { internal class Placeholder { } }
namespace DevExpress.XtraSpreadsheet.Model { internal class Placeholder { } }
namespace DevExpress.XtraSpreadsheet.Commands { internal class Placeholder { } }
namespace DevExpress.XtraSpreadsheet.Import.Xls { internal class Placeholder { } }
namespace DevExpress.XtraEditors.Filtering { internal class Placeholder { } }
namespace DevExpress.XtraPrinting.BarCode { internal class Placeholder { } }

namespace DevExpress.Data
{
    /// <summary>The aggregate of a footer summary.</summary>
    public enum SummaryItemType { None, Sum, Min, Max, Count, Average, Custom }

    /// <summary>The value type of a column that is not in the data source.</summary>
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Images
{
    /// <summary>The library of built-in SVG images; the stand-in has none.</summary>
    public class ImageResourceCache
    {
        /// <summary>The shared cache.</summary>
        public static ImageResourceCache Default { get; } = new ImageResourceCache();

        /// <summary>The image at the path: none here, so null.</summary>
        public Utils.SvgImage GetSvgImage(string path)
        {
            return null;
        }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The program-wide look and feel; skins are not drawn, so only the name is kept.</summary>
    public class UserLookAndFeel
    {
        /// <summary>The default look and feel.</summary>
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        /// <summary>The chosen skin's name.</summary>
        public string SkinName { get; set; }

        /// <summary>Chooses a skin by name; any name is taken.</summary>
        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
        }
    }
}

namespace DevExpress.Skins
{
    /// <summary>The skin engine; nothing to switch on here.</summary>
    public static class SkinManager
    {
        /// <summary>Lets forms draw skinned borders: nothing to do.</summary>
        public static void EnableFormSkins()
        {
        }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>The extra skins; nothing to register here.</summary>
    public static class BonusSkins
    {
        /// <summary>Registers the extra skins: nothing to do.</summary>
        public static void Register()
        {
        }
    }
}
