/*
 * Drives the detailed evidence matrix screen as capturista1. The summary view shows one row per
 * grouping, with a count per document type and a colour for each count. The detailed view lists
 * the files themselves. The grid can be exported to a coloured workbook or mailed to the
 * candidate's capturistas. Consulta chooses the state before the candidate, because choosing a
 * state refills the candidate list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>FormMatrizDetallada as capturista1 sees it.</summary>
    public class MatrizTests : IDisposable
    {
        readonly Form forma;
        readonly DataGridView grid;

        public MatrizTests()
        {
            Ayuda.Inicio();
            forma = Ayuda.Abre("matriz");
            grid = Ayuda.Control<DataGridView>(forma, "GridViewMatriz");
        }

        public void Dispose() => forma.Dispose();

        /// <summary>
        /// The query must show no message box, otherwise a later assertion would read a grid the
        /// query never filled.
        /// </summary>
        void Consulta(string candidato = "Ana López")
        {
            Ayuda.Elige(forma, "comboBoxEstado", "Jalisco");
            Ayuda.Elige(forma, "comboBoxCandidato", candidato);
            Assert.Empty(Ayuda.Clic(forma, "buttonConsultaCarpetas"));
        }

        /// <summary>
        /// Single throws when a grouping is missing or appears twice.
        /// </summary>
        DataGridViewRow Fila(string agrupador) => grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["Agrupador"].Value == agrupador);

        [Fact]
        public void AlCargarLlenaPeriodosYEstadosYElEstadoCargaSusCandidatos()
        {
            Assert.Equal(new[] { "TODOS", "Precampaña 2021", "Campaña 2021" }, Ayuda.Lista(forma, "comboBoxPeriodo"));
            Assert.Equal(new[] { "TODOS", "Jalisco" }, Ayuda.Lista(forma, "comboBoxEstado"));
            Assert.Equal(new[] { "TODOS", "Ana López", "Bruno Díaz" }, Ayuda.Lista(forma, "comboBoxCandidato"));
            Ayuda.Elige(forma, "comboBoxCandidato", "Ana López");
            Assert.Empty(Ayuda.Clic(forma, "buttonConsultaCarpetas"));
            // A query with only the candidate chosen already returns the three groupings.
            Assert.Equal(3, grid.Rows.Count);
            Consulta();
            // Choosing the state again clears the grid and refills the candidate list.
            Ayuda.Elige(forma, "comboBoxEstado", "TODOS");
            Ayuda.Elige(forma, "comboBoxEstado", "Jalisco");
            Assert.Equal(new[] { "TODOS", "Ana López", "Bruno Díaz" }, Ayuda.Lista(forma, "comboBoxCandidato"));
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void ResumenMuestraLaMatrizDelCandidatoConSusColores()
        {
            // Adds nine more files of one document type to record 1, so its Factura count reaches
            // 10.
            Ayuda.Valor("INSERT INTO RegistroArchivos SELECT 100 + n, 1, 173, 'factura-' || n || '.pdf', '', false FROM generate_series(1, 9) n");
            Consulta();
            Assert.Equal(22, grid.Columns.Count);
            Assert.Equal(new[] { "AGR-0001", "AGR-0002", "AGR-0003" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Agrupador"].Value).OrderBy(a => a));
            var fila = Fila("AGR-0001");
            // Cells 3 to 9 hold the counts; -1 stands for a document type the record does not use.
            Assert.Equal(new object[] { 0, 10, 1, 1, 1, -1, 2 }, Enumerable.Range(3, 7).Select(i => fila.Cells[i].Value));
            var colores = Ayuda.Colores(grid);
            // In these expectations a positive count is GreenYellow, zero is Salmon and -1 is left
            // White.
            Assert.Equal(Color.GreenYellow, colores[fila.Index + "/Factura"]);
            Assert.Equal(Color.Salmon, colores[fila.Index + "/Aviso Contr"]);
            Assert.Equal(Color.White, colores[fila.Index + "/Audio/Video"]);
            Assert.Equal(Color.Salmon, colores[Fila("AGR-0002").Index + "/Pago"]);
        }

        [Fact]
        public void SinCandidatoPideCapturarlo()
        {
            Ayuda.Elige(forma, "comboBoxEstado", "Jalisco");
            Assert.Equal(new[] { "Favor de capturar el Candidato..." }, Ayuda.Clic(forma, "buttonConsultaCarpetas"));
            Assert.Equal(0, grid.Rows.Count);
        }

        [Fact]
        public void DetalladoListaLosArchivosYDeshabilitaElCorreo()
        {
            // The detailed view turns off mailing and shows seven columns, one row per file. The
            // deleted pago-0002.pdf is left out.
            Ayuda.Control<RadioButton>(forma, "radioButtonDetallado").Checked = true;
            Consulta();
            Assert.False(Ayuda.Control<Button>(forma, "buttonEnviarCorreo").Enabled);
            Assert.Equal(new[] { "CONCEPTO", "Tipo de Gasto", "Agrupador", "Documento", "Archivo", "Fecha", "Importe" },
                grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            Assert.Equal(14, grid.Rows.Count);
            Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["Archivo"].Value == "pago-0002.pdf");
            // Switching back to the summary empties the grid, and mailing from an empty grid shows
            // no message.
            Ayuda.Control<RadioButton>(forma, "radioButtonResumen").Checked = true;
            Assert.Equal(0, grid.Rows.Count);
            Assert.Empty(Ayuda.Clic(forma, "buttonEnviarCorreo"));
        }

        [Fact]
        public void ExcelLlevaLaRejillaAUnLibroColoreado()
        {
            Consulta();
            Ayuda.Clic(forma, "buttonExcel");
            var libro = Ayuda.Libro();
            // One header row plus the three groupings; the header cells are bold.
            Assert.Equal(4, libro.Count);
            Assert.Equal("Factura", libro[0][4].Texto);
            Assert.Contains("font-weight:bold", libro[0][4].Estilo);
            var fila = libro.Single(f => f[2].Texto == "AGR-0002");
            // The workbook repeats the grid colours as background styles, and a -1 cell has no
            // style.
            Assert.Equal(("background:#FA8072;", "0"), fila[3]);
            Assert.Equal(("background:#ADFF2F;", "1"), fila[4]);
            Assert.Equal(("background:#FA8072;", "0"), fila[6]);
            Assert.Equal(("", "-1"), fila[8]);
        }

        [Fact]
        public void EnvioDeAvisosMandaLaMatrizALosCapturistasConCopiaAlSupervisor()
        {
            Consulta();
            // Sent mail lands as files in run/correo under the root, so the count before and after
            // shows exactly one new message.
            var correo = new DirectoryInfo(Path.Combine(Ayuda.Raiz, "run", "correo"));
            var antes = correo.GetFiles().Length;
            Assert.Equal(new[] { " Correo de reporte de evidencias enviado......" }, Ayuda.Clic(forma, "buttonEnviarCorreo"));
            var archivo = correo.GetFiles().OrderBy(f => f.Name).Last();
            Assert.Equal(antes + 1, correo.GetFiles().Length);
            string texto = File.ReadAllText(archivo.FullName);
            Assert.Contains("To: capturista.ana@example.com, apoyo.ana@example.com\r\n", texto);
            Assert.Contains("Cc: supervisor.jalisco@example.com\r\n", texto);
            // The body starts after the first blank line and is base64 of UTF-8; its line breaks
            // are removed before decoding.
            string cuerpo = Encoding.UTF8.GetString(Convert.FromBase64String(texto.Substring(texto.IndexOf("\r\n\r\n")).Replace("\r\n", "")));
            Assert.Contains("Para el candidato : Ana López", cuerpo);
            Assert.Contains("<td align='left' valign='top'>AGR-0001</td><td align='left' valign='top' bgcolor='Salmon' >0</td>"
                + "<td align='left' valign='top'  bgcolor='GreenYellow' >1</td>", cuerpo);
        }
    }
}
