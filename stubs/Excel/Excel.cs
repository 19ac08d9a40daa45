// Stand-in for Microsoft.Office.Interop.Excel: Excel is a host program that can't be had here.
// Only the members that the forms call. A sheet keeps its cells' values, bold and fill colours;
// when Application.Visible becomes true the active sheet is written as an HTML table to a file
// in the working folder, and its path is printed, so that an export can be seen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPageOrientation { xlPortrait = 1, xlLandscape = 2 }
    public enum XlPaperSize { xlPaperLetter = 1 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlBorderWeight { xlThin = 2, xlMedium = -4138 }
    public enum XlColorIndex { xlColorIndexAutomatic = -4105 }

    public class Application
    {
        private bool visible;
        public Workbooks Workbooks { get; } = new Workbooks();
        public Range Cells => ((Worksheet)Workbooks.Activo.ActiveSheet).Cells;

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!value || Workbooks.Activo == null)
                    return;
                string ruta = Path.GetFullPath("Libro-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fffffff") + ".html");
                File.WriteAllText(ruta, ((Worksheet)Workbooks.Activo.ActiveSheet).Html(), Encoding.UTF8);
                Console.WriteLine("Excel: " + ruta);
            }
        }

        // Nothing runs apart from this object, so there is nothing to end.
        public void Quit() { }
    }

    public class Workbooks
    {
        internal Workbook Activo;
        /// <summary>
        /// Template is ignored in this stub, whereas in Excel it chooses the file or sheet type the
        /// new workbook starts from.
        /// </summary>
        public Workbook Add(object Template) => Activo = new Workbook();
    }

    public class Workbook
    {
        public object ActiveSheet { get; } = new Worksheet();
    }

    internal class Celda
    {
        public object Valor;
        public bool Negrita;
        public int? Color;
    }

    public class Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, Celda> Celdas = new Dictionary<Tuple<int, int>, Celda>();
        public Range Cells => new Range(this, 1, 1, int.MaxValue, int.MaxValue);
        public Range Rows => Cells;
        public Range Columns => Cells;
        public Range Range => Cells;
        public PageSetup PageSetup { get; } = new PageSetup();
        /// <summary>
        /// Only row and column numbers or two Range objects work here; an address string such as
        /// "A1", which Excel accepts, makes Convert.ToInt32 throw.
        /// </summary>
        public Range get_Range(object Cell1, object Cell2) => Cells[Cell1, Cell2];

        internal Celda Celda(int fila, int columna)
        {
            var clave = Tuple.Create(fila, columna);
            if (!Celdas.TryGetValue(clave, out Celda celda))
                Celdas[clave] = celda = new Celda();
            return celda;
        }

        internal string Html()
        {
            int filas = Celdas.Keys.Select(k => k.Item1).DefaultIfEmpty(0).Max();
            int columnas = Celdas.Keys.Select(k => k.Item2).DefaultIfEmpty(0).Max();
            var html = new StringBuilder("<html><head><meta charset='utf-8'></head><body><table border='1'>\n");
            for (int f = 1; f <= filas; f++)
            {
                html.Append("<tr>");
                for (int c = 1; c <= columnas; c++)
                {
                    Celdas.TryGetValue(Tuple.Create(f, c), out Celda celda);
                    html.Append("<td");
                    if (celda != null && (celda.Negrita || celda.Color != null))
                    {
                        html.Append(" style='");
                        if (celda.Color != null)
                        {
                            int ole = celda.Color.Value;
                            html.AppendFormat("background:#{0:X2}{1:X2}{2:X2};", ole & 0xFF, (ole >> 8) & 0xFF, (ole >> 16) & 0xFF);
                        }
                        if (celda.Negrita)
                            html.Append("font-weight:bold;");
                        html.Append("'");
                    }
                    html.Append(">").Append(WebUtility.HtmlEncode(Convert.ToString(celda?.Valor))).Append("</td>");
                }
                html.Append("</tr>\n");
            }
            return html.Append("</table></body></html>\n").ToString();
        }
    }

    /// <summary>A block of cells from (Fila1, Columna1) to (Fila2, Columna2), both included.</summary>
    public class Range
    {
        internal readonly Worksheet Hoja;
        internal readonly int Fila1, Columna1, Fila2, Columna2;

        internal Range(Worksheet hoja, int fila1, int columna1, int fila2, int columna2)
        {
            Hoja = hoja; Fila1 = fila1; Columna1 = columna1; Fila2 = fila2; Columna2 = columna2;
        }

        /// <summary>[row, column] is one cell of this range; [range, range] spans both.</summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                if (RowIndex is Range a && ColumnIndex is Range b)
                    return new Range(Hoja, Math.Min(a.Fila1, b.Fila1), Math.Min(a.Columna1, b.Columna1), Math.Max(a.Fila2, b.Fila2), Math.Max(a.Columna2, b.Columna2));
                int fila = Fila1 + Convert.ToInt32(RowIndex) - 1, columna = Columna1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(Hoja, fila, columna, fila, columna);
            }
            set { Hoja.Celda(Fila1 + Convert.ToInt32(RowIndex) - 1, Columna1 + Convert.ToInt32(ColumnIndex) - 1).Valor = value; }
        }

        public Range Cells => this;
        public Font Font => new Font(this);
        public Interior Interior => new Interior(this);
        public Borders Borders { get; } = new Borders();
        /// <summary>
        /// AutoFit changes nothing and BorderAround draws nothing in this stub, unlike Excel, which
        /// sizes the cells and outlines the range. Borders.LineStyle, Font.Size, Font.Name and
        /// PageSetup are likewise only stored and never reach the HTML.
        /// </summary>
        public object AutoFit() => true;
        public object BorderAround(object LineStyle, XlBorderWeight Weight, XlColorIndex ColorIndex, object Color) => true;

        internal IEnumerable<Celda> Todas()
        {
            for (int f = Fila1; f <= Fila2; f++)
                for (int c = Columna1; c <= Columna2; c++)
                    yield return Hoja.Celda(f, c);
        }
    }

    public class Font
    {
        private readonly Range rango;
        internal Font(Range rango) { this.rango = rango; }
        public object Size { get; set; }
        public object Name { get; set; }
        public object Bold
        {
            get { return rango.Todas().All(c => c.Negrita); }
            set { foreach (Celda c in rango.Todas()) c.Negrita = Convert.ToBoolean(value); }
        }
    }

    public class Interior
    {
        private readonly Range rango;
        internal Interior(Range rango) { this.rango = rango; }
        public object Color
        {
            get { return rango.Todas().First().Color; }
            set { foreach (Celda c in rango.Todas()) c.Color = Convert.ToInt32(value); }
        }
    }

    public class Borders
    {
        public object LineStyle { get; set; }
    }

    public class PageSetup
    {
        public XlPageOrientation Orientation { get; set; }
        public XlPaperSize PaperSize { get; set; }
        public object Zoom { get; set; }
    }
}
