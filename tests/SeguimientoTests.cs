/*
 * Drives the daily follow-up matrix for every candidate of the chosen state. The detail view shows
 * one row per grouping and accepts a date range of at most three days. The count view sums the
 * documents per candidate and has no such limit. The constructor picks the state Jalisco, so every
 * test starts from it; the Excel export colours only the count view.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsAppClienteDescarga;
using Xunit;

namespace Tests
{
    /// <summary>FormMatrizSeguimientoGlobal ("Matriz de Seguimiento Diario") as capturista1 opens it.</summary>
    public class SeguimientoTests : IDisposable
    {
        readonly Form forma;
        readonly DataGridView grid;

        public SeguimientoTests()
        {
            Ayuda.Inicio();
            forma = Ayuda.Abre("seguimiento");
            grid = Ayuda.Control<DataGridView>(forma, "GridViewMatriz");
            Ayuda.Elige(forma, "comboBoxEstado", "Jalisco");
        }

        public void Dispose() => forma.Dispose();

        /// <summary>
        /// Value.ToString throws on a null cell, so this only suits columns the query always fills.
        /// </summary>
        string[] Columna(string nombre) => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[nombre].Value.ToString()).ToArray();

        [Fact]
        public void AlCargarLlenaPeriodosYEstados()
        {
            Assert.Equal(new[] { "TODOS", "Precampaña 2021", "Campaña 2021" }, Ayuda.Lista(forma, "comboBoxPeriodo"));
            Assert.Equal(new[] { "TODOS", "Jalisco" }, Ayuda.Lista(forma, "comboBoxEstado"));
        }

        [Fact]
        public void DetalleMuestraLaMatrizDeTodosLosCandidatosDelEstado()
        {
            Assert.Empty(Ayuda.Clic(forma, "buttonConsultaCarpetas"));
            // Rows come grouped by candidate, and row 2 is AGR-0002, whose payment file is
            // missing, hence Salmon.
            Assert.Equal(24, grid.Columns.Count);
            Assert.Equal(new[] { "Ana López", "Ana López", "Ana López", "Bruno Díaz" }, Columna("Candidato"));
            Assert.Equal(new[] { "AGR-0003", "AGR-0001", "AGR-0002", "AGR-0004" }, Columna("Agrupador"));
            Assert.Equal(Color.Salmon, Ayuda.Colores(grid)["2/Pago"]);
        }

        [Fact]
        public void SoloPagosYCanceladosFiltranElDetalle()
        {
            Ayuda.Control<CheckBox>(forma, "checkBoxCancelados").Checked = true;
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Assert.Contains("AGR-0005", Columna("Agrupador"));
            // Solo pagos keeps AGR-0003, AGR-0001 and AGR-0004 and drops the other groupings.
            Ayuda.Control<CheckBox>(forma, "checkBoxSoloPagos").Checked = true;
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Assert.Equal(new[] { "AGR-0003", "AGR-0001", "AGR-0004" }, Columna("Agrupador"));
        }

        [Fact]
        public void ElDetalleNoPasaDeTresDiasYElResumenSi()
        {
            // A ten-day range is refused in the detail view and leaves the grid empty, while the
            // count view accepts the same range.
            Ayuda.Control<DateTimePicker>(forma, "dateTimePickerFechaInicial").Value = DateTime.Today.AddDays(-10);
            Assert.Equal(new[] { "Solo se permiten rangos de consulta de maximo 3 dias..." }, Ayuda.Clic(forma, "buttonConsultaCarpetas"));
            Assert.Equal(0, grid.Rows.Count);
            Ayuda.Control<RadioButton>(forma, "radioButtonConteo").Checked = true;
            Assert.Empty(Ayuda.Clic(forma, "buttonConsultaCarpetas"));
            Assert.Equal(new[] { "4", "1" }, Columna("Agrupadores"));
        }

        [Fact]
        public void ResumenSumaLosDocumentosPorCandidato()
        {
            // Seven extra photo files on record 1 bring the first candidate's Imagen/Foto total to
            // 10.
            Ayuda.Valor("INSERT INTO RegistroArchivos SELECT 100 + n, 1, 178, 'foto-' || n || '.jpg', '', false FROM generate_series(1, 7) n");
            Ayuda.Control<RadioButton>(forma, "radioButtonConteo").Checked = true;
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Assert.Equal(new[] { "Estado", "Distrito", "Candidato", "Agrupadores", "Aviso Contr", "Factura" }, grid.Columns.Cast<DataGridViewColumn>().Take(6).Select(c => c.Name));
            Assert.Equal(new[] { "Ana López", "Bruno Díaz" }, Columna("Candidato"));
            Assert.Equal(new[] { "3", "1" }, Columna("Agrupadores"));
            Assert.Equal(new[] { "10", "1" }, Columna("Imagen/Foto"));
            Assert.Equal(Color.GreenYellow, Ayuda.Colores(grid)["0/Imagen/Foto"]);
            Assert.Equal(new[] { "-1", "-1" }, Columna("Audio/Video"));
        }

        [Fact]
        public void ExcelColoreaSoloElResumen()
        {
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Ayuda.Clic(forma, "buttonExcel");
            // Rows after the header carry no style when the detail view is exported.
            Assert.DoesNotContain(Ayuda.Libro().Skip(1).SelectMany(f => f), c => c.Estilo != "");
            Ayuda.Control<RadioButton>(forma, "radioButtonConteo").Checked = true;
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Ayuda.Clic(forma, "buttonExcel");
            var libro = Ayuda.Libro();
            Assert.Equal(("background:#ADFF2F;", "3"), libro[1][5]);
            // A counted cell with no colour rule exports with an empty style.
            Assert.Equal(("", "1"), libro[2][3]);
        }

        [Fact]
        public void ElAvisoPorCorreoSaltaLasDireccionesVacias()
        {
            // A trailing semicolon leaves an empty capturista entry and the supervisor is blank;
            // the mail must skip both, giving one recipient and no Cc line.
            Ayuda.Valor("UPDATE CorreoAviso SET Capturista = 'capturista.ana@example.com;', Supervisor = '' WHERE IdCandidato = 1");
            Ayuda.Elige(forma, "comboBoxCandidato", "Ana López");
            var correo = new DirectoryInfo(Path.Combine(Ayuda.Raiz, "run", "correo"));
            var antes = correo.GetFiles().Length;
            // ccorreo is called directly with the two last arguments empty, and no message box is
            // expected.
            Assert.Empty(Ayuda.Mensajes(() => ((FormMatrizSeguimientoGlobal)forma).ccorreo("Aviso", "<p>Matriz</p>", "", "")));
            Assert.Equal(antes + 1, correo.GetFiles().Length);
            string texto = File.ReadAllText(correo.GetFiles().OrderBy(f => f.Name).Last().FullName);
            Assert.Contains("To: capturista.ana@example.com\r\n", texto);
            Assert.DoesNotContain("Cc:", texto);
        }
    }
}
