/*
 * Stand-in for the maker's MelvinixLabel: the label settings (LINQLabelsDataContext over the
 * dbo.Parameters table of the NewDataSQL database) and the label printing of FALabels. A label
 * printer is a device: PrintStocktakelocationlabel opens a preview window that lists the labels
 * it would print, one row per label with its text and barcode.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using MelvinixDataLib;

namespace MelvinixLabel
{
    /// <summary>The label settings.</summary>
    [Database(Name = "NewDataSQL")]
    public class LINQLabelsDataContext : DataContext
    {
        private static readonly MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>Opens nothing until the first query.</summary>
        public LINQLabelsDataContext()
            : base(new SqlConnection(ConnectionSettings.Default.NewDataSQLConnectionString), mappingSource)
        {
        }

        public Table<Parameter> Parameters => GetTable<Parameter>();
    }

    /// <summary>The label settings row (dbo.Parameters); the first row is the one used.</summary>
    [Table(Name = "dbo.Parameters")]
    public class Parameter
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        /// <summary>Label width, in the printer's units.</summary>
        [Column] public int Label1Width { get; set; }
        /// <summary>Label height, in the printer's units.</summary>
        [Column] public int Label1Height { get; set; }

        /// <summary>The logo printed on the labels (an image file's bytes).</summary>
        [Column(DbType = "VarBinary(MAX)")] public Binary LogoLabels { get; set; }
    }

    /// <summary>Label printing.</summary>
    public class FALabels
    {
        /// <summary>One bin-location label.</summary>
        public class StocktakeLocationLabel
        {
            public Image Logo { get; set; }
            public string Location { get; set; }
        }

        /// <summary>Prints one label per location; here, opens the preview of what would be printed.</summary>
        public static void PrintStocktakelocationlabel(List<StocktakeLocationLabel> labels, byte[] logo, int width, int height)
        {
            var form = new Form { Name = "frmLabelPreview", Text = "Stocktake location labels", Width = 460, Height = 400 };
            var grid = new DataGridView { Name = "grdLabels", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            grid.Columns.Add("Label", "Label");
            grid.Columns.Add("Text", "Text");
            grid.Columns.Add("Barcode", "Barcode");
            for (int i = 0; i < labels.Count; i++)
            {
                grid.Rows.Add(i + 1, labels[i].Location, labels[i].Location);
            }
            form.Controls.Add(grid);
            form.Controls.Add(new Label { Name = "lblSettings", Dock = DockStyle.Top, Text = labels.Count + " labels, " + width + " x " + height + ", logo " + (logo?.Length ?? 0) + " bytes" });
            form.Show();
        }
    }
}
