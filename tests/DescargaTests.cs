/*
 * Drives the evidence download screen, logged in as capturista1. The filter combos cascade, and
 * Consultar fills the grid with one row per record. Checked rows can then be downloaded to disk,
 * marked as sent to the INE, exercised against the budget, or closed. Each test gets a freshly
 * loaded database and a new form, and Dispose releases it. Grid cells are read by position: 0 is
 * the check box, 2 the grouping, 4 the date, 9 the spending type, 14 the INE flag and 15 the
 * status.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>FormDescargaEvidencias as capturista1 (candidates Ana López and Bruno Díaz) sees it.</summary>
    public class DescargaTests : IDisposable
    {
        readonly Form forma;
        readonly DataGridView grid;

        public DescargaTests()
        {
            Ayuda.Inicio();
            forma = Ayuda.Abre("descarga");
            grid = Ayuda.Control<DataGridView>(forma, "dataGridViewDescargaArchivos");
        }

        public void Dispose() => forma.Dispose();

        /// <summary>
        /// Value.ToString throws if a grouping cell is null.
        /// </summary>
        string[] Carpetas() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value.ToString()).ToArray();

        /// <summary>Checks the rows of these groupings and clears the others, as a user clicks them.</summary>
        void Marca(params string[] agrupadores)
        {
            // Sets every row, so marks left from an earlier call are cleared; writing Value
            // directly raises no click events.
            foreach (DataGridViewRow r in grid.Rows)
                r.Cells[0].Value = agrupadores.Contains(r.Cells[2].Value.ToString());
        }

        /// <summary>
        /// Folder where the download of one grouping is expected, made by combining the working
        /// folder with C:, Evidencias and the grouping.
        /// </summary>
        static string Carpeta(string agrupador) => Path.Combine(Environment.CurrentDirectory, "C:", "Evidencias", agrupador);

        static string[] Archivos(string agrupador) =>
            Directory.GetFiles(Carpeta(agrupador)).Select(Path.GetFileName).OrderBy(n => n).ToArray();

        [Fact]
        public void AlCargarLlenaLosCombosYCadaCambioRellenaLosDeAbajo()
        {
            Assert.Equal(new[] { "TODOS", "Precampaña 2021", "Campaña 2021" }, Ayuda.Lista(forma, "comboBoxPeriodo"));
            Assert.Equal(new[] { "TODOS", "Diputación Local", "Presidencia Municipal" }, Ayuda.Lista(forma, "comboBoxCandidatura"));
            Assert.Equal(new[] { "TODOS", "Jalisco" }, Ayuda.Lista(forma, "comboBoxEstado"));
            Assert.Equal(new[] { "TODOS", "Distrito 01 Jalisco", "Distrito 02 Jalisco" }, Ayuda.Lista(forma, "comboBoxDistrito"));
            Assert.Equal(new[] { "TODOS", "Ana López", "Bruno Díaz" }, Ayuda.Lista(forma, "comboBoxCandidato"));

            // Each choice refills only the combos below it: district narrows the candidates,
            // candidate gives the concepts, and concept gives the spending types.
            Ayuda.Elige(forma, "comboBoxDistrito", "Distrito 02 Jalisco");
            Assert.Equal(new[] { "TODOS", "Bruno Díaz" }, Ayuda.Lista(forma, "comboBoxCandidato"));
            Ayuda.Elige(forma, "comboBoxCandidato", "Bruno Díaz");
            Assert.Equal(new[] { "TODOS", "Propaganda" }, Ayuda.Lista(forma, "comboBoxConcepto"));
            Ayuda.Elige(forma, "comboBoxConcepto", "Propaganda");
            Assert.Equal(new[] { "TODOS", "Espectaculares", "Volantes" }, Ayuda.Lista(forma, "comboBoxTipoGasto"));
            Ayuda.Elige(forma, "comboBoxTipoGasto", "Volantes");
            Assert.Equal(new[] { "TODOS", "Aviso Contr", "Factura", "XML", "Pago", "Imagen/Foto", "Otros", "Acuse" }, Ayuda.Lista(forma, "comboBoxDocumento"));
        }

        [Fact]
        public void ConsultarLlenaLaRejillaConLosRegistrosDeLosFiltros()
        {
            // A successful query shows no message box.
            Assert.Empty(Ayuda.Clic(forma, "buttonConsultaCarpetas"));
            Assert.Equal(new[] { "AGR-0001", "AGR-0002", "AGR-0003", "AGR-0004" }, Carpetas());
            // Sixteen columns exist, but only the nine listed headers are visible.
            Assert.Equal(16, grid.Columns.Count);
            Assert.Equal(new[] { "", "Carpeta", "Fecha", "Tipo de Gasto", "Concepto", "Candidato", "Importe", "Cargado INE", "Estatus" },
                grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
            // The sample records are dated today and shown as dd/MM/yyyy.
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), grid.Rows[0].Cells[4].FormattedValue);
            Assert.Equal("Volantes", grid.Rows[1].Cells[9].Value);

            Ayuda.Elige(forma, "comboBoxConcepto", "Eventos Políticos");
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Assert.Equal(new[] { "AGR-0003" }, Carpetas());
        }

        [Fact]
        public void LosCanceladosYLasFechasDecidenQueRegistrosEntran()
        {
            Ayuda.Control<CheckBox>(forma, "checkBoxCancelados").Checked = true;
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            // Cancelled records are included only with the box checked; AGR-0005 is the cancelled
            // one.
            Assert.Equal(new[] { "AGR-0001", "AGR-0002", "AGR-0003", "AGR-0004", "AGR-0005" }, Carpetas());
            Assert.Equal("CANCELADO", grid.Rows[4].Cells[15].Value);

            // A range ending yesterday leaves out today's records, leaving only AGR-0006.
            Ayuda.Control<DateTimePicker>(forma, "dateTimePickerFechaInicial").Value = DateTime.Today.AddDays(-10);
            Ayuda.Control<DateTimePicker>(forma, "dateTimePickerFechaFinal").Value = DateTime.Today.AddDays(-1);
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Assert.Equal(new[] { "AGR-0006" }, Carpetas());
        }

        [Fact]
        public void ElAgrupadorTraeLosRegistrosDeEseAgrupadorSiElUsuarioLosVe()
        {
            // AGR-0006 comes back although it lies outside the default dates, while AGR-0007, not
            // visible to this user, gives an empty grid.
            Ayuda.Control<TextBox>(forma, "textBoxAgrupador").Text = "AGR-0006";
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Assert.Equal(new[] { "AGR-0006" }, Carpetas());
            Assert.Equal("SI", grid.Rows[0].Cells[14].Value);

            Ayuda.Control<TextBox>(forma, "textBoxAgrupador").Text = "AGR-0007";
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Assert.Empty(Carpetas());
        }

        [Fact]
        public void LaCasillaDelEncabezadoMarcaYDesmarcaTodo()
        {
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            var casilla = Ayuda.Control<CheckBox>(forma, "HeaderCheckBox");
            // Invokes the protected OnMouseClick to raise MouseClick as a real click would.
            // Checked is set first because the grid follows the box's state.
            var clic = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
            casilla.Checked = true;
            clic.Invoke(casilla, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(true, r.Cells[0].Value));
            casilla.Checked = false;
            clic.Invoke(casilla, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(false, r.Cells[0].Value));
        }

        [Fact]
        public void DescargarEscribeLosArchivosDeCadaRegistroMarcado()
        {
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            // Only the checked groupings get a folder, so AGR-0003 must not appear on disk.
            Marca("AGR-0001", "AGR-0002");
            Ayuda.Clic(forma, "buttonDescargar");
            Assert.Equal(new[] { "contrato-0001.pdf", "factura-0001.pdf", "factura-0001.xml", "foto-0001a.jpg", "foto-0001b.jpg", "pago-0001.pdf", "permiso-0001.pdf" },
                Archivos("AGR-0001"));
            // Each file holds the text stored for it, here "Evidencia" followed by the file name.
            Assert.Equal("Evidencia pago-0001.pdf", File.ReadAllText(Path.Combine(Carpeta("AGR-0001"), "pago-0001.pdf")));
            Assert.Contains("pago-0002.pdf", Archivos("AGR-0002"));
            Assert.False(Directory.Exists(Carpeta("AGR-0003")));
        }

        [Fact]
        public void SinIncluirEliminadosNoSeDescarganLosArchivosBorrados()
        {
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            // With deleted files excluded, AGR-0002 loses pago-0002.pdf, which the previous test
            // saw downloaded.
            Ayuda.Control<CheckBox>(forma, "CheckBoxBorrados").Checked = false;
            Marca("AGR-0002");
            Ayuda.Clic(forma, "buttonDescargar");
            Assert.Equal(new[] { "factura-0002.pdf", "factura-0002.xml", "foto-0002.jpg" }, Archivos("AGR-0002"));
        }

        [Fact]
        public void MarcarEnviadosAlIneMarcaCadaRegistroConUnMensajeYRecarga()
        {
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Marca("AGR-0001", "AGR-0003");
            // One box per marked record; afterwards the grid is reloaded, so column 14 shows SI
            // for the first and third rows.
            var mensajes = Ayuda.Clic(forma, "buttonINE");
            Assert.Equal(Enumerable.Repeat("Registro marcado como enviado al INE satisfactoriamente...", 2), mensajes);
            Assert.Equal(new[] { "SI", "NO", "SI", "NO" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[14].Value));
            Assert.Equal(2L, Ayuda.Valor("SELECT count(*) FROM registromatriz WHERE cargadoine AND idregistromatriz IN (1, 3)"));
        }

        [Fact]
        public void EjercerPresupuestoEjerceElImporteUnaSolaVez()
        {
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Marca("AGR-0001");
            // A second exercise of the same record adds nothing, so the budget's ejercido stays at
            // the 15000 of that record.
            Assert.Equal(new[] { "El presupuesto ha sido ejercido satisfactoriamente..." }, Ayuda.Clic(forma, "buttonEjercer"));
            Assert.Equal("EJERCIDO", grid.Rows[0].Cells[15].Value);
            Marca("AGR-0001");
            Ayuda.Clic(forma, "buttonEjercer");
            Assert.Equal(15000.00m, Ayuda.Valor("SELECT ejercido FROM presupuesto WHERE idestado = 1 AND iddistrito = 101 AND idevento = 11"));
        }

        /// <summary>
        /// Each grouping fails for a different reason: missing documents, a zero import, or too
        /// little budget.
        /// </summary>
        [Theory]
        [InlineData("AGR-0002", "Para ejercer el registro es obligatorio que el agrupador tenga todos los documentos que se requieren...")]
        [InlineData("AGR-0003", "El Importe del Gasto es 0. Favor de capturar el Importe del Gasto...")]
        [InlineData("AGR-0004", "Por falta de suficiencia presupuestal, no es posible ejercer el Importe del Gasto. Favor de verificar la suficiencia presupuestal para el concepto...")]
        public void EjercerRechazaLoQueNoProcede(string agrupador, string mensaje)
        {
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Marca(agrupador);
            Assert.Equal(new[] { mensaje }, Ayuda.Clic(forma, "buttonEjercer"));
            // A refused exercise changes neither the record nor the budget.
            Assert.Equal(0L, Ayuda.Valor("SELECT count(*) FROM registromatriz WHERE ejercido"));
            Assert.Equal(0m, Ayuda.Valor("SELECT sum(ejercido) FROM presupuesto"));
        }

        [Fact]
        public void ElCierreBorraLasEvidenciasYRegistraElCierreDelUsuario()
        {
            Ayuda.Clic(forma, "buttonConsultaCarpetas");
            Marca("AGR-0001");
            Ayuda.Clic(forma, "buttonDescargar");
            // After a download, closing deletes the whole Evidencias folder and stamps fechacierre
            // on user 1.
            Assert.Equal(new[] { "El cierre se realizó satisfactoriamente..." }, Ayuda.Clic(forma, "buttonCierreCamp"));
            Assert.False(Directory.Exists(Path.Combine(Environment.CurrentDirectory, "C:", "Evidencias")));
            Assert.Equal(1L, Ayuda.Valor("SELECT count(*) FROM usuario WHERE fechacierre IS NOT NULL AND idusuario = 1"));
        }

        [Fact]
        public void SinCarpetaDeEvidenciasElCierreNoHaceNada()
        {
            // With no evidence folder yet, closing shows nothing and records no closing.
            Assert.Empty(Ayuda.Clic(forma, "buttonCierreCamp"));
            Assert.Equal(0L, Ayuda.Valor("SELECT count(*) FROM usuario WHERE fechacierre IS NOT NULL"));
        }

        [Fact]
        public void CerrarCierraLaPantalla()
        {
            // Clicking Cerrar disposes the form; the later Dispose on an already disposed form
            // does no harm.
            Ayuda.Clic(forma, "buttonCerrar");
            Assert.True(forma.IsDisposed);
        }
    }
}
