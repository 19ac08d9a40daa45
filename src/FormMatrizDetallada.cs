/*
 * Shows a candidate's evidence matrix and lets the user export it to Excel or mail it. Load fills
 * the period and state lists, a state choice fills the candidate list, and Consultar reads every
 * filter and loads the summary or detail table from ClaseDownLoad into the grid, keeping it in
 * DataTableMatriz. Three places colour document cells by value and must stay in step: the grid
 * formatting handler, the Excel export (summary mode only) and the email's HTML table, with "0"
 * salmon for missing and other values green. Filter and view changes clear the grid, and export
 * and email act only while it has rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SICAMU;
using Excel = Microsoft.Office.Interop.Excel;
using System.Net.Mail;
using System.Net;

namespace WindowsFormsAppClienteDescarga
{
    public partial class FormMatrizDetallada : Form
    {
        /// <summary>
        /// Read by the Load handler and the state handler to filter states and candidates per user,
        /// so the opener must set it before the form loads; nothing in this form assigns it.
        /// </summary>
        public int IdUsuarioGlobal;
        /// <summary>
        /// Outcome of the last ccorreo call: set to true at its start and to false only in its
        /// catch block, then read by buttonEnviarCorreo_Click right after the call to pick the
        /// message box.
        /// </summary>
        private bool estado = true;
        /// <summary>
        /// Holds the message of the last send exception; it is written in ccorreo and shown there
        /// at once.
        /// </summary>
        private string merror;
        /// <summary>
        /// The table most recently returned by either refresh method and bound to the grid. The
        /// email body is built from this field, not from the grid, and clearing the grid on a
        /// filter change leaves this field holding the old table.
        /// </summary>
        System.Data.DataTable DataTableMatriz = new System.Data.DataTable();
        /// <summary>
        /// Single data-access instance through which every list, matrix and recipient lookup in
        /// this form goes.
        /// </summary>
        ClaseDownLoad CDLoad = new ClaseDownLoad();
        public FormMatrizDetallada()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Summary view. Reads every filter control, normalises blank values, loads the summary
        /// matrix and then styles fixed column positions. An unchecked cancelled box is sent as 0
        /// and a checked one as -1.
        /// </summary>
        private void RefrescaGrid()
        {
            int pCancelados = 0;
            if (checkBoxCancelados.Checked == true)
            { pCancelados = -1; }
            DateTime pFechaIni = dateTimePickerFechaInicial.Value;
            DateTime pFechaFin = dateTimePickerFechaFinal.Value;
            // The period, candidate and state combos each need a selected item here, since
            // SelectedValue.ToString() throws when nothing is selected. A blank period value is
            // sent as the string "0".
            String pPeriodo = comboBoxPeriodo.SelectedValue.ToString();
            if (pPeriodo == "")
            { pPeriodo = "0"; }
            int pIdCandidato = Convert.ToInt32(comboBoxCandidato.SelectedValue.ToString());
            String pEstado = comboBoxEstado.SelectedValue.ToString();
            // The TODOS state has an empty value too, and is sent as 0, all states.
            if (pEstado == "")
            { pEstado = "0"; }
            int pIdEstado = Convert.ToInt32(pEstado);
            // Both dates are passed as yyyy-MM-dd text, so any time of day on the pickers is
            // dropped and only the calendar day reaches the query.
            DataTableMatriz = CDLoad.fnCargaMatriz(pIdCandidato, pPeriodo, pFechaIni.ToString("yyyy-MM-dd"), pFechaFin.ToString("yyyy-MM-dd"), pCancelados, pIdEstado);
            GridViewMatriz.DataSource = DataTableMatriz;
            // These named widths assume the returned table has CONCEPTO, Tipo de Gasto and
            // Agrupador columns; a table without one of them fails here after it is already bound.
            GridViewMatriz.Columns["CONCEPTO"].Width = 150;
            GridViewMatriz.Columns["Tipo de Gasto"].Width = 150;
            GridViewMatriz.Columns["Agrupador"].Width = 250;
            // Positions 3 to 21, nineteen columns, are centred in both header and cells, so the
            // table must have at least 22 columns or indexing position 21 throws. The first three
            // positions keep the default alignment.
            GridViewMatriz.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[9].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[10].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[11].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[12].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[13].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[14].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[15].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[16].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[17].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[18].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[19].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[20].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[21].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            
            GridViewMatriz.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[12].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[13].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[14].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[15].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[16].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[17].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[18].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[19].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[20].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            GridViewMatriz.Columns[21].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;


        }
        /// <summary>
        /// Detail view. Uses the same filters as RefrescaGrid except the state, which it does not
        /// read, and leaves column alignment at the defaults.
        /// </summary>
        private void RefrescaGridDetalle()
        {
            int pCancelados = 0;
            if (checkBoxCancelados.Checked == true)
            { pCancelados = -1; }
            DateTime pFechaIni = dateTimePickerFechaInicial.Value;
            DateTime pFechaFin = dateTimePickerFechaFinal.Value;
            String pPeriodo = comboBoxPeriodo.SelectedValue.ToString();
            if (pPeriodo == "")
            { pPeriodo = "0"; }
            int pIdCandidato = Convert.ToInt32(comboBoxCandidato.SelectedValue.ToString());
            //HOJA DETALLE
            GridViewMatriz.DataSource = null;
            // The grid was unbound just before this load, so the old table's rows and columns are
            // gone before the detail table is fetched and bound.
            DataTableMatriz = CDLoad.fnCargaMatrizDetalle(pIdCandidato, pPeriodo, pFechaIni.ToString("yyyy-MM-dd"), pFechaFin.ToString("yyyy-MM-dd"), pCancelados);
            GridViewMatriz.DataSource = DataTableMatriz;
            GridViewMatriz.Columns["CONCEPTO"].Width = 150;
            GridViewMatriz.Columns["Tipo de Gasto"].Width = 150;
            GridViewMatriz.Columns["Agrupador"].Width = 250;
        }
        /// <summary>
        /// Copies a grid into a new Excel workbook: row 1 takes each column's Name, and grid row n
        /// goes to sheet row n+1, walking every column including hidden ones. Values are written as
        /// the raw cell objects, not as text, and any exception ends the copy silently with
        /// whatever was written so far.
        /// </summary>
        private void ExportarDatos(DataGridView datalistado)
        {
            try
            {
                Microsoft.Office.Interop.Excel.Application exc = new Excel.Application();
                exc.Workbooks.Add(true);
                int indiceColumna = 0;
                foreach (DataGridViewColumn columnas in datalistado.Columns)
                {
                    indiceColumna++;
                    exc.Cells[1, indiceColumna] = columnas.Name;
                }
                int indiceFila = 0;
                foreach (DataGridViewRow row in datalistado.Rows)
                {
                    indiceFila++;
                    indiceColumna = 0;
                    foreach (DataGridViewColumn columna in datalistado.Columns)
                    {
                        indiceColumna++;
                        exc.Cells[indiceFila + 1, indiceColumna] = row.Cells[columna.Name].Value;
                    }
                }
                exc.Visible = true;
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource so the first selection already
        /// reports idperiodo as SelectedValue rather than the whole row object.
        /// </summary>
        protected void CargaPeriodo()
        {

            comboBoxPeriodo.DisplayMember = "Periodo";
            comboBoxPeriodo.ValueMember = "idperiodo";
            comboBoxPeriodo.DataSource = CDLoad.fnCargaPeriodo();
        }
        /// <summary>
        /// Periods load first, then states for this user with "0" as the candidacy argument.
        /// Binding the state list selects its first row, which raises
        /// comboBoxEstado_SelectedIndexChanged and so fills the candidate list as well. The email
        /// status label starts blank.
        /// </summary>
        private void FormMatrizDetallada_Load(object sender, EventArgs e)
        {
            CargaPeriodo();

            CargaEstadoCandidatura(this.IdUsuarioGlobal, "0");
            labelEnvioCorreo.Text = "";
        }



        private void buttonConsultaCarpetas_Click(object sender, EventArgs e)
        {
            if (comboBoxCandidato.Text == "TODOS")
            {
                MessageBox.Show("Favor de capturar el Candidato...");
                return;
            }
            // The empty branch is the passing case; only an empty candidate list reaches the else
            // and stops.
            if (comboBoxCandidato.Items.Count > 0)
            { }
            else
            {
                MessageBox.Show("Favor de capturar el Candidato...");
                return;
            }

            //Colocamos el Reloj de Arena
            this.Cursor = Cursors.WaitCursor;
            if (radioButtonResumen.Checked == true)
            {
                RefrescaGrid();
            }
            else
            {
                RefrescaGridDetalle();
            }

            //Marcamos el Predeterminado
            this.Cursor = Cursors.Default;

        }

        private void GridViewMatriz_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        /// <summary>
        /// Same member-then-source order as CargaPeriodo, so SelectedValue holds the IdCandidato
        /// value from the first selection, which RefrescaGrid and ccorreo convert to an integer.
        /// </summary>
        protected void CargaCandidato(string pIdCandidatura, string pIdEstado, string pIDdistrito, int IdUsuario)
        {
            comboBoxCandidato.DisplayMember = "Candidato";
            comboBoxCandidato.ValueMember = "IdCandidato";
            comboBoxCandidato.DataSource = CDLoad.fnCargaCandidato(pIdCandidatura, pIdEstado, pIDdistrito, IdUsuario);
        }
        /// <summary>
        /// Binds the states visible to a user; the same member-then-source order keeps
        /// SelectedValue as IdEstado, which comboBoxEstado_SelectedIndexChanged and RefrescaGrid
        /// read.
        /// </summary>
        protected void CargaEstadoCandidatura(int pIdUsuario, String pIdCandidatura)
        {
            comboBoxEstado.DisplayMember = "Estado";
            comboBoxEstado.ValueMember = "IdEstado";
            comboBoxEstado.DataSource = CDLoad.fnCargaEstadoCandidatura(pIdUsuario, pIdCandidatura);
        }

  
        /// <summary>
        /// Builds a formatted workbook from the grid in a new Excel instance that is made visible
        /// only at the end, after headers, values, colours, page setup and borders are done. Every
        /// value is written as text from Value.ToString(), so a null cell value throws and lands in
        /// the catch.
        /// </summary>
        public void ExportToExcel(DataGridView dgView)
        {
            Excel.Application exApp = null;
            try
            {
                // Font name and size are applied to the whole sheet before anything is written, so
                // every cell uses them.
                string vTipoLetra = "Verdana";
                int tamañofuente = 8;

                exApp = new Excel.Application();
                Excel.Worksheet wSheet;
                Excel.Workbook wBook = exApp.Workbooks.Add(true);
                wSheet = (Excel.Worksheet)wBook.ActiveSheet;
                wSheet.Rows.Cells.Font.Size = tamañofuente;
                wSheet.Rows.Cells.Font.Name = vTipoLetra;

                int colIndex = 0;

                // Only visible columns get a header, packed from column 1 without gaps, while the
                // data loop below writes every column at its grid index.
                foreach (DataGridViewColumn dc in dgView.Columns)
                {
                    if (dc.Visible == true)
                        wSheet.Cells[1, ++colIndex] = dc.HeaderText;
                }

                // The bold silver header band spans ColumnCount columns, e.g. 22 columns give A1
                // to V1.
                Excel.Range hRange = wSheet.get_Range(wSheet.Cells[1, 1], wSheet.Cells[1, dgView.ColumnCount]);
                hRange.Font.Bold = true;
                hRange.Interior.Color = ColorTranslator.ToOle(Color.Silver);

                Excel.Range dRange;

                // Grid row j and column i go to sheet row j+2 and column i+1, row 1 being the
                // header; e.g. grid cell (0,0) lands in A2 and grid cell (1,3) in D3.
                for (int j = 0; j < dgView.RowCount; j++)
                {
                    int i = 0;
                    for (i = 0; i < dgView.ColumnCount; i++)
                    {
                        wSheet.Cells[j + 2, i + 1] = dgView.Rows[j].Cells[i].Value.ToString();

                        dRange = (Excel.Range)wSheet.Cells[j + 2, i + 1];

                        // Colouring is applied only in summary mode, and only from the fourth
                        // column on (i > 2), the first document column. The leading columns are
                        // labels.
                        if (radioButtonResumen.Checked == true)
                        {
                            // For example "0" at i=5 gets salmon, while "3" at the same position
                            // fails this test, passes the one below and gets green.
                            if (dgView.Rows[j].Cells[i].Value.ToString() == "0" && i > 2)
                            {
                                wSheet.Range[dRange, dRange].Interior.Color = ColorTranslator.ToOle(Color.Salmon);
                            }
                            if (i > 2)
                            {
                                // Convert.ToInt32 requires every column past index 2 to hold an
                                // integer in summary mode. A value of -1 matches neither test and
                                // stays uncoloured, which matches the white cells in the grid.
                                if (Convert.ToInt32(dgView.Rows[j].Cells[i].Value.ToString()) > 0 && i > 2)
                                {
                                    wSheet.Range[dRange, dRange].Interior.Color = ColorTranslator.ToOle(Color.GreenYellow);
                                }
                            }
                        }
                    }
                }
                //LO AJUSTA PARA QUE CABA
                wSheet.Columns.AutoFit();
                //COLOCA PAGINAS 
                wSheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
                // Letter paper, landscape and 80 percent zoom set the printed layout.
                wSheet.PageSetup.PaperSize = Excel.XlPaperSize.xlPaperLetter;
                wSheet.PageSetup.Zoom = 80;

                //COLOCA BORDE A TODOS LOS QUE TIENEN INFORMACION
                Excel.Range borderRange;

                // Thin lines on every cell of the used block plus a medium outline around it; with
                // 10 grid rows and 22 columns the block is A1 to V11.
                borderRange = (Excel.Range)wSheet.Range[wSheet.Cells[1, 1], wSheet.Cells[dgView.RowCount + 1, dgView.ColumnCount]];
                borderRange.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
                borderRange.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlMedium, Excel.XlColorIndex.xlColorIndexAutomatic, Excel.XlColorIndex.xlColorIndexAutomatic);

                // The instance is handed to the user here, so it stays open after this method
                // returns.
                exApp.Visible = true;
            }
            catch
            {
                // The hidden instance started above is ended, so no Excel is left running.
                if (exApp != null)
                    exApp.Quit();
                // Any failure in the try, including a null cell value or non-integer text past
                // column index 2 in summary mode, ends here with a generic message.
                MessageBox.Show("Error");
            }
            finally
            {

            }
        }

        /// <summary>
        /// Colours each document column by the whole value shown in the cell. "0" marks missing
        /// evidence (salmon), "-1" hides the cell with white on white, and anything else, such as
        /// a count of 10, counts as captured (green).
        /// </summary>
        private void GridViewMatriz_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Runs for every cell the grid formats, in either view.
            DataGridView datalistado = sender as DataGridView;
            // Each document column is tested by its exact name with ==, so a renamed column falls
            // through and keeps the default style, and columns not listed are never touched.
            // e.Value.ToString() needs a non-null value; a DBNull cell gives "", which is neither
            // "0" nor "-1" and so turns green.
            if (datalistado.Columns[e.ColumnIndex].Name == "Factura")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                // The single & evaluates both Equals calls. The result is the same as with &&
                // because neither call has side effects.
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            // Same three-way rule as Factura. Exactly one of the three tests matches any value, so
            // the branches never overwrite each other, and the same holds for each column block
            // below.
            if (datalistado.Columns[e.ColumnIndex].Name == "XML")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Pago")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Contrato")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Aviso Contr")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Audio/Video")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Imagen/Foto")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Hoja Mem")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Cred Elec")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Recibo Int")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Permiso Coloc")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Kardex")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Relación Porm")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Cotización")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Expediente")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Otros")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "REL")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Estado Cta")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
            if (datalistado.Columns[e.ColumnIndex].Name == "Acuse")
            {
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
        }

        /// <summary>
        /// An empty grid, including one just cleared by a filter change or view switch, makes the
        /// button do nothing; otherwise the export runs under the wait cursor.
        /// </summary>
        private void buttonExcel_Click(object sender, EventArgs e)
        {
            if (GridViewMatriz.RowCount == 0)
            { }
            else
            {
                this.Cursor = Cursors.WaitCursor;
                ExportToExcel(GridViewMatriz);
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// The designer turns off the control box and removes the border, so this button is the
        /// form's way to close.
        /// </summary>
        private void buttonCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// SelectedValue is null while the list is empty, so the candidate reload is skipped then,
        /// but the grid and the mail status label are cleared in every case so results of the old
        /// filter are not left on screen. "0" and "-1" are passed as the candidacy and district
        /// arguments.
        /// </summary>
        private void comboBoxEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxEstado.SelectedValue != null)
            {
                string pIdEstado = comboBoxEstado.SelectedValue.ToString();
                CargaCandidato("0", pIdEstado, "-1", this.IdUsuarioGlobal);
            }

            GridViewMatriz.DataSource = null;
            labelEnvioCorreo.Text = "";
        }

        /// <summary>
        /// A new candidate invalidates the loaded matrix, so the grid and status label are cleared.
        /// DataTableMatriz still holds the old table, but the email button requires grid rows and
        /// so cannot send it.
        /// </summary>
        private void comboBoxCandidato_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridViewMatriz.DataSource = null;
            labelEnvioCorreo.Text = "";
        }

        /// <summary>
        /// Sends only in summary view with rows on the grid. The body is the intro text, the HTML
        /// table of DataTableMatriz and a closing note; recipients come from ccorreo's own lookup
        /// for the selected candidate.
        /// </summary>
        private void buttonEnviarCorreo_Click(object sender, EventArgs e)
        {
            if (radioButtonResumen.Checked == true)
            {
                if (GridViewMatriz.RowCount > 0)
                {
                    this.Cursor = Cursors.WaitCursor;
                    int pIdCandidato = Convert.ToInt32(comboBoxCandidato.SelectedValue.ToString());

                    String vCorreo = ConvertToHtmlFile(DataTableMatriz);
                    String vMensaje;
                    String pie;
                    // The intro tells the reader that pink cells are missing and green ones
                    // captured, which is the Salmon and GreenYellow scheme ConvertToHtmlFile
                    // writes.
                    vMensaje = "La siguiente tabla muestra la matriz de evidencias reportadas en la campaña." +
                            "<br/>Para el candidato : " +
                            comboBoxCandidato.Text + "<br/>Las celdas en color rosa son las evidencias faltantes para el Tipo de Gasto y Documento." +
                            "<br/>Las celdas en color verde son las evidencias capturadas para el Tipo de Gasto y Documento." +
                            "<br/>Nota: Las evidencias: ACUSE DE CANCELACIÓN SAT, AVISO DE CONTRATACIÓN Y OTRAS EVIDENCIAS son Opcionales." +
                            "<br/><br/>";

                    pie = "<br/>El correo emisor es solo de notificación y no acepta respuestas." +
                                 "<br/>Favor de contactar a su supervisor o enlace contable para dudas o comentarios respecto a la información enviada.";


                    // ccorreo runs synchronously and sets estado before returning, which the check
                    // below depends on.
                    ccorreo("Aviso de Avance en Carga de Evidencias", vMensaje + vCorreo + pie, "avisos@example.com", "");

                    // estado is set by ccorreo. It becomes false only when the send failed.
                    if (estado == true)
                    {
                        MessageBox.Show(" Correo de reporte de evidencias enviado......");
                    }
                    else
                    {
                        MessageBox.Show("Error");
                    }

                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Builds the HTML table sent in the email body. It uses the same colour scheme as the
        /// grid, matching the whole cell value. A null table throws before anything is built.
        /// </summary>
        public static string ConvertToHtmlFile(DataTable targetTable)
        {
            if (targetTable == null)
            {
                throw new ArgumentNullException("targetTable");
            }

            // The title carries a new GUID on each call, so two bodies built from the same table
            // still differ in their title.
            StringBuilder htmlDocBuilder = new StringBuilder();

            htmlDocBuilder.Append("<html xmlns='http://www.w3.org/1999/xhtml'>");
            htmlDocBuilder.Append("<head>");
            htmlDocBuilder.Append("<title>");
            htmlDocBuilder.Append("Page-");
            htmlDocBuilder.Append(Guid.NewGuid().ToString());
            htmlDocBuilder.Append("</title>");
            htmlDocBuilder.Append("</head>");
            htmlDocBuilder.Append("<body>");

            htmlDocBuilder.Append("<table border='1px' cellpadding='5' cellspacing='0' ");
            htmlDocBuilder.Append("style='border: solid 1px Silver; font-size: x-small;'>");

            // The header row lists every column name in table order, with no colouring.
            htmlDocBuilder.Append("<tr align='left' valign='top'>");
            foreach (DataColumn myColumn in targetTable.Columns)
            {
                htmlDocBuilder.Append("<td align='left' valign='top'>");
                htmlDocBuilder.Append(myColumn.ColumnName);
                htmlDocBuilder.Append("</td>");
            }
            htmlDocBuilder.Append("</tr>");

            foreach (DataRow myRow in targetTable.Rows)
            {
                htmlDocBuilder.Append("<tr align='left' valign='top'>");
                foreach (DataColumn myColumn in targetTable.Columns)
                {
                    string vValor = myRow[myColumn].ToString();
                    // Only these three exact, case-sensitive names are written as plain cells;
                    // every other column goes through the three value tests, exactly one of which
                    // matches, e.g. "0" salmon, "-1" white, "2" or "" green.
                    if (myColumn.ColumnName == "Concepto" ||
                    myColumn.ColumnName == "Tipo de Gasto" ||
                    myColumn.ColumnName == "Agrupador")
                    {
                        htmlDocBuilder.Append("<td align='left' valign='top'>");
                    }
                    else
                    {
                        if (vValor == "0")
                        {
                            htmlDocBuilder.Append("<td align='left' valign='top' bgcolor='Salmon' >");
                        }
                        if (vValor == "-1")
                        {
                            htmlDocBuilder.Append("<td align='left' valign='top'  bgcolor='White' color='White' >");
                        }
                        if (vValor != "-1" & vValor != "0")
                        {
                            htmlDocBuilder.Append("<td align='left' valign='top'  bgcolor='GreenYellow' >");
                        }
                    }
                    // The value text is appended as it is, inside the td opened just above.
                    htmlDocBuilder.Append(myRow[myColumn.ColumnName].ToString());
                    htmlDocBuilder.Append("</td>");
                }

                htmlDocBuilder.Append("</tr>");
            }

            htmlDocBuilder.Append("</table>");

            htmlDocBuilder.Append("</body>");
            htmlDocBuilder.Append("</html>");
            return htmlDocBuilder.ToString();
        }
        /// <summary>
        /// Looks up recipients for the selected candidate, builds a UTF-8 HTML message and sends it
        /// synchronously. The parameterless SmtpClient takes its host and settings from the
        /// application configuration file. estado is reset first so an earlier failure does not
        /// carry over.
        /// </summary>
        public void ccorreo(string asunto, string mensaje, string cc, string ruta)
        {
            MailMessage email = new MailMessage();
            SmtpClient smtp = new SmtpClient();
            estado = true;

            int pIdCandidato = Convert.ToInt32(comboBoxCandidato.SelectedValue.ToString());
            DataTable correos = CDLoad.fnCargaCorreos(pIdCandidato);
            String correocapturista = "";
            String correocc = "";

            // Each row overwrites both strings, so with several rows only the last row's
            // Capturista and Supervisor values are used; with no rows both stay empty and the
            // message has no recipients.
            foreach (DataRow row in correos.Rows)
            {
                correocapturista = (row["Capturista"]).ToString();
                correocc = (row["Supervisor"]).ToString();
            }

            // Each field may hold several addresses separated by semicolons; pieces are trimmed
            // and blank ones skipped, so "one; ;two;" yields two recipients.
            string[] arrto = correocapturista.Split(';');
            foreach (string correoTo in arrto)
                if (correoTo.Trim() != "")
                    email.To.Add(correoTo.Trim());
            string[] arrcc = correocc.Split(';');
            foreach (string correoCC in arrcc)
                if (correoCC.Trim() != "")
                    email.CC.Add(correoCC.Trim());

            // Subject and body use UTF-8 so accented Spanish text survives, and IsBodyHtml makes
            // the table render as a table.
            email.From = new MailAddress("notificaciones@example.com", "Notificaciones", System.Text.Encoding.UTF8);
            email.Subject = asunto;
            email.SubjectEncoding = System.Text.Encoding.UTF8;
            email.Body = mensaje;
            email.BodyEncoding = System.Text.Encoding.UTF8;
            email.IsBodyHtml = true;

            // A failed send, an SmtpException or a message with no recipient, is turned into
            // estado = false. A malformed address rejected by To.Add still propagates to the caller.
            try { smtp.Send(email); }
            catch (Exception ex)
            {
                estado = false;
                merror = ex.Message;
                MessageBox.Show("MENSAJE TRANSFERENCIA" + merror);

            }
            finally
            {
                // Both objects are disposed whether the send worked or failed.
                email.Dispose();
                smtp.Dispose();
            }
        }

        /// <summary>
        /// Only the summary view is mailed, so the send button is disabled here;
        /// buttonEnviarCorreo_Click also checks the summary radio button itself.
        /// </summary>
        private void radioButtonDetallado_CheckedChanged(object sender, EventArgs e)
        {
            buttonEnviarCorreo.Enabled = false;
        }

        /// <summary>
        /// Switching back to the summary view re-enables sending. Either switch clears the grid,
        /// whose rows belong to the other view, so they are neither mailed nor exported as it.
        /// </summary>
        private void radioButtonResumen_CheckedChanged(object sender, EventArgs e)
        {
            buttonEnviarCorreo.Enabled = true;
            GridViewMatriz.DataSource = null;
        }
    }
}
