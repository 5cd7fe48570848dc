// Stand-in for the Infragistics ASP.NET control library, written from its caller (004): the Excel
// exporter. Export writes the grid's visible columns (header texts) and bound rows as an Office
// Open XML workbook (.xlsm, the Excel2007MacroEnabled format the caller asks for) to the response,
// using our own small package writer over System.IO.Compression.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Infragistics.Documents.Excel;

namespace Infragistics.Web.UI.GridControls
{
    public class WebExcelExporter : Control
    {
        private const string MainNs = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string RelNs = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private const string PackageRelNs = "http://schemas.openxmlformats.org/package/2006/relationships";
        private static readonly Regex InvalidXmlChars = new Regex(@"[\x00-\x08\x0B\x0C\x0E-\x1F]");

        /// <summary>
        /// WorkbookFormat is stored but never read in this stub. Export always writes an .xlsm
        /// package with the macro-enabled content type, whereas Infragistics uses this property to
        /// pick the output format.
        /// </summary>
        public WorkbookFormat WorkbookFormat { get; set; }

        /// <summary>File name of the download, without extension.</summary>
        public string DownloadName { get; set; }

        /// <summary>Sends the grid as a workbook download and ends the response.</summary>
        public void Export(WebDataGrid grid)
        {
            byte[] workbook = WriteWorkbook(grid);
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/vnd.ms-excel.sheet.macroEnabled.12";
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + DownloadName + ".xlsm\"");
            response.BinaryWrite(workbook);
            response.End();
        }

        /// <summary>The workbook package of a grid: one worksheet, header row then one row per record.</summary>
        public static byte[] WriteWorkbook(WebDataGrid grid)
        {
            List<GridField> columns = new List<GridField>();
            foreach (GridField column in grid.Columns)
            {
                if (!column.Hidden)
                {
                    columns.Add(column);
                }
            }
            using (MemoryStream stream = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                {
                    string mainType = "application/vnd.ms-excel.sheet.macroEnabled.main+xml";
                    Part(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                        "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                        "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                        "<Override PartName=\"/xl/workbook.xml\" ContentType=\"" + mainType + "\"/>" +
                        "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>" +
                        "<Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/>" +
                        "</Types>");
                    Part(zip, "_rels/.rels", "<Relationships xmlns=\"" + PackageRelNs + "\">" +
                        "<Relationship Id=\"rId1\" Type=\"" + RelNs + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                    Part(zip, "xl/workbook.xml", "<workbook xmlns=\"" + MainNs + "\" xmlns:r=\"" + RelNs + "\">" +
                        "<sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                    Part(zip, "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + PackageRelNs + "\">" +
                        "<Relationship Id=\"rId1\" Type=\"" + RelNs + "/worksheet\" Target=\"worksheets/sheet1.xml\"/>" +
                        "<Relationship Id=\"rId2\" Type=\"" + RelNs + "/styles\" Target=\"styles.xml\"/></Relationships>");
                    // Style 1 is a date cell, style 2 a bold header cell.
                    Part(zip, "xl/styles.xml", "<styleSheet xmlns=\"" + MainNs + "\">" +
                        "<numFmts count=\"1\"><numFmt numFmtId=\"164\" formatCode=\"dd/mm/yyyy\"/></numFmts>" +
                        "<fonts count=\"2\"><font><sz val=\"11\"/><name val=\"Calibri\"/></font><font><b/><sz val=\"11\"/><name val=\"Calibri\"/></font></fonts>" +
                        "<fills count=\"2\"><fill><patternFill patternType=\"none\"/></fill><fill><patternFill patternType=\"gray125\"/></fill></fills>" +
                        "<borders count=\"1\"><border><left/><right/><top/><bottom/><diagonal/></border></borders>" +
                        "<cellStyleXfs count=\"1\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\"/></cellStyleXfs>" +
                        "<cellXfs count=\"3\"><xf numFmtId=\"0\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\"/>" +
                        "<xf numFmtId=\"164\" fontId=\"0\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyNumberFormat=\"1\"/>" +
                        "<xf numFmtId=\"0\" fontId=\"1\" fillId=\"0\" borderId=\"0\" xfId=\"0\" applyFont=\"1\"/></cellXfs>" +
                        "<cellStyles count=\"1\"><cellStyle name=\"Normal\" xfId=\"0\" builtinId=\"0\"/></cellStyles>" +
                        "</styleSheet>");
                    Part(zip, "xl/worksheets/sheet1.xml", Worksheet(grid, columns));
                }
                return stream.ToArray();
            }
        }

        private static string Worksheet(WebDataGrid grid, List<GridField> columns)
        {
            StringBuilder sheet = new StringBuilder("<worksheet xmlns=\"" + MainNs + "\"><sheetData>");
            sheet.Append("<row r=\"1\">");
            for (int c = 0; c < columns.Count; c++)
            {
                TextCell(sheet, CellReference(c, 1), columns[c].Header.Text ?? columns[c].Key, 2);
            }
            sheet.Append("</row>");
            int rowNumber = 1;
            foreach (GridRecord record in grid.Rows)
            {
                rowNumber++;
                sheet.Append("<row r=\"").Append(rowNumber).Append("\">");
                for (int c = 0; c < columns.Count; c++)
                {
                    ControlDataItem item = record.Items[columns[c].Index];
                    string reference = CellReference(c, rowNumber);
                    object value = item.Value;
                    if (value == null || value == DBNull.Value)
                    {
                        continue;
                    }
                    if (value is DateTime)
                    {
                        NumberCell(sheet, reference, ((DateTime)value).ToOADate(), 1);
                    }
                    else if (value is bool)
                    {
                        sheet.Append("<c r=\"").Append(reference).Append("\" t=\"b\"><v>").Append((bool)value ? "1" : "0").Append("</v></c>");
                    }
                    else if (value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal)
                    {
                        NumberCell(sheet, reference, Convert.ToDouble(value, CultureInfo.InvariantCulture), 0);
                    }
                    else
                    {
                        TextCell(sheet, reference, WebDataGrid.CellText(item), 0);
                    }
                }
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");
            return sheet.ToString();
        }

        private static void NumberCell(StringBuilder sheet, string reference, double value, int style)
        {
            sheet.Append("<c r=\"").Append(reference).Append('"');
            if (style != 0)
            {
                sheet.Append(" s=\"").Append(style).Append('"');
            }
            sheet.Append("><v>").Append(value.ToString("R", CultureInfo.InvariantCulture)).Append("</v></c>");
        }

        private static void TextCell(StringBuilder sheet, string reference, string text, int style)
        {
            sheet.Append("<c r=\"").Append(reference).Append("\" t=\"inlineStr\"");
            if (style != 0)
            {
                sheet.Append(" s=\"").Append(style).Append('"');
            }
            string escaped = System.Security.SecurityElement.Escape(InvalidXmlChars.Replace(text, ""));
            sheet.Append("><is><t xml:space=\"preserve\">").Append(escaped).Append("</t></is></c>");
        }

        /// <summary>A1-style reference of a zero-based column and one-based row (0, 1 = "A1"; 26, 3 = "AA3").</summary>
        private static string CellReference(int column, int row)
        {
            string letters = "";
            for (int n = column + 1; n > 0; n = (n - 1) / 26)
            {
                letters = (char)('A' + (n - 1) % 26) + letters;
            }
            return letters + row.ToString(CultureInfo.InvariantCulture);
        }

        private static void Part(ZipArchive zip, string name, string xml)
        {
            ZipArchiveEntry entry = zip.CreateEntry(name, CompressionLevel.Optimal);
            using (StreamWriter writer = new StreamWriter(entry.Open(), new UTF8Encoding(false)))
            {
                writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
                writer.Write(xml);
            }
        }
    }
}
