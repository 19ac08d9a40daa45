/*
 * Calls ClaseDownLoad directly against the freshly loaded sample data. Budget and ceiling loads
 * follow a fixed sequence: stage the table, validate it, read the validation, then commit. After
 * the commit the staging table is empty. SAT results are saved so that a repeated RFC takes the
 * new values. Password change, the closing switch, the agenda filter and the budget screen lists
 * are also checked. xUnit builds a new instance per test, so the constructor reloads the data each
 * time.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using WindowsFormsAppClienteDescarga;
using Xunit;

namespace Tests
{
    /// <summary>The ClaseDownLoad calls that the larger program's other screens make.</summary>
    public class ClaseDownLoadTests
    {
        readonly ClaseDownLoad datos = new ClaseDownLoad();

        public ClaseDownLoadTests() { Ayuda.Inicio(); }

        /// <summary>
        /// Column types come from the name alone: Importe and Techo are decimal, names starting
        /// with Id are int, all others are string. A column named Monto therefore holds text, which
        /// the rejected-load test relies on.
        /// </summary>
        static DataTable Tabla(string[] columnas, params object[][] filas)
        {
            var tabla = new DataTable();
            foreach (var c in columnas)
                tabla.Columns.Add(c, c == "Importe" || c == "Techo" ? typeof(decimal) : c.StartsWith("Id") ? typeof(int) : typeof(string));
            foreach (var f in filas)
                tabla.Rows.Add(f);
            return tabla;
        }

        static DataTable Presupuesto(params object[][] filas) => Tabla(new[] { "IdEstado", "IdDistrito", "IdConcepto", "IdEvento", "Importe" }, filas);

        static object[] Fila(DataTable tabla, int i) => tabla.Rows[i].ItemArray;

        [Fact]
        public void UnPresupuestoSeCargaValidaYQuedaCargado()
        {
            // Staging comes first; ValidaCargaPPto works on what was staged, not on the table
            // passed here.
            datos.CargaExcelPPto(Presupuesto(new object[] { 2, 202, 2, 21, 7000.50m }));
            datos.ValidaCargaPPto();
            // A row that passes shows true and a DBNull observation after the original five
            // values.
            Assert.Equal(new object[] { 2, 202, 2, 21, 7000.50m, true, System.DBNull.Value }, Fila(datos.fnCargaValidacionPPto(), 0));
            datos.CargaPptoValidado();
            // Committing moves the rows out of staging, so the validation table reads empty
            // afterwards.
            Assert.Empty(datos.fnCargaValidacionPPto().Rows);
            // The loaded 7000.50 appears twice, with 0 between, after the names of state,
            // district, concept and event. Empty strings leave the last two filters open.
            Assert.Equal(new object[] { "Nuevo León", "Distrito 02 Nuevo León", "Eventos Políticos", "Renta de Salón", 7000.50m, 0m, 7000.50m },
                Fila(datos.fnPPtoCargado("2", "202", "", ""), 0));
        }

        [Fact]
        public void LaValidacionDelPresupuestoDiceQueFilaNoProcedeYPorQue()
        {
            // Each row breaks one rule: state 9 does not exist, which also makes its district
            // unknown; district 201 is not in state 1; event 21 is not of concept 1; the import is
            // zero; two rows repeat one key; only the last row is valid.
            datos.CargaExcelPPto(Presupuesto(
                new object[] { 9, 101, 1, 11, 100m },
                new object[] { 1, 201, 1, 11, 100m },
                new object[] { 1, 101, 1, 21, 100m },
                new object[] { 1, 101, 1, 12, 0m },
                new object[] { 1, 102, 2, 21, 100m },
                new object[] { 1, 102, 2, 21, 200m },
                new object[] { 1, 101, 1, 11, 60000m }));
            datos.ValidaCargaPPto();
            var validacion = datos.fnCargaValidacionPPto();
            // Several failures on one row are joined with "; ", and both copies of a repeated key
            // are flagged.
            Assert.Equal(new object[] { "Estado desconocido; Distrito desconocido", "Distrito desconocido", "Tipo de gasto desconocido",
                "El importe debe ser mayor a 0", "Registro repetido en la carga", "Registro repetido en la carga", System.DBNull.Value },
                validacion.Rows.Cast<DataRow>().Select(r => r["Observaciones"]));
            datos.CargaPptoValidado();
            var cargado = datos.fnPPtoCargado("1", "", "", "");
            // Five rows come back for state 1, with the loaded 60000 first and 10000 from the
            // sample data second.
            Assert.Equal(5, cargado.Rows.Count);
            Assert.Equal(60000m, cargado.Rows[0]["Presupuesto"]);
            Assert.Equal(10000m, cargado.Rows[1]["Presupuesto"]);
        }

        [Fact]
        public void UnTechoSeCargaValidaYQuedaCargado()
        {
            // The second row has a negative ceiling, which validation rejects.
            var techos = Tabla(new[] { "IdEstado", "IdDistrito", "Techo" }, new object[] { 2, 202, 45000m }, new object[] { 2, 201, -1m });
            datos.CargaExcelPPtoTechos(techos);
            datos.ValidaCargaPPtoTechos();
            Assert.Equal(new object[] { System.DBNull.Value, "El techo debe ser mayor a 0" },
                datos.fnCargaValidacionPPtoTecho().Rows.Cast<DataRow>().Select(r => r["Observaciones"]));
            datos.CargaPptoValidadoTecho();
            // District 01 shows 90000 from the sample data; only the valid district 02 row was
            // committed.
            Assert.Equal(new object[] { "Nuevo León", "Distrito 01 Nuevo León", 90000m }, Fila(datos.fnPPtoCargadoTecho("2", ""), 0));
            Assert.Equal(new object[] { "Nuevo León", "Distrito 02 Nuevo León", 45000m }, Fila(datos.fnPPtoCargadoTecho("2", ""), 1));
        }

        [Fact]
        public void LosResultadosDelSatSeGuardanYUnRfcRepetidoTomaLosNuevos()
        {
            var columnas = new[] { "RFC", "Nombre", "Estatus" };
            // Two calls with one RFC in common: the second call replaces name and status rather
            // than adding a row, so the count stays at 2.
            datos.ActualizaRFCSAT(Tabla(columnas, new object[] { "LOAA800101AB1", "Ana López", "Activo" }, new object[] { "DIAB750505CD2", "Bruno Díaz", "Activo" }));
            datos.ActualizaRFCSAT(Tabla(columnas, new object[] { "LOAA800101AB1", "Ana López Ruiz", "Cancelado" }));
            Assert.Equal(2L, Ayuda.Valor("SELECT count(*) FROM validarfc"));
            Assert.Equal("Ana López Ruiz|Cancelado", Ayuda.Valor("SELECT nombre || '|' || estatus FROM validarfc WHERE rfc = 'LOAA800101AB1'"));
        }

        [Fact]
        public void UnaCargaQueElServidorRechazaLanzaElError()
        {
            // The server rejects text in a numeric column and a null RFC, and the SqlException
            // reaches the caller rather than being swallowed.
            Assert.Throws<SqlException>(() => datos.CargaExcelPPto(Tabla(new[] { "IdEstado", "IdDistrito", "IdConcepto", "IdEvento", "Monto" }, new object[] { 1, 101, 1, 11, "mil" })));
            Assert.Throws<SqlException>(() => datos.ActualizaRFCSAT(Tabla(new[] { "RFC", "Nombre", "Estatus" }, new object[] { null, "Sin RFC", "Activo" })));
        }

        [Fact]
        public void TrasCambiarLaContrasenaSoloValeLaNueva()
        {
            // User id 1 is capturista1, the account Ayuda.Abre logs in with by default.
            datos.fnActualizaPw(1, "nueva");
            Assert.Equal("capturista1", datos.fnValidaUsuario("capturista1", "nueva").Rows[0]["Usuario"]);
            Assert.Empty(datos.fnValidaUsuario("capturista1", "clave1").Rows);
        }

        [Fact]
        public void ElInterruptorDeCierreLeeElValorDelParametro()
        {
            // Returns the parameter value stored for each id.
            Assert.Equal(1, datos.fnHabilitaCierre(1));
            Assert.Equal(3, datos.fnHabilitaCierre(2));
        }

        [Fact]
        public void LaAgendaFiltraLosAgrupadores()
        {
            Assert.Equal(new[] { "AGR-0006", "AGR-0001", "AGR-0002", "AGR-0003" },
                datos.fnCargaAgendaCandidato("1", "", "1").Rows.Cast<DataRow>().Select(r => r["Agrupador"]));
            Assert.Equal(new[] { "AGR-0007" }, datos.fnCargaAgendaCandidato("2", "1", "").Rows.Cast<DataRow>().Select(r => r["Agrupador"]));
            Assert.Empty(datos.fnCargaAgendaCandidato("2", "2", "").Rows);
        }

        [Fact]
        public void LasListasDeLaPantallaDePresupuesto()
        {
            string[] Lista(DataTable t, string columna) => t.Rows.Cast<DataRow>().Select(r => r[columna].ToString()).ToArray();
            Assert.Equal(new[] { "TODOS", "Ana López", "Bruno Díaz", "Carla Méndez" }, Lista(datos.fnCargaCandidatoPresupuesto(), "Candidato"));
            Assert.Equal(new[] { "TODOS", "Propaganda" }, Lista(datos.fnCargaConceptoDistrito("102"), "Concepto"));
            Assert.Equal(new[] { "TODOS", "Eventos Políticos" }, Lista(datos.fnCargaConceptoDistritoPPtal("201"), "Concepto"));
            Assert.Equal(new[] { "TODOS", "Espectaculares", "Volantes" }, Lista(datos.fnCargaEventoDistrito("1", "101"), "Evento"));
        }
    }
}
