// Stand-in for the paid Aspose.Cells: only the types and members that selveFen's
// cDFileEidtXls calls, writing through NPOI (.xls via HSSF, .xlsx/.xlsm via XSSF).
// The Aspose-shaped objects only record what the caller sets; Workbook.Save builds
// the NPOI workbook from that record. .xlsb is refused: NPOI cannot write it.

using System;
using System.Collections.Generic;
using System.IO;
using Color = System.Drawing.Color;
using SS = NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;

namespace Aspose.Cells
{
    public enum SaveFormat { Xlsx = 1, Xlsm, Xlsb, Excel97To2003 }

    // 0 (no named member) means "not set": the format's default alignment.
    public enum TextAlignmentType { Center = 1, Left, Right }

    // 0 means no fill.
    public enum BackgroundType { Solid = 1 }

    public enum BorderType { LeftBorder, RightBorder, TopBorder, BottomBorder }

    // 0 means no line.
    public enum CellBorderType { Thin = 1 }

    public class Font
    {
        public string Name { get; set; } = "Calibri";
        public int Size { get; set; } = 11;
        public bool IsBold { get; set; }
    }

    public class Border
    {
        public CellBorderType LineStyle { get; set; }
        public Color Color { get; set; }
    }

    public class BorderCollection
    {
        internal Border[] Sides = { new Border(), new Border(), new Border(), new Border() };
        public Border this[BorderType type] => Sides[(int)type];
    }

    /// <summary>A value: Cell.GetStyle hands out a copy, Cell.SetStyle keeps a copy.</summary>
    public class Style
    {
        public Font Font { get; private set; } = new Font();
        public TextAlignmentType HorizontalAlignment { get; set; }
        public TextAlignmentType VerticalAlignment { get; set; }
        public Color ForegroundColor { get; set; }
        public BackgroundType Pattern { get; set; }
        public string Custom { get; set; }
        public BorderCollection Borders { get; private set; } = new BorderCollection();

        internal Style Copy()
        {
            var s = (Style)MemberwiseClone();
            s.Font = new Font { Name = Font.Name, Size = Font.Size, IsBold = Font.IsBold };
            s.Borders = new BorderCollection();
            for (int i = 0; i < 4; i++)
                s.Borders.Sides[i] = new Border { LineStyle = Borders.Sides[i].LineStyle, Color = Borders.Sides[i].Color };
            return s;
        }

        // Equal keys give one shared NPOI style (.xls allows about 4000 styles per file).
        internal string Key()
        {
            var k = $"{Font.Name}|{Font.Size}|{Font.IsBold}|{HorizontalAlignment}|{VerticalAlignment}|{ForegroundColor.ToArgb()}|{ForegroundColor.IsEmpty}|{Pattern}|{Custom}";
            foreach (var b in Borders.Sides) k += $"|{b.LineStyle}:{b.Color.ToArgb()}:{b.Color.IsEmpty}";
            return k;
        }
    }

    public class Cell
    {
        internal object Value;   // string, DateTime or double
        internal Style Style;    // null: never styled

        public void PutValue(string value) { Value = value; }
        public void PutValue(DateTime value) { Value = value; }
        public void PutValue(double value) { Value = value; }
        public Style GetStyle() => (Style ?? new Style()).Copy();
        public void SetStyle(Style style) { Style = style.Copy(); }
    }

    public class Cells
    {
        internal readonly Dictionary<(int Row, int Col), Cell> Map = new Dictionary<(int, int), Cell>();
        internal readonly Dictionary<int, double> RowHeights = new Dictionary<int, double>();
        internal readonly Dictionary<int, double> ColumnWidths = new Dictionary<int, double>();
        internal readonly List<CellRangeAddress> Merges = new List<CellRangeAddress>();

        public Cell this[int row, int column]
        {
            get
            {
                if (!Map.TryGetValue((row, column), out var cell)) Map[(row, column)] = cell = new Cell();
                return cell;
            }
        }

        /// <summary>Height in points.</summary>
        public void SetRowHeight(int row, double height) { RowHeights[row] = height; }

        /// <summary>Width in characters.</summary>
        public void SetColumnWidth(int column, double width) { ColumnWidths[column] = width; }

        public void Merge(int firstRow, int firstColumn, int totalRows, int totalColumns)
        {
            if (totalRows * totalColumns > 1)
                Merges.Add(new CellRangeAddress(firstRow, firstRow + totalRows - 1, firstColumn, firstColumn + totalColumns - 1));
        }
    }

    public class Worksheet
    {
        internal readonly HashSet<int> AutoFitColumns = new HashSet<int>();
        internal int[] Freeze;   // row, column, freezedRows, freezedColumns

        internal Worksheet(Workbook workbook, string name) { Workbook = workbook; Name = name; }

        public string Name { get; set; }
        public Cells Cells { get; } = new Cells();
        public Workbook Workbook { get; }

        public void AutoFitColumn(int column) { AutoFitColumns.Add(column); }

        public void FreezePanes(int row, int column, int freezedRows, int freezedColumns)
        {
            Freeze = new[] { row, column, freezedRows, freezedColumns };
        }
    }

    public class WorksheetCollection
    {
        internal readonly List<Worksheet> List = new List<Worksheet>();
        public Worksheet this[int index] => List[index];
    }

    public class Workbook
    {
        public Workbook() { Worksheets.List.Add(new Worksheet(this, "Sheet1")); }

        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();

        public Style CreateStyle() => new Style();

        public void Save(string fileName, SaveFormat saveFormat)
        {
            if (saveFormat == SaveFormat.Xlsb)
                throw new NotSupportedException(
                    "The Aspose.Cells stand-in writes through NPOI, which cannot write .xlsb (SaveFormat.Xlsb). Save as .xlsx, .xlsm or .xls.");

            SS.IWorkbook wb = saveFormat == SaveFormat.Excel97To2003
                ? new HSSFWorkbook()
                : (SS.IWorkbook)new XSSFWorkbook(saveFormat == SaveFormat.Xlsm ? XSSFWorkbookType.XLSM : XSSFWorkbookType.XLSX);
            var writer = new NpoiStyles(wb);
            var formatter = new SS.DataFormatter();

            foreach (var ws in Worksheets.List)
            {
                var sheet = wb.CreateSheet(ws.Name);
                var fitChars = new Dictionary<int, int>();   // auto-fit column -> longest shown text, CJK counted double
                foreach (var entry in ws.Cells.Map)
                {
                    var cell = (sheet.GetRow(entry.Key.Row) ?? sheet.CreateRow(entry.Key.Row)).CreateCell(entry.Key.Col);
                    var style = entry.Value.Style;
                    switch (entry.Value.Value)
                    {
                        case string s: cell.SetCellValue(s); break;
                        case double d: cell.SetCellValue(d); break;
                        case DateTime t:
                            cell.SetCellValue(t);
                            if (style?.Custom == null) { style = (style ?? new Style()).Copy(); style.Custom = "yyyy-mm-dd hh:mm:ss"; }
                            break;
                    }
                    if (style != null) cell.CellStyle = writer.Get(style);
                    if (ws.AutoFitColumns.Contains(entry.Key.Col) && !ws.Cells.Merges.Exists(m => m.IsInRange(entry.Key.Row, entry.Key.Col)))
                    {
                        int chars = 0;
                        foreach (var ch in formatter.FormatCellValue(cell)) chars += ch >= 0x2E80 ? 2 : 1;
                        fitChars.TryGetValue(entry.Key.Col, out var longest);
                        fitChars[entry.Key.Col] = Math.Max(longest, chars);
                    }
                }
                foreach (var h in ws.Cells.RowHeights)
                    (sheet.GetRow(h.Key) ?? sheet.CreateRow(h.Key)).HeightInPoints = (float)h.Value;
                foreach (var w in ws.Cells.ColumnWidths)
                    sheet.SetColumnWidth(w.Key, Math.Min(255.0, w.Value) * 256);
                foreach (var m in ws.Cells.Merges)
                    sheet.AddMergedRegion(m);
                if (ws.Freeze != null)
                    sheet.CreateFreezePane(ws.Freeze[3], ws.Freeze[2], ws.Freeze[1], ws.Freeze[0]);
                // NPOI measures with the installed fonts; where none has CJK glyphs (plain Linux) CJK text
                // measures almost nothing, so the column keeps at least its character count plus padding.
                foreach (var c in ws.AutoFitColumns)
                {
                    sheet.AutoSizeColumn(c);
                    fitChars.TryGetValue(c, out var chars);
                    sheet.SetColumnWidth(c, Math.Max(sheet.GetColumnWidth(c), Math.Min(255, chars + 2) * 256.0));
                }
            }

            using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                wb.Write(fs, false);
            wb.Close();
        }
    }

    /// <summary>Turns recorded Styles into NPOI cell styles, one per distinct style.</summary>
    internal class NpoiStyles
    {
        readonly SS.IWorkbook wb;
        readonly Dictionary<string, SS.ICellStyle> styles = new Dictionary<string, SS.ICellStyle>();
        readonly Dictionary<string, SS.IFont> fonts = new Dictionary<string, SS.IFont>();
        short nextPaletteSlot = 0x3F;   // .xls: colours missing from the palette overwrite slots from the top down

        static readonly Action<SS.ICellStyle, SS.BorderStyle>[] SetLine =
            { (s, b) => s.BorderLeft = b, (s, b) => s.BorderRight = b, (s, b) => s.BorderTop = b, (s, b) => s.BorderBottom = b };
        static readonly Action<SS.ICellStyle, short>[] SetIndexedColor =
            { (s, i) => s.LeftBorderColor = i, (s, i) => s.RightBorderColor = i, (s, i) => s.TopBorderColor = i, (s, i) => s.BottomBorderColor = i };
        static readonly Action<XSSFCellStyle, XSSFColor>[] SetRgbColor =
            { (s, c) => s.SetLeftBorderColor(c), (s, c) => s.SetRightBorderColor(c), (s, c) => s.SetTopBorderColor(c), (s, c) => s.SetBottomBorderColor(c) };

        internal NpoiStyles(SS.IWorkbook wb) { this.wb = wb; }

        internal SS.ICellStyle Get(Style st)
        {
            var key = st.Key();
            if (styles.TryGetValue(key, out var cs)) return cs;
            styles[key] = cs = wb.CreateCellStyle();

            var fontKey = $"{st.Font.Name}|{st.Font.Size}|{st.Font.IsBold}";
            if (!fonts.TryGetValue(fontKey, out var font))
            {
                fonts[fontKey] = font = wb.CreateFont();
                font.FontName = st.Font.Name;
                font.FontHeightInPoints = st.Font.Size;
                font.IsBold = st.Font.IsBold;
            }
            cs.SetFont(font);

            cs.Alignment = st.HorizontalAlignment == TextAlignmentType.Center ? SS.HorizontalAlignment.Center
                         : st.HorizontalAlignment == TextAlignmentType.Left ? SS.HorizontalAlignment.Left
                         : st.HorizontalAlignment == TextAlignmentType.Right ? SS.HorizontalAlignment.Right
                         : SS.HorizontalAlignment.General;
            cs.VerticalAlignment = st.VerticalAlignment == TextAlignmentType.Center ? SS.VerticalAlignment.Center : SS.VerticalAlignment.Bottom;

            if (!string.IsNullOrEmpty(st.Custom))
                cs.DataFormat = wb.CreateDataFormat().GetFormat(st.Custom);

            if (st.Pattern == BackgroundType.Solid)
            {
                cs.FillPattern = SS.FillPattern.SolidForeground;
                if (!st.ForegroundColor.IsEmpty)
                {
                    if (cs is XSSFCellStyle x) x.SetFillForegroundColor(Rgb(st.ForegroundColor));
                    else cs.FillForegroundColor = PaletteIndex(st.ForegroundColor);
                }
            }

            for (int i = 0; i < 4; i++)
            {
                var b = st.Borders.Sides[i];
                if (b.LineStyle != CellBorderType.Thin) continue;
                SetLine[i](cs, SS.BorderStyle.Thin);
                if (b.Color.IsEmpty) continue;
                if (cs is XSSFCellStyle x) SetRgbColor[i](x, Rgb(b.Color));
                else SetIndexedColor[i](cs, PaletteIndex(b.Color));
            }
            return cs;
        }

        static XSSFColor Rgb(Color c) => new XSSFColor(new[] { c.R, c.G, c.B });

        short PaletteIndex(Color c)
        {
            var palette = ((HSSFWorkbook)wb).GetCustomPalette();
            var found = palette.FindColor(c.R, c.G, c.B);
            if (found != null) return found.Indexed;
            palette.SetColorAtIndex(nextPaletteSlot, c.R, c.G, c.B);
            return nextPaletteSlot--;
        }
    }
}
