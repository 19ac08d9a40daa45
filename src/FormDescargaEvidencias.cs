/*
 * Lets a user filter evidence records through cascading combo boxes or an Agrupador text, list
 * them in a grid with a check-box column, and act on the ticked rows. The actions are downloading
 * their files under C:/Evidencias, marking them through fnActualizaEstatusCarga, exercising
 * budget, or deleting that folder for the campaign close. Lists and updates go through the shared
 * ClaseDownLoad instance CDLoad, while two static helpers read file bytes and names straight from
 * RegistroArchivos. The three grid loaders and the row actions all depend on column positions: the
 * designer's chk column sits at index 0, the record id at 1 and the folder name at 2.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Configuration;
using System.IO;
using System.Drawing;


namespace WindowsFormsAppClienteDescarga
{
    public partial class FormDescargaEvidencias : Form
    {
        #region Propiedades Globales
        /// <summary>
        /// User id passed to the CDLoad queries that filter by user. Neither part of this class
        /// assigns it, so it keeps 0 unless set before Load reads it.
        /// </summary>
        public int IdUsuarioGlobal;
        public int Sololectura;
        #endregion

        #region Variables Globales
        /// <summary>
        /// One data-access object shared by the combo loaders, the grid loaders and the button
        /// actions.
        /// </summary>
        ClaseDownLoad CDLoad = new ClaseDownLoad();
        #endregion

        #region EventHandlers
        /// <summary>
        /// Created by AddHeaderCheckBox during Load. Its MouseClick copies its state to every row's
        /// chk cell.
        /// </summary>
        CheckBox HeaderCheckBox = null;
        /// <summary>
        /// True only while HeaderCheckBoxClick writes the chk cells, and reset to false right
        /// after.
        /// </summary>
        bool IsHeaderCheckBoxClicked = false;
        #endregion
        public FormDescargaEvidencias()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebinds the grid with the eight combo filters, the date range and the cancelled flag,
        /// then shows, hides and sizes columns by position. Every combo, comboBoxDocumento
        /// included, must hold a selection, because SelectedValue.ToString() on a null
        /// SelectedValue throws NullReferenceException.
        /// </summary>
        private void RefrescaGrid()
        {
            // 0 is sent when cancelled records are left out, -1 when Incluir Registros Cancelados
            // is ticked.
            int Incluir = 0;
            if (checkBoxCancelados.Checked == true)
            {
               Incluir = -1;
            }
            DateTime FechaInicial = dateTimePickerFechaInicial.Value;
            DateTime FechaFinal = dateTimePickerFechaFinal.Value;
            dataGridViewDescargaArchivos.DataSource = null;
            // Both dates go as yyyy-MM-dd text, which keeps the format independent of the
            // machine's culture and drops the time part.
            dataGridViewDescargaArchivos.DataSource = CDLoad.fnCargaListadoCarpetas(comboBoxPeriodo.SelectedValue.ToString(), comboBoxEstado.SelectedValue.ToString(), comboBoxCandidatura.SelectedValue.ToString(), comboBoxDistrito.SelectedValue.ToString(), comboBoxCandidato.SelectedValue.ToString(), comboBoxConcepto.SelectedValue.ToString(), comboBoxTipoGasto.SelectedValue.ToString(), comboBoxDocumento.SelectedValue.ToString(), FechaInicial.ToString("yyyy-MM-dd"), FechaFinal.ToString("yyyy-MM-dd"), IdUsuarioGlobal, Incluir);
            // Index 0 is the unbound chk column, so bound columns start at 1. The table must
            // supply at least fifteen columns, or Columns[15] throws ArgumentOutOfRangeException.
            // ReadOnly false keeps the check boxes editable.
            dataGridViewDescargaArchivos.Columns[0].ReadOnly = false;
            // Column 1 holds the record id that the download, INE and budget buttons read back, so
            // it stays hidden but must keep this position.
            dataGridViewDescargaArchivos.Columns[1].Visible = false;
            // Column 2 is the folder name the download appends to C:/Evidencias/.
            dataGridViewDescargaArchivos.Columns[2].Visible = true;
            dataGridViewDescargaArchivos.Columns[2].Width = 220;
            dataGridViewDescargaArchivos.Columns[3].Visible = false;
            dataGridViewDescargaArchivos.Columns[4].Visible = true;
            dataGridViewDescargaArchivos.Columns[4].Width = 100;
            // This is display formatting only; the cell still holds the bound value.
            dataGridViewDescargaArchivos.Columns[4].DefaultCellStyle.Format = "dd/MM/yyyy";
            dataGridViewDescargaArchivos.Columns[5].Visible = false;
            dataGridViewDescargaArchivos.Columns[6].Visible = false;
            dataGridViewDescargaArchivos.Columns[7].Visible = false;
            dataGridViewDescargaArchivos.Columns[8].Visible = false;
            dataGridViewDescargaArchivos.Columns[9].Visible = true;
            dataGridViewDescargaArchivos.Columns[9].HeaderText = "Tipo de Gasto";
            dataGridViewDescargaArchivos.Columns[10].Visible = true;
            dataGridViewDescargaArchivos.Columns[10].HeaderText = "Concepto";
            dataGridViewDescargaArchivos.Columns[10].Width = 250;
            dataGridViewDescargaArchivos.Columns[11].Visible = false;
            dataGridViewDescargaArchivos.Columns[12].Visible = true;
            dataGridViewDescargaArchivos.Columns[13].Visible = true;
            dataGridViewDescargaArchivos.Columns[14].Visible = true;
            dataGridViewDescargaArchivos.Columns[15].Visible = true;
        }

        /// <summary>
        /// Runs the same filtered query and column layout as RefrescaGrid. A layout change has to
        /// be repeated in all three loaders so the positions the buttons read stay in step.
        /// </summary>
        private void CargaDatos()
        {
            //Carga el Datagridview
            int Incluir = 0;
            if (checkBoxCancelados.Checked == true)
            {
                Incluir = -1;
            }
            DateTime FechaInicial = dateTimePickerFechaInicial.Value;
            DateTime FechaFinal = dateTimePickerFechaFinal.Value;
            dataGridViewDescargaArchivos.DataSource = null;
            dataGridViewDescargaArchivos.DataSource = CDLoad.fnCargaListadoCarpetas(comboBoxPeriodo.SelectedValue.ToString(), comboBoxEstado.SelectedValue.ToString(), comboBoxCandidatura.SelectedValue.ToString(), comboBoxDistrito.SelectedValue.ToString(), comboBoxCandidato.SelectedValue.ToString(), comboBoxConcepto.SelectedValue.ToString(), comboBoxTipoGasto.SelectedValue.ToString(), comboBoxDocumento.SelectedValue.ToString(), FechaInicial.ToString("yyyy-MM-dd"), FechaFinal.ToString("yyyy-MM-dd"), IdUsuarioGlobal, Incluir);
            dataGridViewDescargaArchivos.Columns[0].ReadOnly = false;
            dataGridViewDescargaArchivos.Columns[1].Visible = false;
            dataGridViewDescargaArchivos.Columns[2].Visible = true;
            dataGridViewDescargaArchivos.Columns[2].Width = 220;
            dataGridViewDescargaArchivos.Columns[3].Visible = false;
            dataGridViewDescargaArchivos.Columns[4].Visible = true;
            dataGridViewDescargaArchivos.Columns[4].Width = 100;
            dataGridViewDescargaArchivos.Columns[4].DefaultCellStyle.Format = "dd/MM/yyyy";
            dataGridViewDescargaArchivos.Columns[5].Visible = false;
            dataGridViewDescargaArchivos.Columns[6].Visible = false;
            dataGridViewDescargaArchivos.Columns[7].Visible = false;
            dataGridViewDescargaArchivos.Columns[8].Visible = false;
            dataGridViewDescargaArchivos.Columns[9].Visible = true;
            dataGridViewDescargaArchivos.Columns[9].HeaderText = "Tipo de Gasto";
            dataGridViewDescargaArchivos.Columns[10].Visible = true;
            dataGridViewDescargaArchivos.Columns[10].HeaderText = "Concepto";
            dataGridViewDescargaArchivos.Columns[10].Width = 250;
            dataGridViewDescargaArchivos.Columns[11].Visible = false;
            dataGridViewDescargaArchivos.Columns[12].Visible = true;
            dataGridViewDescargaArchivos.Columns[13].Visible = true;
            dataGridViewDescargaArchivos.Columns[14].Visible = true;
            dataGridViewDescargaArchivos.Columns[15].Visible = true;
        }


        /// <summary>
        /// Loads the grid by the trimmed Agrupador text and the user id alone, ignoring the combos,
        /// dates and cancelled flag. It then applies the same positional layout, so this query must
        /// return its columns in the same order.
        /// </summary>
        private void RefrescaGridAgrupador()
        {
            //Carga el Datagridview
            
            
            dataGridViewDescargaArchivos.DataSource = null;
            dataGridViewDescargaArchivos.DataSource = CDLoad.fnCargaListadoCarpetasAgrupador(textBoxAgrupador.Text.Trim(), IdUsuarioGlobal);
            dataGridViewDescargaArchivos.Columns[0].ReadOnly = false;
            dataGridViewDescargaArchivos.Columns[1].Visible = false;
            dataGridViewDescargaArchivos.Columns[2].Visible = true;
            dataGridViewDescargaArchivos.Columns[2].Width = 220;
            dataGridViewDescargaArchivos.Columns[3].Visible = false;
            dataGridViewDescargaArchivos.Columns[4].Visible = true;
            dataGridViewDescargaArchivos.Columns[4].Width = 100;
            dataGridViewDescargaArchivos.Columns[4].DefaultCellStyle.Format = "dd/MM/yyyy";
            dataGridViewDescargaArchivos.Columns[5].Visible = false;
            dataGridViewDescargaArchivos.Columns[6].Visible = false;
            dataGridViewDescargaArchivos.Columns[7].Visible = false;
            dataGridViewDescargaArchivos.Columns[8].Visible = false;
            dataGridViewDescargaArchivos.Columns[9].Visible = true;
            dataGridViewDescargaArchivos.Columns[9].HeaderText = "Tipo de Gasto";
            dataGridViewDescargaArchivos.Columns[10].Visible = true;
            dataGridViewDescargaArchivos.Columns[10].HeaderText = "Concepto";
            dataGridViewDescargaArchivos.Columns[10].Width = 250;
            dataGridViewDescargaArchivos.Columns[11].Visible = false;
            dataGridViewDescargaArchivos.Columns[12].Visible = true;
            dataGridViewDescargaArchivos.Columns[13].Visible = true;
            dataGridViewDescargaArchivos.Columns[14].Visible = true;
            dataGridViewDescargaArchivos.Columns[15].Visible = true;
        }

        private void buttonConsultaCarpetas_Click(object sender, EventArgs e)
        {
            // The test is on the untrimmed text, so a box holding only spaces still takes the
            // Agrupador path and sends an empty string.
            if (textBoxAgrupador.Text != "")
            {
                RefrescaGridAgrupador();
            }
            else
            {
                RefrescaGrid();
            }
        }
        private void HeaderCheckBox_MouseClick(object sender, MouseEventArgs e)
        {
            // The sender is the header box, and its Checked state is what gets copied to the rows.
            HeaderCheckBoxClick((CheckBox)sender);
        }
        private void HeaderCheckBoxClick(CheckBox HCheckBox)
        {
            IsHeaderCheckBoxClicked = true;

            // Sets every loaded row to the header's state, whatever the row currently shows.
            foreach (DataGridViewRow Row in dataGridViewDescargaArchivos.Rows)
                ((DataGridViewCheckBoxCell)Row.Cells["chk"]).Value = HCheckBox.Checked;

            // RefreshEdit reloads the cell in edit mode from its value, so a check box the user is
            // editing shows the new state instead of its pending edit.
            dataGridViewDescargaArchivos.RefreshEdit();
            IsHeaderCheckBoxClicked = false;
        }

        private void AddHeaderCheckBox()
        {
            HeaderCheckBox = new CheckBox();

            // No Location is set, so the box sits at (0,0) inside the grid, over its top-left
            // header corner.
            HeaderCheckBox.Size = new Size(15, 15);
            //Add the CheckBox into the DataGridView
            this.dataGridViewDescargaArchivos.Controls.Add(HeaderCheckBox);
        }

        /// <summary>
        /// Opens its own connection on each call and returns the archivo bytes of the row whose
        /// IdRegistroUnico matches, or null when no row matches.
        /// </summary>
        public static byte[] GetById(int Id)
        {
            string connectionstring = ConfigurationManager.ConnectionStrings["ELECCIONES2021ConnectionString"].ToString();
            using (SqlConnection conexion = new SqlConnection(connectionstring))
            {
                conexion.Open();
                string sql = @"SELECT archivo
                            FROM RegistroArchivos
                            WHERE IdRegistroUnico = @id";

                SqlCommand cmd = new SqlCommand(sql, conexion);
                cmd.Parameters.AddWithValue("@id", Id);
                // 0 removes the command time limit for this read. The name lookup below keeps the
                // 30-second default.
                cmd.CommandTimeout = 0;
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                        return (byte[])dr["archivo"];
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// Same lookup as GetById but for NombreArchivo, on a separate connection. Returns null
        /// when no row matches.
        /// </summary>
        public static string GetNombreArchivoId(int Id)
        {
            string connectionstring = ConfigurationManager.ConnectionStrings["ELECCIONES2021ConnectionString"].ToString();
            using (SqlConnection conexion = new SqlConnection(connectionstring))
            {
                conexion.Open();
                string sql = @"SELECT NombreArchivo
                            FROM RegistroArchivos
                            WHERE IdRegistroUnico = @id";

                SqlCommand cmd = new SqlCommand(sql, conexion);
                cmd.Parameters.AddWithValue("@id", Id);
                using (SqlDataReader dr = cmd.ExecuteReader())
                {
                    if (dr.Read())
                        return (string)dr["NombreArchivo"];
                    else
                        return null;
                }
            }

        }
        private static bool EstaDentroDe(string carpetaBase, string ruta)
        {
            // GetFullPath resolves "..", mixed slashes and relative parts before the comparison,
            // so C:/Evidencias/../Windows/ becomes C:\Windows\ and fails the prefix test.
            string baseCompleta = Path.GetFullPath(carpetaBase);
            // The trailing separator keeps a sibling such as C:\Evidencias2\ from matching base
            // C:\Evidencias. The base itself still matches, because C:\Evidencias\ starts with
            // C:\Evidencias\.
            if (!baseCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseCompleta += Path.DirectorySeparatorChar;
            // The comparison ignores case, as Windows file paths do.
            return Path.GetFullPath(ruta).StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// For each ticked row, gets the row's file list from CDLoad and writes every file into
        /// C:/Evidencias/&lt;folder name&gt;/. Each file costs two queries, one for its bytes and
        /// one for its name.
        /// </summary>
        private void buttonDescargar_Click(object sender, EventArgs e)
        {
            // Cursor and label are reset in the finally block, so an exception during a read or
            // write does not leave the wait cursor and the "Descargando" label showing.
            this.Cursor = Cursors.WaitCursor;
            Descargando.Visible = true;
            try
            {
                DataTable dtbl;
                for (int row = 0; row < dataGridViewDescargaArchivos.Rows.Count; row++)
                {
                    // The chk value is true, false or null, and Convert.ToInt32 turns these into
                    // 1, 0 and 0, so only ticked rows equal 1.
                    int Seleccionado = Convert.ToInt32(dataGridViewDescargaArchivos.Rows[row].Cells[0].Value);
                    if (Seleccionado == 1)
                    {
                        int pid = Convert.ToInt32(dataGridViewDescargaArchivos.Rows[row].Cells[1].Value);
                        string CarpetaNombre = Convert.ToString(dataGridViewDescargaArchivos.Rows[row].Cells[2].Value);
                        string CarpetaGuardar = @"C:/Evidencias/" + CarpetaNombre + "/";
                        // A folder name such as ..\x would resolve outside the base, so that row
                        // is skipped without any message.
                        if (!EstaDentroDe(@"C:/Evidencias/", CarpetaGuardar))
                            continue;
                        // A ticked Incluir Archivos Eliminados sends 0 as the second argument and
                        // an unticked one sends 1. The box starts ticked.
                        if (CheckBoxBorrados.Checked == true)
                        {
                            dtbl = CDLoad.fnCargaArchivosMatriz(pid, 0);
                        }
                        else
                        {
                            dtbl = CDLoad.fnCargaArchivosMatriz(pid, 1);
                        }                    
                        foreach (DataRow ItemDR in dtbl.Rows)
                        {

                            int IdRegistro = Convert.ToInt32(ItemDR["IdRegistroUnico"]);
                            byte[] data = GetById(IdRegistro);
                            string NombreArchivo = GetNombreArchivoId(IdRegistro);
                            // The stored name is appended as is, so a name carrying ..\ is caught
                            // by the check below and that file is skipped.
                            string writepath = CarpetaGuardar + NombreArchivo;
                            if (!EstaDentroDe(CarpetaGuardar, writepath))
                                continue;
                            // The folder is created only once a file passes the check, so a row
                            // with no writable files leaves no empty folder behind.
                            if (!Directory.Exists(CarpetaGuardar))
                                Directory.CreateDirectory(CarpetaGuardar);
                            // An existing file of the same name is overwritten. Any exception here
                            // ends the whole loop, leaving later rows undownloaded, and reaches
                            // the caller after finally runs.
                            File.WriteAllBytes(writepath, data);
                        }
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                Descargando.Visible = false;
            }
        }
        #region Eventos Controles
        /// <summary>
        /// Order matters here. The header box must exist before its handler is attached, and the
        /// combos load top-down because each assignment cascades through the SelectedIndexChanged
        /// handlers.
        /// </summary>
        private void FormDescargaEvidencias_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            AddHeaderCheckBox();
            HeaderCheckBox.MouseClick += new MouseEventHandler(HeaderCheckBox_MouseClick);
            Descargando.Visible = false;
            //Carga Combos
            CargaPeriodo();
            // Binding a non-empty list selects its first row and raises SelectedIndexChanged. This
            // call alone therefore reloads estado, distrito, candidato, concepto, tipo de gasto
            // and documento from the first candidatura.
            CargaCandidatura(IdUsuarioGlobal);
            // These loads run after that cascade and replace the estado, distrito and candidato
            // lists with ones filtered by "0". Each replacement cascades again to the combos
            // beneath it.
            CargaEstadoCandidatura(IdUsuarioGlobal, "0");
            CargaDistrito("0", "0", Convert.ToString(IdUsuarioGlobal));
            CargaCandidato("0", "0", "0", IdUsuarioGlobal);
            textBoxAgrupador.Text = "";
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Carga Combos LLenado
        protected void CargaPeriodo()
        {
            // DisplayMember and ValueMember are set before DataSource in every loader, so
            // SelectedValue already yields the id column when the binding raises its first
            // SelectedIndexChanged.
            comboBoxPeriodo.DisplayMember = "Periodo";
            comboBoxPeriodo.ValueMember = "idperiodo";
            comboBoxPeriodo.DataSource = CDLoad.fnCargaPeriodo();
        }

        protected void CargaCandidatura(int pIdUsuario)
        {
            comboBoxCandidatura.DisplayMember = "DescripcionNivel";
            comboBoxCandidatura.ValueMember = "IdNivel";
            comboBoxCandidatura.DataSource = CDLoad.fnCargaCandidatura(pIdUsuario);
        }

        protected void CargaDistrito(string pIdCandidatura, string pIdEstado, string pIdUsuario)
        {
            comboBoxDistrito.DisplayMember = "Distrito";
            comboBoxDistrito.ValueMember = "IdDistrito";
            comboBoxDistrito.DataSource = CDLoad.fnCargaDistrito(pIdCandidatura, pIdEstado, pIdUsuario);
        }

        protected void CargaCandidato(string pIdCandidatura, string pIdEstado, string pIDdistrito, int IdUsuario)
        {
            comboBoxCandidato.DisplayMember = "Candidato";
            comboBoxCandidato.ValueMember = "IdCandidato";
            comboBoxCandidato.DataSource = CDLoad.fnCargaCandidato(pIdCandidatura, pIdEstado, pIDdistrito, IdUsuario);
        }

        protected void CargaConcepto(string pIdCandidato)
        {
            comboBoxConcepto.DisplayMember = "Concepto";
            comboBoxConcepto.ValueMember = "IdConcepto";
            comboBoxConcepto.DataSource = CDLoad.fnCargaConcepto(pIdCandidato);
        }

        protected void CargaConceptoTipoGasto(string pIdConcepto, string pIdCandidato)
        {
            // The combo labelled Tipo de Gasto lists Evento rows, and its IdEvento value goes on
            // to CargaDocumento as the first argument.
            comboBoxTipoGasto.DisplayMember = "Evento";
            comboBoxTipoGasto.ValueMember = "IdEvento";
            comboBoxTipoGasto.DataSource = CDLoad.fnCargaEvento(pIdConcepto, pIdCandidato);
        }

        protected void CargaDocumento(string pIdEvento, string pIdConcepto, string pIdCandidato)
        {
            comboBoxDocumento.DisplayMember = "Documento";
            comboBoxDocumento.ValueMember = "IdDocumento";
            comboBoxDocumento.DataSource = CDLoad.fnCargaDocumento(pIdEvento, pIdConcepto, pIdCandidato);
        }

        protected void CargaEstadoCandidatura(int pIdUsuario, string pIdCandidatura)
        {
            comboBoxEstado.DisplayMember = "Estado";
            comboBoxEstado.ValueMember = "IdEstado";
            comboBoxEstado.DataSource = CDLoad.fnCargaEstadoCandidatura(pIdUsuario, pIdCandidatura);
        }
        #endregion
        #region Logica de cuando cambia las comboBox

        /// <summary>
        /// Empty, so a period change reloads no other combo. The period is read only when the grid
        /// is queried.
        /// </summary>
        private void comboBoxPeriodo_SelectedIndexChanged(object sender, EventArgs e)
        { }
        private void comboBoxCandidatura_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The null check skips the event when the combo has no selection, such as after
            // binding an empty list.
            if (comboBoxCandidatura.SelectedValue != null)
            {
                string DatoCandidatura = comboBoxCandidatura.SelectedValue.ToString();
                CargaEstadoCandidatura(IdUsuarioGlobal, DatoCandidatura);
            }
        }

        private void comboBoxConcepto_SelectedIndexChanged(object sender, EventArgs e)
        {
           if (comboBoxConcepto.SelectedValue != null)
           {
               string DatoConcepto = comboBoxConcepto.SelectedValue.ToString();
               // The candidato selection is also read here. It exists because the concepto list is
               // only loaded from the candidato handler.
               string DatoCandidato = comboBoxCandidato.SelectedValue.ToString();
               CargaConceptoTipoGasto(DatoConcepto, DatoCandidato);
           }
       }

        private void comboBoxTipoGasto_SelectedIndexChanged(object sender, EventArgs e)
        {
           if (comboBoxTipoGasto.SelectedValue != null)
           {
               string DatoTipoGasto = comboBoxTipoGasto.SelectedValue.ToString();
               // Concepto and candidato must both hold selections, which the cascade order above
               // provides.
               string DatoConcepto = comboBoxConcepto.SelectedValue.ToString();
               string DatoCandidato = comboBoxCandidato.SelectedValue.ToString();
               CargaDocumento(DatoTipoGasto, DatoConcepto, DatoCandidato);
           }
        }

        private void comboBoxCandidato_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxCandidato.SelectedValue != null)
            {
                string DatoCandidato = comboBoxCandidato.SelectedValue.ToString();
                CargaConcepto(DatoCandidato);
            }
        }

        private void comboBoxEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxEstado.SelectedValue != null)
            {
                string DatoEstado = comboBoxEstado.SelectedValue.ToString();
                // The candidatura's current value is read along with the estado, so the distrito
                // list is filtered by both.
                string DatoCandidatura = comboBoxCandidatura.SelectedValue.ToString();
                CargaDistrito(DatoCandidatura, DatoEstado, Convert.ToString(IdUsuarioGlobal));
            }
        }

        private void comboBoxDistrito_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxDistrito.SelectedValue != null)
            {
                string DatoCandidatura = comboBoxCandidatura.SelectedValue.ToString();
                string DatoEstado = comboBoxEstado.SelectedValue.ToString();
                string DatoDistrito = comboBoxDistrito.SelectedValue.ToString();
                // Candidato is filtered by all three upper selections, and its own change then
                // reloads concepto.
                CargaCandidato(DatoCandidatura, DatoEstado, DatoDistrito, IdUsuarioGlobal);
            }
        }
        #endregion
       
        #region Botones
        private void buttonCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Marks each ticked row through fnActualizaEstatusCarga and shows one message per row. It
        /// then reloads with the combo filters, so a grid loaded by Agrupador is replaced by the
        /// filtered query.
        /// </summary>
        private void buttonINE_Click(object sender, EventArgs e)
        {
            for (int row = 0; row < dataGridViewDescargaArchivos.Rows.Count; row++)
            {
                int Seleccionado = Convert.ToInt32(dataGridViewDescargaArchivos.Rows[row].Cells[0].Value);
                if (Seleccionado == 1)
                {
                    int pid = Convert.ToInt32(dataGridViewDescargaArchivos.Rows[row].Cells[1].Value);
                    //carga en INE
                    CDLoad.fnActualizaEstatusCarga(pid);
                    MessageBox.Show("Registro marcado como enviado al INE satisfactoriamente...");
                }
            }
            RefrescaGrid();
        }

        /// <summary>
        /// For each ticked row, the documents must be complete ("1") and FnValidappto must return 1
        /// before fnEjercePresupuesto runs. Incomplete documents, or a return of 2 or 0, show a
        /// message and return at once.
        /// </summary>
        private void buttonEjercer_Click(object sender, EventArgs e)
        {
            for (int row = 0; row < dataGridViewDescargaArchivos.Rows.Count; row++)
            {
                int Seleccionado = Convert.ToInt32(dataGridViewDescargaArchivos.Rows[row].Cells[0].Value);
                if (Seleccionado == 1)
                {
                    int pid = Convert.ToInt32(dataGridViewDescargaArchivos.Rows[row].Cells[1].Value);

                    // FnDocumentosCompletos returns a string, and only "1" counts as complete.
                    if (CDLoad.FnDocumentosCompletos(pid) == "1")
                    {
                        //valida si no tiene el importe del gasto en 0
                        if (CDLoad.FnValidappto(pid) == 2)
                        {
                            MessageBox.Show("El Importe del Gasto es 0. Favor de capturar el Importe del Gasto...");
                            // This return skips the later rows and the refresh. With rows A and B
                            // ticked, if A is exercised and B then fails, the grid still shows A's
                            // old state.
                            return;
                        }
                        //validar si tiene suficiencia presupuestal el modificar el documento
                        if (CDLoad.FnValidappto(pid) == 0)
                        {
                            MessageBox.Show("Por falta de suficiencia presupuestal, no es posible ejercer el Importe del Gasto. Favor de verificar la suficiencia presupuestal para el concepto...");
                            return;
                        }
                        // FnValidappto is queried again for each test. A value other than 0, 1 or
                        // 2 exercises nothing and moves on to the next row silently.
                        if(CDLoad.FnValidappto(pid) == 1)
                        {
                            //Ejerce presupuesto
                            CDLoad.fnEjercePresupuesto(pid);
                            MessageBox.Show("El presupuesto ha sido ejercido satisfactoriamente...");                            
                        }                        
                    }
                    else
                    {
                        MessageBox.Show("Para ejercer el registro es obligatorio que el agrupador tenga todos los documentos que se requieren...");
                        // As with the budget checks, this return leaves earlier rows exercised and
                        // the grid unrefreshed.
                        return;
                    }                    
                }
            }
            // The reload uses the combo filters even if the grid came from the Agrupador query.
            RefrescaGrid();
        }

        /// <summary>
        /// Deletes C:/Evidencias with everything inside it, and only then records the closure
        /// through fnEjecutaCierre. If the folder is absent, neither step runs and no message is
        /// shown.
        /// </summary>
        private void buttonCierreCamp_Click(object sender, EventArgs e)
        {
            string CarpetaApp = @"C:/Evidencias/";
            if (Directory.Exists(CarpetaApp))
            {
                // A locked or read-only file makes Delete throw before fnEjecutaCierre runs, and
                // files already removed stay removed.
                Directory.Delete(CarpetaApp, true);
                //actualiza al registro de usuario como fecha de cierre
                CDLoad.fnEjecutaCierre(IdUsuarioGlobal);
                MessageBox.Show("El cierre se realizó satisfactoriamente...");
            }
        }

        #endregion
    }
}
