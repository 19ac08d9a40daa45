using System;
using System.Data;
using System.Data.SqlClient;
using Excel = Microsoft.Office.Interop.Excel;

namespace WindowsFormsAppClienteDescarga
{
    class ClaseDownLoad
    {
            /// <summary>
            /// Read once when an instance is constructed. If no connection string with this name is
            /// configured, the indexer yields null and ToString throws, so construction itself
            /// fails. Only the methods that create their own SqlConnection use this field; those
            /// going through ConexionDatos do not.
            /// </summary>
            private string CadenaConexion = System.Configuration.ConfigurationManager.ConnectionStrings["ELECCIONES2021ConnectionString"].ToString();

        /// <summary>
        /// Returns the rows of spIdentificadoresArchivo for one matrix record, with
        /// pIncluyeBorrados sent as an int whose meaning is left to the procedure. Any exception
        /// yields null, so a null result and an empty table mean different things.
        /// </summary>
        public DataTable fnCargaArchivosMatriz(int pIdRegistroMatriz, int pIncluyeBorrados)
        {
            // The connection comes from ConexionDatos rather than CadenaConexion, so this query
            // runs on whatever connection that class supplies.
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("spIdentificadoresArchivo", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                // The adapter wraps the command before its parameters are added. That order works
                // because Fill reads the command's parameters only when it runs.
                SqlDataAdapter da = new SqlDataAdapter(comm);
                comm.Parameters.AddWithValue("@pIdRegistroMatriz", pIdRegistroMatriz);
                comm.Parameters.AddWithValue("@pIncluyeBorrados", pIncluyeBorrados);
                DataTable dt = new DataTable();
                // Fill opens the command's connection if it is closed and closes it again
                // afterwards. A connection that was already open is left open.
                da.Fill(dt);
                return dt;
            }
            catch (Exception ex) { return null; }
        }

        /// <summary>
        /// Runs spMatrizDetallada with six filters and returns its rows, or null on any failure.
        /// The dates travel as strings, so AddWithValue sends them as text, and the procedure's
        /// declared parameter types decide which formats convert.
        /// </summary>
        public DataTable fnCargaMatriz(int pIdCandidato, string pIdPeriodo, string pFechaInicial, string pFechaFinal, int Estatus, int pIdEstado) {

            // The using block disposes the connection on every path out, including the null return
            // from the catch.
            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spMatrizDetallada", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdCandidato", pIdCandidato);
                    comm.Parameters.AddWithValue("@pIdPeriodo", pIdPeriodo);
                    comm.Parameters.AddWithValue("@pFechaInicial", pFechaInicial);
                    comm.Parameters.AddWithValue("@pFechaFinal", pFechaFinal);
                    // The C# argument is Estatus but the procedure receives @pEstatus. Here and in
                    // the sibling methods, the name on the command, not the argument name, is what
                    // the procedure binds.
                    comm.Parameters.AddWithValue("@pEstatus", Estatus);
                    // pIdEstado is an int here, so it goes as an integer parameter. The
                    // Seguimiento and Resumen variants pass a string under the same name.
                    comm.Parameters.AddWithValue("@pIdEstado", pIdEstado);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Takes the filters of fnCargaMatriz without the state and sends them to
        /// spMatrizResumenDetallada. Returns its rows, or null when anything throws.
        /// </summary>
        public DataTable fnCargaMatrizDetalle(int pIdCandidato, string pIdPeriodo, string pFechaInicial, string pFechaFinal, int Estatus)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spMatrizResumenDetallada", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdCandidato", pIdCandidato);
                    comm.Parameters.AddWithValue("@pIdPeriodo", pIdPeriodo);
                    comm.Parameters.AddWithValue("@pFechaInicial", pFechaInicial);
                    comm.Parameters.AddWithValue("@pFechaFinal", pFechaFinal);
                    comm.Parameters.AddWithValue("@pEstatus", Estatus);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }


        /// <summary>
        /// Like fnCargaMatrizDetalle but against spMatrizResumenDetalladaSeguimiento, with two more
        /// filters, the state and pSoloPagos, both sent as strings. Null means the call failed; an
        /// empty table means it ran and returned no rows.
        /// </summary>
        public DataTable fnCargaMatrizDetalleSeguimoento(int pIdCandidato, string pIdPeriodo, string pFechaInicial, string pFechaFinal, int Estatus, string pIdestado, string pSoloPagos)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spMatrizResumenDetalladaSeguimiento", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdCandidato", pIdCandidato);
                    comm.Parameters.AddWithValue("@pIdPeriodo", pIdPeriodo);
                    comm.Parameters.AddWithValue("@pFechaInicial", pFechaInicial);
                    comm.Parameters.AddWithValue("@pFechaFinal", pFechaFinal);
                    comm.Parameters.AddWithValue("@pEstatus", Estatus);
                    comm.Parameters.AddWithValue("@pIdEstado", pIdestado);
                    // pSoloPagos is passed as text exactly as given, and only the procedure
                    // interprets it.
                    comm.Parameters.AddWithValue("@pSoloPagos", pSoloPagos);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Takes the same seven arguments as fnCargaMatrizDetalleSeguimoento and differs only in
        /// calling spMatrizResumenDetalladoResumen, so the two parameter lists are identical here.
        /// </summary>
        public DataTable fnCargaMatrizDetalleResumen(int pIdCandidato, string pIdPeriodo, string pFechaInicial, string pFechaFinal, int Estatus, string pIdestado, string pSoloPagos)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spMatrizResumenDetalladoResumen", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdCandidato", pIdCandidato);
                    comm.Parameters.AddWithValue("@pIdPeriodo", pIdPeriodo);
                    comm.Parameters.AddWithValue("@pFechaInicial", pFechaInicial);
                    comm.Parameters.AddWithValue("@pFechaFinal", pFechaFinal);
                    comm.Parameters.AddWithValue("@pEstatus", Estatus);
                    comm.Parameters.AddWithValue("@pIdEstado", pIdestado);
                    comm.Parameters.AddWithValue("@pSoloPagos", pSoloPagos);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Sends a whole DataTable as one table-valued parameter. Its columns must match, in order
        /// and type, the table type that SPInsertaValidaRFC declares. A failure is thrown on to the
        /// caller.
        /// </summary>
        public void ActualizaRFCSAT(DataTable dtRFC)
        {
            // ExecuteNonQuery needs an open connection, so the connection that getConexion returns
            // must already be open when this method runs. Otherwise ExecuteNonQuery throws
            // InvalidOperationException, which is rethrown.
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("SPInsertaValidaRFC", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                // Passing a DataTable to AddWithValue makes SqlClient send it as a Structured,
                // table-valued parameter. With a stored procedure no TypeName is needed, because
                // the server takes the type from the procedure's declaration.
                comm.Parameters.AddWithValue("@TableValidaRFC", dtRFC);
                // The whole table goes to the server in one round trip, and the affected-row count
                // that ExecuteNonQuery returns is dropped.
                comm.ExecuteNonQuery();

            }
            catch (Exception ex) { throw; }
        }

        /// <summary>
        /// Stages budget rows from a DataTable, typically one built from an Excel sheet, into
        /// SPInsertaCargaPresupesto. The column layout must match the server table type. Errors are
        /// thrown on to the caller.
        /// </summary>
        public void CargaExcelPPto(DataTable dtPPto)
        {
            // Uses the ConexionDatos connection, which must be open before ExecuteNonQuery; this
            // method opens none itself.
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("SPInsertaCargaPresupesto", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@TableCargaPresupuesto", dtPPto);
                comm.ExecuteNonQuery();

            }
            catch (Exception ex) { throw; }
        }

        public void CargaExcelPPtoTechos(DataTable dtPPto)
        {
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("SPInsertaCargaPresupestoTecho", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@TableCargaPresupuestoTecho", dtPPto);
                comm.ExecuteNonQuery();

            }
            catch (Exception ex) { throw; }
        }

        /// <summary>
        /// Runs spValidaPresupuesto with no parameters, so what it checks is decided entirely on
        /// the server. The method returns nothing, so any outcome must be read by another call, and
        /// an exception from the procedure reaches the caller.
        /// </summary>
        public void ValidaCargaPPto() 
        {
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("spValidaPresupuesto", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                comm.ExecuteNonQuery();

            }
            catch (Exception ex) { throw; }
        }

        /// <summary>
        /// Ceiling counterpart of ValidaCargaPPto. It calls spValidaPresupuestoTecho with no
        /// parameters and rethrows any error.
        /// </summary>
        public void ValidaCargaPPtoTechos()
        {
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("spValidaPresupuestoTecho", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                comm.ExecuteNonQuery();

            }
            catch (Exception ex) { throw; }
        }

        /// <summary>
        /// Moves the staged and validated budget into the live tables through spCargaPresupuesto.
        /// Errors are thrown on, so a caller knows when the load did not happen.
        /// </summary>
        public void CargaPptoValidado()
        {
            // ExecuteNonQuery's affected-row count is discarded, so success shows only as the
            // absence of an exception.
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("spCargaPresupuesto", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                comm.ExecuteNonQuery();

            }
            catch (Exception ex) { throw; }
        }

        /// <summary>
        /// Ceiling counterpart of CargaPptoValidado through spCargaPresupuestoTecho. It completes
        /// silently or throws.
        /// </summary>
        public void CargaPptoValidadoTecho()
        {
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("spCargaPresupuestoTecho", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                comm.ExecuteNonQuery();

            }
            catch (Exception ex) { throw; }
        }

        public DataTable fnCargaAgendaCandidato(string pIdEstado, string pIdCandidatura, string pIdCandidato)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spAgrupadoresAgenda", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdEstado", pIdEstado);
                    comm.Parameters.AddWithValue("@pIdCandidatura", pIdCandidatura);
                    comm.Parameters.AddWithValue("@pIdCandidato", pIdCandidato);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Reads spConsultaPresupuesto with no filters, so every call sends the same request and
        /// the result reflects what the server holds at that moment. Returns null on failure.
        /// </summary>
        public DataTable fnCargaValidacionPPto()
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spConsultaPresupuesto", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Ceiling counterpart of fnCargaValidacionPPto, reading spConsultaPresupuestoTecho the
        /// same way.
        /// </summary>
        public DataTable fnCargaValidacionPPtoTecho()
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spConsultaPresupuestoTecho", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        public DataTable fnPPtoCargado(string pIdEstado, string pIdDistrito, string IdConcepto, string pIdevento)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spConsultaPresupuestoCargado", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdEstado", pIdEstado);
                    comm.Parameters.AddWithValue("@pIdDistrito", pIdDistrito);
                    comm.Parameters.AddWithValue("@IdConcepto", IdConcepto);
                    comm.Parameters.AddWithValue("@pIdevento", pIdevento);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Ceiling version of fnPPtoCargado, filtered only by state and district.
        /// </summary>
        public DataTable fnPPtoCargadoTecho(string pIdEstado, string pIdDistrito)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spConsultaPresupuestoCargadoTecho", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdEstado", pIdEstado);
                    comm.Parameters.AddWithValue("@pIdDistrito", pIdDistrito);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Returns the rows of spCorreosAvisos for one candidate id, or null if the call throws.
        /// </summary>
        public DataTable fnCargaCorreos(int pIdCandidato)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spCorreosAvisos", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdCandidato", pIdCandidato);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Passes twelve filters to spConsultaCarpetasDescarga, ten as strings and two as ints, and
        /// returns the rows or null. A null string argument makes AddWithValue store a null Value.
        /// SqlClient treats that as an omitted parameter, not SQL NULL, so the procedure uses its
        /// default or fails, and a failure surfaces here as null.
        /// </summary>
        public DataTable fnCargaListadoCarpetas(string pIdPeriodo, string pIdEstado, string pIdNivel, string pIdDistrito
            ,string  pIdCandidato,string pIdConcepto ,string pIdEvento ,string pIdDocumento,string pFechaInicial
            ,string pFechaFinal ,int IdUsuario, int Estatus){

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spConsultaCarpetasDescarga", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdPeriodo", pIdPeriodo);
                    comm.Parameters.AddWithValue("@pIdEstado", pIdEstado);
                    comm.Parameters.AddWithValue("@pIdNivel", pIdNivel);
                    comm.Parameters.AddWithValue("@pIdDistrito", pIdDistrito);
                    comm.Parameters.AddWithValue("@pIdCandidato", pIdCandidato);
                    comm.Parameters.AddWithValue("@pIdConcepto", pIdConcepto);
                    comm.Parameters.AddWithValue("@pIdEvento", pIdEvento);
                    comm.Parameters.AddWithValue("@pIdDocumento", pIdDocumento);
                    comm.Parameters.AddWithValue("@pFechaInicial", pFechaInicial);
                    comm.Parameters.AddWithValue("@pFechaFinal", pFechaFinal);
                    // IdUsuario is bound as @pIdUsuarioweb, as in fnCargaListadoCarpetasAgrupador,
                    // while other methods here use @pIdUsuario.
                    comm.Parameters.AddWithValue("@pIdUsuarioweb", IdUsuario);
                    comm.Parameters.AddWithValue("@pEstatus", Estatus);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Looks up folders by a single grouping string plus a user id through
        /// spConsultaCarpetasDescargaAgrupador, returning null on failure.
        /// </summary>
        public DataTable fnCargaListadoCarpetasAgrupador(string pAgrupador, int Idusuario)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spConsultaCarpetasDescargaAgrupador", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pAgrupador", pAgrupador);
                    comm.Parameters.AddWithValue("@pIdUsuarioweb", Idusuario);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        public DataTable fnCargaCandidatura(int pIdUsuario) {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spCargaNivelWeb", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdUsuario", pIdUsuario);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    // NewRow gives a row with the table's schema, and every column except
                    // DescripcionNivel keeps its default, normally DBNull. Code that reads an id
                    // from the first row must expect DBNull.
                    DataRow dr = dt.NewRow();
                    // If the procedure's result has no DescripcionNivel column, this indexer
                    // throws and the method returns null even though the query ran.
                    dr["DescripcionNivel"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        public DataTable fnCargaDocumento(string pIdEvento, string pIdConcepto, string pIdCandidato)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spEventoDocumeno", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdEvento",pIdEvento);
                    comm.Parameters.AddWithValue("@pIdConcepto", pIdConcepto);
                    comm.Parameters.AddWithValue("@pIdCandidato", pIdCandidato);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Documento"] = "TODOS";
                    dt.Rows.InsertAt(dr,0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        public DataTable fnCargaEvento(string pIdConcepto, string pIdCandidato)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spConceptoEvento", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdConcepto", pIdConcepto);
                    comm.Parameters.AddWithValue("@pIdCandidato", pIdCandidato);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Evento"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Same shape as fnCargaEvento, but keyed by concept and district through
        /// spConceptoEventoDistrito.
        /// </summary>
        public DataTable fnCargaEventoDistrito(string pIdConcepto, string pIdDistrito)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spConceptoEventoDistrito", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdConcepto", pIdConcepto);
                    comm.Parameters.AddWithValue("@pIdDistrito", pIdDistrito);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Evento"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        public DataTable fnCargaConcepto(string pIdCandidato)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spCandidatoConcepto", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdCandidato", pIdCandidato);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Concepto"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        public DataTable fnCargaConceptoDistrito(string pIdDistrito)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spCandidatoConceptoDistrito", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdDistrito", pIdDistrito);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Concepto"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        public DataTable fnCargaConceptoDistritoPPtal(string pIdDistrito)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spCandidatoConceptoDistritoPPto", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdDistrito", pIdDistrito);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Concepto"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        /// <summary>
        /// Sends the new password to spActualizaPassword as given, with no processing in this
        /// method. Errors are thrown on, so a failed change is not taken for a successful one.
        /// </summary>
        public void fnActualizaPw(int pIdUsuario, string pPw) {
            // The connection from getConexion must be open before ExecuteNonQuery runs; this
            // method opens none itself.
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("spActualizaPassword", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@pIdUsuario", pIdUsuario);
                comm.Parameters.AddWithValue("@pPw", pPw);
                comm.ExecuteNonQuery();
                obj.getConexion().Close();

            }
            catch (Exception ex) { throw; }
        }

        /// <summary>
        /// Sends the user name and password to spValidaUsuarioWeb and returns its rows. Null comes
        /// only from an exception, so callers must handle it apart from an empty table, which means
        /// the procedure returned no row for these values.
        /// </summary>
        public DataTable fnValidaUsuario(string pUser, string pPassword)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spValidaUsuarioWeb", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pUsuario", pUser);
                    comm.Parameters.AddWithValue("@pPassword", pPassword);
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    conn.Close();

                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        public DataTable fnCargaCandidato(string pIdCandidatura, string pIdEstado, string pIdDistrito,int IdUsuarios)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spDistritoCandidato", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdCandidatura", pIdCandidatura);
                    comm.Parameters.AddWithValue("@pIdEstado", pIdEstado);
                    comm.Parameters.AddWithValue("@pIdDistrito", pIdDistrito);
                    comm.Parameters.AddWithValue("@pIdUsuario", IdUsuarios);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Candidato"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }


        public DataTable fnCargaCandidatoPresupuesto()
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spCandidatoCarga", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Candidato"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }


        /// <summary>
        /// Runs spPolizaCargada for one matrix record and returns the same id on success, or 0 on
        /// any exception. Callers test for 0; with an id of 0, both outcomes return 0.
        /// </summary>
        public int fnActualizaEstatusCarga(int pIdRegistroMatriz)
        {
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("spPolizaCargada", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@pIdRegistroMatriz", pIdRegistroMatriz);
                comm.ExecuteNonQuery();
                // The returned value is the input echoed back, not anything read from the
                // database.
                return pIdRegistroMatriz;
            }
            catch (Exception ex) { return 0; }
        }

        /// <summary>
        /// Same contract as fnActualizaEstatusCarga through spEjercePresupuesto: the id echoed on
        /// success, 0 on failure.
        /// </summary>
        public int fnEjercePresupuesto(int pIdRegistroMatriz)
        {
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("spEjercePresupuesto", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@pIdRegistroMatriz", pIdRegistroMatriz);
                comm.ExecuteNonQuery();
                return pIdRegistroMatriz;
            }
            catch (Exception ex) { return 0; }
        }
        public int fnEjecutaCierre(int pIdUsuario)
        {
            ConexionDatos obj = new ConexionDatos();

            try
            {
                SqlCommand comm = new SqlCommand("spEjecutaCierre", obj.getConexion());
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@IdUsuario", pIdUsuario);
                comm.ExecuteNonQuery();
                return pIdUsuario;
            }
            catch (Exception ex) { return 0; }
        }


        public DataTable fnCargaDistrito(string pIdCandidatura, string pIdEstado,string pIdUsuario)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spDistritoCandidatura", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdCandidatura", pIdCandidatura);
                    comm.Parameters.AddWithValue("@pIdEstado", pIdEstado);
                    comm.Parameters.AddWithValue("@pIdUsuario", pIdUsuario);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Distrito"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        public DataTable fnCargaEstadoCandidatura(int pIdUsuario, string pIdCandidatura)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spEstadoCandidatura", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    comm.Parameters.AddWithValue("@pIdUsuario", pIdUsuario);
                    comm.Parameters.AddWithValue("@pIdCandidatura", pIdCandidatura);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Estado"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

        public string FnDocumentosCompletos(int pIdRegistroMatriz)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    // No adapter opens the connection here, and ExecuteNonQuery needs it open, so
                    // Open is called explicitly.
                    conn.Open();
                    SqlCommand comm = new SqlCommand("spDocumentosCompletos", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.AddWithValue("@pIdRegistromatriz", pIdRegistroMatriz);
                    // An output parameter gets its value only after ExecuteNonQuery completes. The
                    // value stays on the parameter object, so it can still be read after Close.
                    comm.Parameters.Add("@pDoc", SqlDbType.Int, 5).Direction = ParameterDirection.Output;
                    comm.ExecuteNonQuery();
                    conn.Close();
                    // The int output becomes text through ToString, so an output of 3 returns "3".
                    return comm.Parameters["@pDoc"].Value.ToString();
                }
                catch (Exception ex) { throw; }
            }
        }

        public int FnValidappto(int pIdRegistroMatriz)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    conn.Open();
                    SqlCommand comm = new SqlCommand("spValidaDisponiblepptal", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    comm.Parameters.AddWithValue("@pIdRegistromatriz", pIdRegistroMatriz);
                    comm.Parameters.Add("@pDisponible", SqlDbType.Int, 5).Direction = ParameterDirection.Output;
                    comm.ExecuteNonQuery();
                    conn.Close();
                    // The value goes through ToString and then Convert.ToInt32, so an output of 7
                    // returns 7. A NULL output is DBNull, whose text is not a number, so the
                    // conversion throws FormatException, which the catch rethrows.
                    return Convert.ToInt32(comm.Parameters["@pDisponible"].Value.ToString());
                }
                catch (Exception ex) { throw; }
            }
        }

        public int fnHabilitaCierre(int pidparametro)
        {

            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                SqlCommand comm = new SqlCommand("spCierre", conn);
                comm.CommandType = CommandType.StoredProcedure;
                comm.Parameters.AddWithValue("@pIdParametro", pidparametro);
                // The parameter is kept in a local, so its Value is read directly afterwards
                // without a lookup by name.
                SqlParameter sqlParam = new SqlParameter("@pValor", SqlDbType.Int, 5);
                sqlParam.Direction = ParameterDirection.Output;
                comm.Parameters.Add(sqlParam);
                conn.Open();
                comm.ExecuteNonQuery();
                // The direct cast needs the output to hold an int. A NULL output is DBNull, and
                // the cast then throws InvalidCastException.
                return (int)sqlParam.Value;
            }
        }

        public DataTable fnCargaPeriodo()
        {
            using (SqlConnection conn = new SqlConnection(CadenaConexion))
            {
                try
                {
                    SqlCommand comm = new SqlCommand("spPeriodos", conn);
                    comm.CommandType = CommandType.StoredProcedure;
                    SqlDataAdapter da = new SqlDataAdapter(comm);
                    DataTable dt = new DataTable();
                    da.Fill(dt);

                    DataRow dr = dt.NewRow();
                    dr["Periodo"] = "TODOS";
                    dt.Rows.InsertAt(dr, 0);
                    conn.Close();
                    return dt;
                }
                catch (Exception ex) { return null; }
            }
        }

    }
}
