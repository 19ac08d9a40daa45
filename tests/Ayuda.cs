/*
 * Shared helpers for the UI tests. Inicio reloads the sample data and moves into a fresh temporary
 * folder. Abre logs in through the program's start routine and shows the chosen screen. Private
 * controls are reached by reflection, so tests can pick combo items, click buttons and read lists.
 * Cell colours, the last written workbook and any message box text are captured as data. Test
 * parallelization is switched off because every test shares one database and the process-wide
 * current directory.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Drives the screens as a user does, and reads the database through the stand-in.</summary>
    static class Ayuda
    {
        /// <summary>
        /// Computed once when the class is first used; MatrizTests and SeguimientoTests read mail
        /// files under this folder.
        /// </summary>
        public static readonly string Raiz = BuscaRaiz();

        /// <summary>
        /// Walks up from the test binaries until a folder holding database/data.sql is found; if it
        /// reaches the top without one, dir becomes null and dir.FullName throws
        /// NullReferenceException.
        /// </summary>
        static string BuscaRaiz()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "database", "data.sql")))
                dir = dir.Parent;
            return dir.FullName;
        }

        /// <summary>
        /// Read again on every call, so a connection string changed at run time (as InicioTests
        /// does) is used by the next Valor.
        /// </summary>
        static string Cadena => ConfigurationManager.ConnectionStrings["ELECCIONES2021ConnectionString"].ConnectionString;

        /// <summary>Puts the sample data back and starts in a new, empty working folder.</summary>
        public static void Inicio()
        {
            // Runs the whole script as one command and ignores the scalar it returns, so each test
            // starts from the same rows.
            Valor(File.ReadAllText(Path.Combine(Raiz, "database", "data.sql")));
            // A new folder per call keeps downloaded files and workbooks from an earlier test out
            // of Carpetas, Archivos and Libro, which all resolve relative paths against the
            // current directory.
            string carpeta = Path.Combine(Path.GetTempPath(), "sicamu-pruebas", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            Environment.CurrentDirectory = carpeta;
        }

        public static object Valor(string sql)
        {
            using (var conexion = new SqlConnection(Cadena))
            {
                conexion.Open();
                // ExecuteScalar gives the first column of the first row, or null when no row comes
                // back; the connection is closed by the using block.
                return new SqlCommand(sql, conexion).ExecuteScalar();
            }
        }

        /// <summary>Logs in through the start and shows the screen it opens.</summary>
        public static Form Abre(string pantalla, string usuario = "capturista1", string clave = "clave1")
        {
            // Arguments go to Inicia in the order screen, user, password. Inicia returns null on a
            // failed login, so tests that expect failure call it directly instead of through Abre.
            Form forma = SICAMU.Program.Inicia(new[] { pantalla, usuario, clave });
            forma.Show();
            // Lets the Load handlers and queued messages run, so the combos are already filled
            // when the test reads them.
            Application.DoEvents();
            return forma;
        }

        /// <summary>
        /// Looks up a private instance field by its exact name; a missing name makes GetField
        /// return null and the call throw, and a field of another type fails the cast.
        /// </summary>
        public static T Control<T>(Form forma, string nombre) =>
            (T)forma.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(forma);

        public static void Elige(Form forma, string combo, string texto)
        {
            var c = Control<ComboBox>(forma, combo);
            // Matches on the displayed text from GetItemText, not on the bound value; First throws
            // InvalidOperationException when no item has that text. DoEvents lets the form's
            // SelectedIndexChanged work finish before the test goes on.
            c.SelectedIndex = Enumerable.Range(0, c.Items.Count).First(i => c.GetItemText(c.Items[i]) == texto);
            Application.DoEvents();
        }

        public static List<string> Lista(Form forma, string combo)
        {
            var c = Control<ComboBox>(forma, combo);
            return c.Items.Cast<object>().Select(c.GetItemText).ToList();
        }

        /// <summary>The back colour that the grid's CellFormatting gives each cell, by row and column name.</summary>
        public static Dictionary<string, Color> Colores(DataGridView grid)
        {
            var colores = new Dictionary<string, Color>();
            // Keys look like "0/Factura". A handler added after the form's own runs last, so it
            // records the colour the form finally chose; a cell formatted twice keeps the later
            // colour.
            DataGridViewCellFormattingEventHandler anota = (s, e) => colores[e.RowIndex + "/" + grid.Columns[e.ColumnIndex].Name] = e.CellStyle.BackColor;
            grid.CellFormatting += anota;
            // Reading FormattedValue raises CellFormatting for every cell without needing the grid
            // to paint.
            foreach (DataGridViewRow fila in grid.Rows)
                foreach (DataGridViewCell celda in fila.Cells)
                    _ = celda.FormattedValue;
            // Removed so later painting does not keep writing into a dictionary already returned.
            grid.CellFormatting -= anota;
            return colores;
        }

        /// <summary>The cells of the workbook that the Excel stand-in wrote last, each as its style and text.</summary>
        public static List<List<(string Estilo, string Texto)>> Libro()
        {
            // Takes the workbook whose name sorts last; with no Libro-*.html in the working
            // folder, Last throws.
            string html = File.ReadAllText(Directory.GetFiles(".", "Libro-*.html").OrderBy(f => f).Last());
            // Non-greedy patterns without Singleline, so a row or cell that spans a line break is
            // not matched. A cell with no style attribute gives an empty Estilo.
            return Regex.Matches(html, "<tr>(.*?)</tr>").Cast<Match>()
                .Select(f => Regex.Matches(f.Groups[1].Value, "<td(?: style='([^']*)')?>(.*?)</td>").Cast<Match>()
                    .Select(c => (c.Groups[1].Value, WebUtility.HtmlDecode(c.Groups[2].Value))).ToList())
                .ToList();
        }

        /// <summary>Clicks the button and returns the text of each message box it shows, closing them.</summary>
        public static List<string> Clic(Form forma, string boton) => Mensajes(() => Control<Button>(forma, boton).PerformClick());

        /// <summary>
        /// Runs the action while a WinForms timer fires every 50 ms on the UI thread. A modal
        /// message box pumps its own message loop, so the tick still runs while the box is open.
        /// Each tick closes any open box, which lets the action continue. Texts are returned in the
        /// order the boxes appeared.
        /// </summary>
        public static List<string> Mensajes(Action accion)
        {
            var mensajes = new List<string>();
            var reloj = new Timer { Interval = 50 };
            reloj.Tick += (s, e) =>
            {
                // ToList takes a snapshot first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Reads the text from a private field of the message box form by name.
                    mensajes.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
            };
            reloj.Start();
            // Stopping and disposing in finally means no tick can fire after Mensajes returns,
            // even when the action throws.
            try { accion(); Application.DoEvents(); }
            finally { reloj.Stop(); reloj.Dispose(); }
            return mensajes;
        }
    }
}
