/*
 * Loads a matrix of expense evidence from CDLoad into DataTableMatriz, binds it to GridViewMatriz
 * and colours its cells by value; it can also copy the grid to an Excel workbook or mail the table
 * as HTML. On load the period and state combos are filled, and a change of state fills the
 * candidate combo and clears the grid. The query button checks the date range and then calls
 * RefrescaGridDetalle or RefrescaGridResumen, depending on radioButtonDetalle. DataTableMatriz is
 * the shared state: each refresh replaces it, the grid shows it, and the mail handler turns it
 * into HTML before ccorreo sends it and reports back through estado. IdUsuarioGlobal must be set
 * before the form loads, because Load passes it to the state query.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
namespace WindowsFormsAppClienteDescarga
{
    /// <summary>
    /// InitializeComponent creates every control and attaches these handlers: Load, the Consultar,
    /// Excel and Cerrar clicks, the state combo's SelectedIndexChanged and the grid's
    /// CellFormatting.
    /// </summary>
    public class FormMatrizSeguimientoGlobal : Form
    {
        /// <summary>
        /// Tracks the outcome of the last mail send. ccorreo resets it to true before each attempt,
        /// and only its catch writes false.
        /// </summary>
        private bool estado = true;
        /// <summary>
        /// Holds the message of the last exception caught by ccorreo; the error box shows it right
        /// after it is set.
        /// </summary>
        private string merror;
        /// <summary>
        /// Each Refresca method replaces this table and binds it to GridViewMatriz.
        /// buttonEnviarCorreo_Click reads it to build the mail table, so the mail shows the last
        /// query that was loaded, not a fresh one.
        /// </summary>
        DataTable DataTableMatriz = new DataTable();
        /// <summary>
        /// Set by the code that creates the form, before the form loads. The Load handler passes it
        /// to the state query and comboBoxEstado_SelectedIndexChanged passes it to the candidate
        /// query, so if it is never set they receive 0.
        /// </summary>
        public int IdUsuarioGlobal;
        /// <summary>
        /// Data access object behind every combo load, every grid load and the mail address lookup;
        /// the form only calls its fnCarga methods and binds or reads what they return.
        /// </summary>
        ClaseDownLoad CDLoad = new ClaseDownLoad();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent must run first, because it creates every control the handlers touch
        /// and attaches the event handlers.
        /// </summary>
        public FormMatrizSeguimientoGlobal()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Loads the per-candidate matrix from the selected candidate, period, state, date range
        /// and cancelled flag, binds it, then sizes three named columns and centres columns 3 to
        /// 21. The period, candidate and state combos must each have a non-null SelectedValue,
        /// since ToString is called on each; candidate and state must also hold integers for
        /// Convert.ToInt32.
        /// </summary>
        void RefrescaGrid()
        {

            // The cancelled flag is sent as an int: -1 when checkBoxCancelados is checked and 0
            // otherwise. The detail and summary loads use the same encoding.
            int Cancelado = 0;
            if (checkBoxCancelados.Checked == true)
            {
                Cancelado = -1;
            }
            DateTime DtInicio = dateTimePickerFechaInicial.Value;
            DateTime DtFinal = dateTimePickerFechaFinal.Value;
            // An empty period value is replaced by "0" before it is sent, so the query never
            // receives an empty period id.
            string IdPeriodo = comboBoxPeriodo.SelectedValue.ToString();
            if (IdPeriodo == "")
            {
                IdPeriodo = "0";
            }
            int IdCandidato = Convert.ToInt32(comboBoxCandidato.SelectedValue.ToString());
            int IdEstado = Convert.ToInt32(comboBoxEstado.SelectedValue.ToString());
            // Both dates are sent as text in yyyy-MM-dd form, which drops the time of day the
            // pickers carry. The returned table replaces DataTableMatriz before it is bound.
            DataTableMatriz = CDLoad.fnCargaMatriz(IdCandidato, IdPeriodo, DtInicio.ToString("yyyy-MM-dd"), DtFinal.ToString("yyyy-MM-dd"), Cancelado,IdEstado);
            GridViewMatriz.DataSource = DataTableMatriz;
            // These three names must be columns of the returned table for the width assignments to
            // work.
            GridViewMatriz.Columns["CONCEPTO"].Width = 150;
            GridViewMatriz.Columns["Tipo de Gasto"].Width = 150;
            GridViewMatriz.Columns["Agrupador"].Width = 250;
            // Centring by position assumes the table has at least 22 columns. Indexes 3 to 21
            // cover 19 columns, and a shorter table makes the indexer throw.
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

            // Header cells and body cells have separate styles, so the same 19 columns are centred
            // a second time for their data.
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
        /// Loads the detail matrix for the selected state. The candidate id is fixed at -3 instead
        /// of being read from the combo; period, state and date range come from the filter
        /// controls.
        /// </summary>
        void RefrescaGridDetalle()
        {

            int Cancelado = 0;
            if (checkBoxCancelados.Checked == true)
            {
                Cancelado = -1;
            }
            // The payments-only flag is sent as text: "175" when checkBoxSoloPagos is checked and
            // "0" otherwise.
            string SoloPagos = "0";
            if (checkBoxSoloPagos.Checked == true)
            {
                SoloPagos = "175";
            }
            DateTime DtInicio = dateTimePickerFechaInicial.Value;
            DateTime DtFinal = dateTimePickerFechaFinal.Value;
            string IdPeriodo = comboBoxPeriodo.SelectedValue.ToString();
            if (IdPeriodo == "")
            {
                IdPeriodo = "0";
            }
            int IdCandidato = -3;
            // Unlike in RefrescaGrid, the state id stays a string here and an empty value becomes
            // "-1", while an empty period still becomes "0".
            string IdEstado = comboBoxEstado.SelectedValue.ToString();
            if (IdEstado == "")
            {
                IdEstado = "-1";
            }
            // Unbinding first makes the grid build its columns from the new table alone, without
            // the columns of the previous one.
            GridViewMatriz.DataSource = null;
            DataTableMatriz = CDLoad.fnCargaMatrizDetalleSeguimoento(IdCandidato, IdPeriodo, DtInicio.ToString("yyyy-MM-dd"), DtFinal.ToString("yyyy-MM-dd"), Cancelado, IdEstado, SoloPagos);
            GridViewMatriz.DataSource = DataTableMatriz;
            // Only the three named columns are sized here; detail mode applies no column
            // alignment.
            GridViewMatriz.Columns["CONCEPTO"].Width = 150;
            GridViewMatriz.Columns["Tipo de Gasto"].Width = 150;
            GridViewMatriz.Columns["Agrupador"].Width = 250;
        }
        /// <summary>
        /// Uses the same filters and encodings as RefrescaGridDetalle, including the fixed
        /// candidate id -3, but loads the summary table through fnCargaMatrizDetalleResumen.
        /// </summary>
        void RefrescaGridResumen()
        {

            int Cancelado = 0;
            if (checkBoxCancelados.Checked == true)
            {
                Cancelado = -1;
            }
            string SoloPagos = "0";
            if (checkBoxSoloPagos.Checked == true)
            {
                SoloPagos = "175";
            }
            DateTime DtInicio = dateTimePickerFechaInicial.Value;
            DateTime DtFinal = dateTimePickerFechaFinal.Value;
            string IdPeriodo = comboBoxPeriodo.SelectedValue.ToString();
            if (IdPeriodo == "")
            {
                IdPeriodo = "0";
            }
            int IdCandidato = -3;
            string IdEstado = comboBoxEstado.SelectedValue.ToString();
            if (IdEstado == "")
            {
                IdEstado = "-1";
            }
            GridViewMatriz.DataSource = null;
            DataTableMatriz = CDLoad.fnCargaMatrizDetalleResumen(IdCandidato, IdPeriodo, DtInicio.ToString("yyyy-MM-dd"), DtFinal.ToString("yyyy-MM-dd"), Cancelado, IdEstado, SoloPagos);
            GridViewMatriz.DataSource = DataTableMatriz;
            // The widths apply only while radioButtonDetalle is checked.
            // buttonConsultaCarpetas_Click_1 calls this method only when it is not checked, so on
            // that path the table keeps its automatic widths.
            if (radioButtonDetalle.Checked == true)
            {
                GridViewMatriz.Columns["CONCEPTO"].Width = 150;
                GridViewMatriz.Columns["Tipo de Gasto"].Width = 150;
                GridViewMatriz.Columns["Agrupador"].Width = 250;
            }
        }
        /// <summary>
        /// Copies a grid into a new Excel workbook one cell at a time. Row 1 gets the column Name
        /// values rather than HeaderText, and each grid row goes one sheet row lower. Any exception
        /// is swallowed without a message, and Excel is made visible only after every cell is
        /// written. Example: with 2 columns and 3 rows, A1:B1 get the names and A2:B4 the values.
        /// </summary>
        void ExportarDatos(DataGridView datalistado)
        {
            try
            {
                //Creamos las variables
                Excel.Application exApp = new Excel.Application();
                //Añadimos el Libro al programa, y la hoja al libro
                exApp.Workbooks.Add(true);
                // The counters are 1-based because Excel cells are; each pass increments the
                // counter before writing.
                Int32 indiceColumna = 0;
                //recorremos todas las Columnas del DatagridView
                foreach (DataGridViewColumn Col in datalistado.Columns)
                {   //Llenamos la fila 1 con el nombre de las Columnas.
                    indiceColumna++;
                    exApp.Cells[1, indiceColumna] = Col.Name;
                }
                Int32 indiceFila = 0;
                //recorremos todas las filas y por cada fila
                foreach (DataGridViewRow row in datalistado.Rows)
                {  //recorremos todas las columnas y extraemos los valores de las celdas
                    indiceFila++;
                    // Reset for each row so every row starts again at column 1.
                    indiceColumna = 0;
                    foreach (DataGridViewColumn Col in datalistado.Columns)
                    {
                        indiceColumna++;
                        // indiceFila + 1 leaves row 1 for the headers written above.
                        exApp.Cells[indiceFila + 1, indiceColumna] = row.Cells[Col.Name].Value;
                    }
                }
                //Hacemos visible el libro Excel Generado
                exApp.Visible = true;
            }
            catch (Exception) //en caso de error se va por aqui
            {
            }
        }


        /// <summary>
        /// DisplayMember and ValueMember are set before DataSource, so the combo uses the "Periodo"
        /// text and the "idperiodo" value as soon as it binds. The Refresca methods read that value
        /// through SelectedValue.
        /// </summary>
        protected void CargaPeriodo()
        {
            comboBoxPeriodo.DisplayMember = "Periodo";
            comboBoxPeriodo.ValueMember = "idperiodo";
            comboBoxPeriodo.DataSource = CDLoad.fnCargaPeriodo();
        }
        /// <summary>
        /// Same steps as FormMatrizSeguimientoGlobal_Load: periods first, then the states for
        /// IdUsuarioGlobal with candidacy "0", and finally the mail label is blanked.
        /// </summary>
        private void FormMatrizDetallada_Load(object sender, EventArgs e)
        {
            CargaPeriodo();
            CargaEstadoCandidatura(IdUsuarioGlobal, "0");
            labelEnvioCorreo.Text = "";
        }

        private void buttonConsultaCarpetas_Click(object sender, EventArgs e)
        {

        }

        private void GridViewMatriz_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// Binds the candidates for the given candidacy, state, district and user. The
        /// "IdCandidato" value member is what RefrescaGrid and ccorreo convert to int.
        /// </summary>
        protected void CargaCandidato(string pIdCandidatura, string pIdEstado, string pIDdistrito, int IdUsuario)
        {
            comboBoxCandidato.DisplayMember = "Candidato";
            comboBoxCandidato.ValueMember = "IdCandidato";
            comboBoxCandidato.DataSource = CDLoad.fnCargaCandidato(pIdCandidatura, pIdEstado, pIDdistrito, IdUsuario);
        }
        /// <summary>
        /// Binding the state combo can change its selection. That raises
        /// comboBoxEstado_SelectedIndexChanged, which loads the candidates for the selected state.
        /// The "IdEstado" value member feeds every matrix query.
        /// </summary>
        protected void CargaEstadoCandidatura(int pIdUsuario, string pIdCandidatura)
        {
            comboBoxEstado.DisplayMember = "Estado";
            comboBoxEstado.ValueMember = "IdEstado";
            comboBoxEstado.DataSource = CDLoad.fnCargaEstadoCandidatura(pIdUsuario, pIdCandidatura);
        }

        /// <summary>
        /// Builds a new visible Excel workbook from the grid, with a bold silver header row and
        /// landscape letter page setup. In summary mode it colours count cells salmon for 0 and
        /// green for positive values. Any exception shows a bare "Error" box, and the Excel
        /// instance already started is quit.
        /// </summary>
        public void ExportToExcel(DataGridView dgView)
        {

            // The font name and size are applied to every cell of the sheet before any value is
            // written.
            const string fontName = "Verdana";
            const int fontSize = 8;

            Excel.Application excelapp = null;
            try
            {
                excelapp = new Excel.Application();
                Excel.Workbook excelworkbook = excelapp.Workbooks.Add(Type.Missing);

                Excel.Worksheet excelWorksheet = (Excel.Worksheet)excelworkbook.ActiveSheet;

                excelWorksheet.Rows.Cells.Font.Size = fontSize;
                excelWorksheet.Rows.Cells.Font.Name = fontName;

                // j first counts the header columns; the for loop below then reuses it as a
                // zero-based column index.
                int i = 0;
                int j = 0;

                (excelWorksheet.get_Range(
                    excelWorksheet.Cells[1, 1], excelWorksheet.Cells[1, dgView.ColumnCount]).Font).Bold = true;
                (excelWorksheet.get_Range(
                    excelWorksheet.Cells[1, 1], excelWorksheet.Cells[1, dgView.ColumnCount]).Interior).Color =
                    System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Silver);

                // Headers skip hidden columns and use HeaderText, and ++j puts the k-th visible
                // header in column k. The bold silver band above covers ColumnCount columns,
                // hidden ones included.
                foreach (DataGridViewColumn col in dgView.Columns)
                {
                    if (col.Visible)
                        excelWorksheet.Cells[1, ++j] = col.HeaderText;
                }
   
                // The row count comes from GridViewMatriz, and both Excel buttons pass that same
                // grid as dgView. Data starts at Excel row 2 and column 1, hence i + 2 and j + 1.
                for (i = 0; i < GridViewMatriz.RowCount; i++)
                {
                    for (j = 0; j < dgView.ColumnCount; j++)
                    {
                        // Each value is written as its ToString text, so Excel receives strings
                        // rather than numbers; a DBNull cell becomes an empty string.
                        excelWorksheet.Cells[i + 2, j + 1] = dgView.Rows[i].Cells[j].Value.ToString();
                        Excel.Range range = (Excel.Range)excelWorksheet.Cells[i + 2, j + 1];
                        // Cells are coloured only when radioButtonConteo is checked.
                        if (radioButtonConteo.Checked == true)
                        {
                            // j > 3 starts at zero-based column 4, which is Excel column E. Only
                            // the exact text "0" turns salmon; "00" falls to the numeric test
                            // below, where it parses to 0 and gets no fill.
                            if (dgView.Rows[i].Cells[j].Value.ToString() == "0" & j > 3)
                            {
                                excelWorksheet.get_Range(range, range).Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Salmon);
                            }
                            // In this mode every cell from column 4 on must parse as an int. Text
                            // such as "" or "1.5" makes Convert.ToInt32 throw, which ends in the
                            // catch: Excel is quit and the error box is shown.
                            if (j > 3)
                            {
                                //j>3 es para que lea a partir de rojo en evidencias no en columna de aviso
                                if (Convert.ToInt32(dgView.Rows[i].Cells[j].Value.ToString()) > 0 & j > 3)
                                {
                                    // Example: "3" parses to 3 and turns green, while "-1" parses
                                    // to -1 and gets no fill.
                                    excelWorksheet.get_Range(range, range).Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.GreenYellow);
                                }
                            }
                        }
                    }
                }
                // AutoFit runs after all values are in, so the widths fit the written text.
                excelWorksheet.Columns.AutoFit();

                excelWorksheet.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;
                excelWorksheet.PageSetup.PaperSize = Excel.XlPaperSize.xlPaperLetter;
                // Prints the sheet at 80 percent.
                excelWorksheet.PageSetup.Zoom = 80; //valor de acercamiento / amplificacion
                
                // The border range spans the header row plus one row per grid row. With 10 data
                // rows it runs from A1 to row 11 across ColumnCount columns.
                var rangeBordes = (Excel.Range)excelWorksheet.get_Range(excelWorksheet.Cells[1, 1], excelWorksheet.Cells[dgView.RowCount+1, dgView.ColumnCount]);
                // Borders draws every inside and edge line of the range; BorderAround then adds a
                // thin outline in the automatic colour.
                rangeBordes.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;//asigna bordes
                rangeBordes.BorderAround(Excel.XlLineStyle.xlContinuous, Excel.XlBorderWeight.xlThin, Excel.XlColorIndex.xlColorIndexAutomatic,Excel.XlColorIndex.xlColorIndexAutomatic);
                // Visible is set last, so the user sees the workbook only once formatting has
                // succeeded; any failure before this point goes to the catch.
                excelapp.Visible = true;
            }
            catch
            {
                // The hidden instance started above is ended, so no Excel is left running.
                if (excelapp != null)
                    excelapp.Quit();
                // The box shows no detail because the exception is not captured.
                MessageBox.Show("Error");
            }
            finally
            {
            }
        }

        private void GridViewMatriz_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {

            // e.Value.ToString() is called in each listed column, so those cells need a non-null
            // value. A DBNull cell gives empty text, which is neither "0" nor "-1", and turns
            // green.
            DataGridView datalistado = sender as DataGridView;
            // Every column below follows the same three-way rule on the whole cell text. 0 turns
            // salmon, the marker -1 is painted white on white so it is hidden, and anything else,
            // such as 10, turns green.
            if (datalistado.Columns[e.ColumnIndex].Name == "Factura")
            {
                // The comparison is on the whole text, so "0.00" or " 0" does not count as zero
                // and turns green.
                if (e.Value.ToString().Equals("0"))
                {
                    e.CellStyle.BackColor = Color.Salmon;
                    e.CellStyle.ForeColor = Color.Black;
                }
                if (e.Value.ToString().Equals("-1"))
                {
                    // White on white hides the text only while the cell is not selected. Selected
                    // cells use the selection colours, which these lines leave unchanged.
                    e.CellStyle.BackColor = Color.White;
                    e.CellStyle.ForeColor = Color.White;
                }
                // The third test is the complement of the first two, so exactly one style applies
                // to each value.
                if (!e.Value.ToString().Equals("0") & !e.Value.ToString().Equals("-1"))
                {
                    e.CellStyle.BackColor = Color.GreenYellow;
                    e.CellStyle.ForeColor = Color.Black;
                }
            }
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
            // This name contains an accented letter and must match the table's column name
            // character for character.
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
            // The same exact-match rule applies to this accented name.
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
            // Last of the 19 names; any column not listed here keeps the grid's default style.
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
        /// With no rows there is nothing to export, so Excel is never started. The wait cursor
        /// covers the whole export, which writes one cell at a time.
        /// </summary>
        private void buttonExcel_Click(object sender, EventArgs e)
        {
            if (GridViewMatriz.RowCount == 0)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            ExportToExcel(GridViewMatriz);
            this.Cursor = Cursors.Default;
        }

        private void buttonCerrar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Loads the candidates of the newly selected state with candidacy "0", district "-1" and
        /// IdUsuarioGlobal. The grid and the mail label are cleared so results for the previous
        /// state do not stay on screen.
        /// </summary>
        private void comboBoxEstado_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Nothing to load while no state is selected.
            if (comboBoxEstado.SelectedValue == null)
            {
                return;
            }
            string pIdEstado = comboBoxEstado.SelectedValue.ToString();
            CargaCandidato("0", pIdEstado, "-1", IdUsuarioGlobal);
            GridViewMatriz.DataSource = null;
            labelEnvioCorreo.Text = "";
        }

        /// <summary>
        /// Clears the grid and the mail label whenever another candidate is picked.
        /// </summary>
        private void comboBoxCandidato_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridViewMatriz.DataSource = null;
            labelEnvioCorreo.Text = "";
        }

        /// <summary>
        /// Runs only in summary mode with rows loaded. The body is the intro text, two line breaks,
        /// the HTML table built from DataTableMatriz, then the footer. The &lt;br/&gt; tags render
        /// because ccorreo sends the body as HTML, and the result is read from estado once ccorreo
        /// returns.
        /// </summary>
        private void buttonEnviarCorreo_Click(object sender, EventArgs e)
        {
            if (radioButtonResumen.Checked == true)
            {
                if (GridViewMatriz.RowCount > 0)
                {
                    this.Cursor = Cursors.WaitCursor;
                    int IdCandidato = Convert.ToInt32(comboBoxCandidato.SelectedValue.ToString());
                    // DataTableMatriz is the table last bound to the grid, so the mail reflects
                    // the last query that was run.
                    string StrTablaHtml = ConvertToHtmlFile(DataTableMatriz);
                    string StrMensaje = "La siguiente tabla muestra la matriz de evidencias reportadas en la campaña." +
                                         "<br/>" +
                                            "Para el candidato : "+ comboBoxCandidato.Text +
                                         "<br/>" +
                                         "Las celdas en color rosa son las evidencias faltantes para el Tipo de Gasto y Documento." +
                                         "<br/>" +
                                         "Las celdas en color verde son las evidencias capturadas para el Tipo de Gasto y Documento." +
                                         "<br/>" +
                                         "Nota: Las evidencias: ACUSE DE CANCELACIÓN SAT, AVISO DE CONTRATACIÓN Y OTRAS EVIDENCIAS son Opcionales.";
                    string StrSeparacion =
                                         "<br/>" +
                                         "<br/>" ;
                    string StrPie = "<br/>" +
                                         "El correo emisor es solo de notificación y no acepta respuestas." +
                                         "<br/>" +
                                         "Favor de contactar a su supervisor o enlace contable para dudas o comentarios respecto a la información enviada.";
                    // The subject and the full HTML body are passed together; ccorreo looks up the
                    // recipients itself from the selected candidate.
                    ccorreo("Aviso de Avance en Carga de Evidencias", StrMensaje + StrSeparacion + StrTablaHtml + StrPie, "avisos.usuario@correo.example", "");
                    // ccorreo sets estado to true, and its catch sets it to false when this send
                    // failed.
                    if (estado)
                    {
                        MessageBox.Show(" Correo de reporte de evidencias enviado......");
                    }
                    else
                    {
                        MessageBox.Show("Error");
                    }
                    // The cursor is restored only inside this branch, which is also the only
                    // branch that changed it.
                    this.Cursor = Cursors.Default;
                }
                
            }
        }
        /// <summary>
        /// Returns the HTML markup as a string; nothing is written to disk despite the method's
        /// name. A null table throws ArgumentNullException. Cell text is appended as is, without
        /// HTML encoding.
        /// </summary>
        public static string ConvertToHtmlFile(DataTable targetTable)
        {
            if (targetTable == null)
            {
                throw new ArgumentNullException("targetTable");
            }
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append("<html xmlns='http://www.w3.org/1999/xhtml'>");

            // HEAD
            stringBuilder.Append("<head>");
            stringBuilder.Append("<title>");
            stringBuilder.Append("Page-");
            // A new GUID gives each generated page a different title.
            stringBuilder.Append(Guid.NewGuid().ToString());
            stringBuilder.Append("</title>");
            stringBuilder.Append("</head>");

            // BODY
            stringBuilder.Append("<body>");
            stringBuilder.Append("<table border='1px' cellpadding='5' cellspacing='0' ");
            stringBuilder.Append("style='border: solid 1px Silver; font-size: x-small;'>");

            stringBuilder.Append("<tr align='left' valign='top'>");
            // The header row takes ColumnName in table column order and uses plain, uncoloured
            // cells.
            foreach (DataColumn column in targetTable.Columns)
            {
                stringBuilder.Append("<td align='left' valign='top'>");
                stringBuilder.Append(column.ColumnName);
                stringBuilder.Append("</td>");
            }
            stringBuilder.Append("</tr>");

            foreach (DataRow row in targetTable.Rows)
            {
                stringBuilder.Append("<tr align='left' valign='top'>");
                foreach (DataColumn column in targetTable.Columns)
                {
                    string ValorCelda = row[column].ToString();
                    // The three text columns stay uncoloured, and every other column gets one of
                    // three bgcolors. The names are compared exactly as written.
                    if (column.ColumnName != "Concepto" & column.ColumnName != "Tipo de Gasto" & column.ColumnName != "Agrupador")
                    {
                        // Here the colour test is exact equality, as in the grid.
                        if (ValorCelda == "0")
                        {
                            stringBuilder.Append("<td align='left' valign='top' bgcolor='Salmon' >");
                        }
                        if (ValorCelda == "-1")
                        {
                            stringBuilder.Append("<td align='left' valign='top'  bgcolor='White' color='White' >");
                        }
                        // Example: "4" and an empty DBNull cell both fall here and get
                        // GreenYellow.
                        if (ValorCelda != "-1" & ValorCelda != "0")
                        {
                            stringBuilder.Append("<td align='left' valign='top'  bgcolor='GreenYellow' >");
                        }
                    }
                    else
                    {
                        stringBuilder.Append("<td align='left' valign='top'>");
                    }
                    // The written text is the same value just tested, looked up again by column
                    // name.
                    stringBuilder.Append(row[column.ColumnName].ToString());

                    stringBuilder.Append("</td>");
                }
                stringBuilder.Append("</tr>");
            }

            stringBuilder.Append("</table>");
            stringBuilder.Append("</body>");
            stringBuilder.Append("</html>");

            // The result is one continuous string with no line breaks; the caller embeds it as is
            // inside a larger HTML body.
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Sends an HTML UTF-8 mail. The To list is the clerk's address or addresses and the CC
        /// list is the supervisor's. A failed send is caught, stored in merror and shown. A malformed
        /// address still goes to the caller.
        /// </summary>
        public void ccorreo(string asunto, string mensaje, string cc, string ruta)
        {
            // The message and the client are both disposed in the finally block, whether the send
            // succeeds or fails.
            System.Net.Mail.MailMessage email = new System.Net.Mail.MailMessage();
            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
            // Reset before anything else, so a failure from an earlier call does not carry over
            // into this one.
            estado = true;

            // Obtiene los correos del capturista y del supervisor del candidato
            int IdCandidato = Convert.ToInt32(comboBoxCandidato.SelectedValue.ToString());
            // Each row overwrites the two strings. With several rows only the last row's addresses
            // are used; with no rows both stay empty and no recipient is added.
            DataTable dt = CDLoad.fnCargaCorreos(IdCandidato);
            string CapturistaCorreo = "";
            string SupervisorCorreo = "";
            foreach (DataRow dr in dt.Rows)
            {
                CapturistaCorreo = dr["Capturista"].ToString();
                SupervisorCorreo = dr["Supervisor"].ToString();
            }

            char[] delimiterChars = { ';' };
            // Several addresses may be packed in one field, separated by ';'. Each part is trimmed
            // before it is added. Split keeps empty parts, such as the one after a trailing ';' or
            // an empty field, and those are skipped.
            string[] ListaToEnviarCorreo = CapturistaCorreo.Split(delimiterChars);
            foreach (string correoTo in ListaToEnviarCorreo)
                if (correoTo.Trim() != "")
                    email.To.Add(correoTo.Trim());

            string[] ListaCCEnviarCorreo = SupervisorCorreo.Split(delimiterChars);
            foreach (string correoCC in ListaCCEnviarCorreo)
                if (correoCC.Trim() != "")
                    email.CC.Add(correoCC.Trim());


            // The sender address and display name are fixed, with UTF-8 used for the display name.
            email.From = new System.Net.Mail.MailAddress("notificaciones@correo.example", "Notificaciones", System.Text.Encoding.UTF8);

            email.Subject = asunto;
            email.SubjectEncoding = System.Text.Encoding.UTF8;

            email.Body = mensaje;
            email.BodyEncoding = System.Text.Encoding.UTF8;

            // An HTML body lets the <br/> tags and the table from ConvertToHtmlFile render in the
            // mail.
            email.IsBodyHtml = true;

            try
            {
                // A SmtpClient created without arguments takes its host and port from the
                // application configuration. If no recipient was added, Send throws
                // InvalidOperationException, and the catch turns that into estado false.
                smtp.Send(email);
                // The finally block still runs after this return, disposing the message and the
                // client.
                return;
            }
            catch (Exception e)
            {
                estado = false;
                merror = e.Message;
                MessageBox.Show("MENSAJE TRANSFERENCIA" + merror);
                return;
            }
            finally
            {
                // Runs on every path, after the return of either branch.
                email.Dispose();
                smtp.Dispose();
            }
        }

        /// <summary>
        /// Disables mail sending in detailed mode; buttonEnviarCorreo_Click also checks
        /// radioButtonResumen itself.
        /// </summary>
        private void radioButtonDetallado_CheckedChanged(object sender, EventArgs e)
        {
            buttonEnviarCorreo.Enabled = false;
        }

        /// <summary>
        /// Enables the mail button when the summary option is chosen.
        /// </summary>
        private void radioButtonResumen_CheckedChanged(object sender, EventArgs e)
        {
            buttonEnviarCorreo.Enabled = true;
        }

        /// <summary>
        /// The query handler. The detail/summary choice comes from radioButtonDetalle, and the
        /// three-day limit applies to the detail.
        /// </summary>
        private void buttonConsultaCarpetas_Click_1(object sender, EventArgs e)
        {
            // Value includes the time of day, which enters the day count below.
            DateTime DTInicioCheck = dateTimePickerFechaInicial.Value;
            DateTime DTFinalCheck = dateTimePickerFechaFinal.Value;
            
            if (radioButtonDetalle.Checked == true)
            {
                TimeSpan difference = DTFinalCheck - DTInicioCheck;
                // Days counts whole days and drops the rest. Example: Monday 09:00 to Friday 08:00
                // is 3 days 23 hours, so Days is 3 and the range is accepted; Friday 09:00 gives 4
                // and is rejected. An end before the start gives a negative count, which passes.
                int days = difference.Days;
                if (days > 3)
                {
                    MessageBox.Show("Solo se permiten rangos de consulta de maximo 3 dias...");
                    return;
                }
            }
            // The wait cursor covers the load and is restored once the grid is bound.
            this.Cursor = Cursors.WaitCursor;
            if (radioButtonDetalle.Checked == true)
            {
                RefrescaGridDetalle();
            }
            else
            {
                RefrescaGridResumen();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// InitializeComponent attaches this to buttonExcel. An empty grid returns before Excel is
        /// started.
        /// </summary>
        private void buttonExcel_Click_1(object sender, EventArgs e)
        {
            if (GridViewMatriz.RowCount == 0)
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            ExportToExcel(GridViewMatriz);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// InitializeComponent attaches this to Load. Periods load before states, and the state
        /// binding then fills the candidates through comboBoxEstado_SelectedIndexChanged. The label
        /// is cleared last, after any handler that also clears it.
        /// </summary>
        private void FormMatrizSeguimientoGlobal_Load(object sender, EventArgs e)
        {
            CargaPeriodo();
            CargaEstadoCandidatura(IdUsuarioGlobal, "0");
            labelEnvioCorreo.Text = "";
        }

        /// <summary>
        /// InitializeComponent attaches this to buttonCerrar. The form has no control box and no
        /// border, so this button is its visible way to close.
        /// </summary>
        private void buttonCerrar_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        #region Codigo generado por el Diseñador de Windows Forms

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was created; the controls are released by
            // base.Dispose through the form's Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioButtonResumen = new System.Windows.Forms.RadioButton();
            this.radioButtonDetallado = new System.Windows.Forms.RadioButton();
            this.checkBoxCancelados = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dateTimePickerFechaFinal = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFechaInicial = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxPeriodo = new System.Windows.Forms.ComboBox();
            this.labelEnvioCorreo = new System.Windows.Forms.Label();
            this.buttonEnviarCorreo = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonCerrar = new System.Windows.Forms.Button();
            this.buttonExcel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.GridViewMatriz = new System.Windows.Forms.DataGridView();
            this.buttonConsultaCarpetas = new System.Windows.Forms.Button();
            this.comboBoxCandidato = new System.Windows.Forms.ComboBox();
            this.comboBoxEstado = new System.Windows.Forms.ComboBox();
            this.checkBoxSoloPagos = new System.Windows.Forms.CheckBox();
            this.radioButtonDetalle = new System.Windows.Forms.RadioButton();
            this.radioButtonConteo = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewMatriz)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButtonResumen
            // 
            this.radioButtonResumen.AutoSize = true;
            this.radioButtonResumen.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.radioButtonResumen.Location = new System.Drawing.Point(336, 146);
            this.radioButtonResumen.Name = "radioButtonResumen";
            this.radioButtonResumen.Size = new System.Drawing.Size(70, 17);
            this.radioButtonResumen.TabIndex = 59;
            this.radioButtonResumen.Text = "Resumen";
            this.radioButtonResumen.UseVisualStyleBackColor = true;
            this.radioButtonResumen.Visible = false;
            // 
            // radioButtonDetallado
            // 
            this.radioButtonDetallado.AutoSize = true;
            this.radioButtonDetallado.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.radioButtonDetallado.Location = new System.Drawing.Point(493, 143);
            this.radioButtonDetallado.Name = "radioButtonDetallado";
            this.radioButtonDetallado.Size = new System.Drawing.Size(70, 17);
            this.radioButtonDetallado.TabIndex = 58;
            this.radioButtonDetallado.Text = "Detallado";
            this.radioButtonDetallado.UseVisualStyleBackColor = true;
            this.radioButtonDetallado.Visible = false;
            // 
            // checkBoxCancelados
            // 
            this.checkBoxCancelados.AutoSize = true;
            this.checkBoxCancelados.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.checkBoxCancelados.Location = new System.Drawing.Point(300, 85);
            this.checkBoxCancelados.Name = "checkBoxCancelados";
            this.checkBoxCancelados.Size = new System.Drawing.Size(160, 17);
            this.checkBoxCancelados.TabIndex = 57;
            this.checkBoxCancelados.Text = "Incluir Registros Cancelados";
            this.checkBoxCancelados.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label11.Location = new System.Drawing.Point(453, 124);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 13);
            this.label11.TabIndex = 56;
            this.label11.Text = "Fecha Final";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label10.Location = new System.Drawing.Point(297, 125);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 13);
            this.label10.TabIndex = 55;
            this.label10.Text = "Fecha Inicial";
            // 
            // dateTimePickerFechaFinal
            // 
            this.dateTimePickerFechaFinal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFechaFinal.Location = new System.Drawing.Point(457, 142);
            this.dateTimePickerFechaFinal.Name = "dateTimePickerFechaFinal";
            this.dateTimePickerFechaFinal.Size = new System.Drawing.Size(151, 20);
            this.dateTimePickerFechaFinal.TabIndex = 54;
            // 
            // dateTimePickerFechaInicial
            // 
            this.dateTimePickerFechaInicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFechaInicial.Location = new System.Drawing.Point(300, 142);
            this.dateTimePickerFechaInicial.Name = "dateTimePickerFechaInicial";
            this.dateTimePickerFechaInicial.Size = new System.Drawing.Size(151, 20);
            this.dateTimePickerFechaInicial.TabIndex = 53;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label8.Location = new System.Drawing.Point(58, 69);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 52;
            this.label8.Text = "Periodo";
            // 
            // comboBoxPeriodo
            // 
            this.comboBoxPeriodo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxPeriodo.FormattingEnabled = true;
            this.comboBoxPeriodo.Location = new System.Drawing.Point(61, 85);
            this.comboBoxPeriodo.Name = "comboBoxPeriodo";
            this.comboBoxPeriodo.Size = new System.Drawing.Size(221, 21);
            this.comboBoxPeriodo.TabIndex = 51;
            // 
            // labelEnvioCorreo
            // 
            this.labelEnvioCorreo.AutoSize = true;
            this.labelEnvioCorreo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEnvioCorreo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelEnvioCorreo.Location = new System.Drawing.Point(324, 595);
            this.labelEnvioCorreo.Name = "labelEnvioCorreo";
            this.labelEnvioCorreo.Size = new System.Drawing.Size(320, 17);
            this.labelEnvioCorreo.TabIndex = 50;
            this.labelEnvioCorreo.Text = "Correo de reporte de evidencias enviado...";
            this.labelEnvioCorreo.Visible = false;
            // 
            // buttonEnviarCorreo
            // 
            this.buttonEnviarCorreo.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonEnviarCorreo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEnviarCorreo.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonEnviarCorreo.Location = new System.Drawing.Point(61, 583);
            this.buttonEnviarCorreo.Name = "buttonEnviarCorreo";
            this.buttonEnviarCorreo.Size = new System.Drawing.Size(150, 41);
            this.buttonEnviarCorreo.TabIndex = 49;
            this.buttonEnviarCorreo.Text = "Envio de Avisos";
            this.buttonEnviarCorreo.UseVisualStyleBackColor = false;
            this.buttonEnviarCorreo.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(1030, 142);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(134, 13);
            this.label7.TabIndex = 48;
            this.label7.Text = "Documentación Capturada";
            this.label7.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(1030, 120);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(123, 13);
            this.label6.TabIndex = 47;
            this.label6.Text = "Documentación Faltante";
            this.label6.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.GreenYellow;
            this.label5.Location = new System.Drawing.Point(999, 143);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 46;
            this.label5.Text = "      ";
            this.label5.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Salmon;
            this.label4.Location = new System.Drawing.Point(999, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 45;
            this.label4.Text = "      ";
            this.label4.Visible = false;
            // 
            // buttonCerrar
            // 
            this.buttonCerrar.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonCerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCerrar.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonCerrar.Location = new System.Drawing.Point(1149, 583);
            this.buttonCerrar.Name = "buttonCerrar";
            this.buttonCerrar.Size = new System.Drawing.Size(150, 41);
            this.buttonCerrar.TabIndex = 44;
            this.buttonCerrar.Text = "Cerrar";
            this.buttonCerrar.UseVisualStyleBackColor = false;
            this.buttonCerrar.Click += new System.EventHandler(this.buttonCerrar_Click_1);
            // 
            // buttonExcel
            // 
            this.buttonExcel.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExcel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonExcel.Location = new System.Drawing.Point(733, 125);
            this.buttonExcel.Name = "buttonExcel";
            this.buttonExcel.Size = new System.Drawing.Size(150, 41);
            this.buttonExcel.TabIndex = 43;
            this.buttonExcel.Text = "Excel";
            this.buttonExcel.UseVisualStyleBackColor = false;
            this.buttonExcel.Click += new System.EventHandler(this.buttonExcel_Click_1);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label3.Location = new System.Drawing.Point(12, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(367, 31);
            this.label3.TabIndex = 42;
            this.label3.Text = "Matriz  de Seguimiento Diario";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label2.Location = new System.Drawing.Point(297, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 41;
            this.label2.Text = "Candidato";
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(58, 122);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 40;
            this.label1.Text = "Estado";
            // 
            // GridViewMatriz
            // 
            this.GridViewMatriz.AllowUserToAddRows = false;
            this.GridViewMatriz.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.GridViewMatriz.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridViewMatriz.Location = new System.Drawing.Point(61, 185);
            this.GridViewMatriz.Name = "GridViewMatriz";
            this.GridViewMatriz.Size = new System.Drawing.Size(1238, 381);
            this.GridViewMatriz.TabIndex = 39;
            this.GridViewMatriz.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridViewMatriz_CellFormatting);
            // 
            // buttonConsultaCarpetas
            // 
            this.buttonConsultaCarpetas.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonConsultaCarpetas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonConsultaCarpetas.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonConsultaCarpetas.Location = new System.Drawing.Point(733, 69);
            this.buttonConsultaCarpetas.Name = "buttonConsultaCarpetas";
            this.buttonConsultaCarpetas.Size = new System.Drawing.Size(150, 41);
            this.buttonConsultaCarpetas.TabIndex = 38;
            this.buttonConsultaCarpetas.Text = "Consultar";
            this.buttonConsultaCarpetas.UseVisualStyleBackColor = false;
            this.buttonConsultaCarpetas.Click += new System.EventHandler(this.buttonConsultaCarpetas_Click_1);
            // 
            // comboBoxCandidato
            // 
            this.comboBoxCandidato.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCandidato.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxCandidato.FormattingEnabled = true;
            this.comboBoxCandidato.Location = new System.Drawing.Point(300, 85);
            this.comboBoxCandidato.Name = "comboBoxCandidato";
            this.comboBoxCandidato.Size = new System.Drawing.Size(308, 21);
            this.comboBoxCandidato.TabIndex = 37;
            this.comboBoxCandidato.Visible = false;
            // 
            // comboBoxEstado
            // 
            this.comboBoxEstado.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxEstado.FormattingEnabled = true;
            this.comboBoxEstado.Location = new System.Drawing.Point(61, 142);
            this.comboBoxEstado.Name = "comboBoxEstado";
            this.comboBoxEstado.Size = new System.Drawing.Size(221, 21);
            this.comboBoxEstado.TabIndex = 36;
            this.comboBoxEstado.SelectedIndexChanged += new System.EventHandler(this.comboBoxEstado_SelectedIndexChanged);
            // 
            // checkBoxSoloPagos
            // 
            this.checkBoxSoloPagos.AutoSize = true;
            this.checkBoxSoloPagos.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.checkBoxSoloPagos.Location = new System.Drawing.Point(466, 85);
            this.checkBoxSoloPagos.Name = "checkBoxSoloPagos";
            this.checkBoxSoloPagos.Size = new System.Drawing.Size(80, 17);
            this.checkBoxSoloPagos.TabIndex = 60;
            this.checkBoxSoloPagos.Text = "Solo Pagos";
            this.checkBoxSoloPagos.UseVisualStyleBackColor = true;
            // 
            // radioButtonDetalle
            // 
            this.radioButtonDetalle.AutoSize = true;
            this.radioButtonDetalle.Checked = true;
            this.radioButtonDetalle.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.radioButtonDetalle.Location = new System.Drawing.Point(635, 81);
            this.radioButtonDetalle.Name = "radioButtonDetalle";
            this.radioButtonDetalle.Size = new System.Drawing.Size(58, 17);
            this.radioButtonDetalle.TabIndex = 61;
            this.radioButtonDetalle.TabStop = true;
            this.radioButtonDetalle.Text = "Detalle";
            this.radioButtonDetalle.UseVisualStyleBackColor = true;
            // 
            // radioButtonConteo
            // 
            this.radioButtonConteo.AutoSize = true;
            this.radioButtonConteo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.radioButtonConteo.Location = new System.Drawing.Point(635, 104);
            this.radioButtonConteo.Name = "radioButtonConteo";
            this.radioButtonConteo.Size = new System.Drawing.Size(70, 17);
            this.radioButtonConteo.TabIndex = 62;
            this.radioButtonConteo.TabStop = true;
            this.radioButtonConteo.Text = "Resumen";
            this.radioButtonConteo.UseVisualStyleBackColor = true;
            // 
            // FormMatrizSeguimientoGlobal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(1370, 749);
            this.ControlBox = false;
            this.Controls.Add(this.radioButtonConteo);
            this.Controls.Add(this.radioButtonDetalle);
            this.Controls.Add(this.checkBoxSoloPagos);
            this.Controls.Add(this.radioButtonResumen);
            this.Controls.Add(this.radioButtonDetallado);
            this.Controls.Add(this.checkBoxCancelados);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dateTimePickerFechaFinal);
            this.Controls.Add(this.dateTimePickerFechaInicial);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxPeriodo);
            this.Controls.Add(this.labelEnvioCorreo);
            this.Controls.Add(this.buttonEnviarCorreo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.buttonCerrar);
            this.Controls.Add(this.buttonExcel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GridViewMatriz);
            this.Controls.Add(this.buttonConsultaCarpetas);
            this.Controls.Add(this.comboBoxCandidato);
            this.Controls.Add(this.comboBoxEstado);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMatrizSeguimientoGlobal";
            this.Text = "FormMatrizSeguimientoGlobal";
            this.Load += new System.EventHandler(this.FormMatrizSeguimientoGlobal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridViewMatriz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion

        /// <summary>
        /// All four radio buttons sit directly on the form, so they form one group and checking any
        /// one unchecks the other three; radioButtonResumen and radioButtonDetallado are hidden.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonResumen;
        private System.Windows.Forms.RadioButton radioButtonDetallado;
        private System.Windows.Forms.CheckBox checkBoxCancelados;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// The Short format shows only the date, but Value still holds a time of day.
        /// </summary>
        private System.Windows.Forms.DateTimePicker dateTimePickerFechaFinal;
        private System.Windows.Forms.DateTimePicker dateTimePickerFechaInicial;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxPeriodo;
        /// <summary>
        /// Hidden in the designer; the Load and combo handlers blank its text.
        /// </summary>
        private System.Windows.Forms.Label labelEnvioCorreo;
        /// <summary>
        /// Hidden in the designer; its click handler also requires radioButtonResumen to be
        /// checked.
        /// </summary>
        private System.Windows.Forms.Button buttonEnviarCorreo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonCerrar;
        private System.Windows.Forms.Button buttonExcel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// AllowUserToAddRows is off, so RowCount equals the row count of the bound table.
        /// CellFormatting is attached for the colouring.
        /// </summary>
        private System.Windows.Forms.DataGridView GridViewMatriz;
        private System.Windows.Forms.Button buttonConsultaCarpetas;
        /// <summary>
        /// A hidden DropDownList, but its SelectedValue still feeds RefrescaGrid and ccorreo, and
        /// each state change refills it.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxCandidato;
        /// <summary>
        /// Not a DropDownList, so text can be typed into it; SelectedIndexChanged is attached to
        /// reload the candidates.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxEstado;
        private System.Windows.Forms.CheckBox checkBoxSoloPagos;
        /// <summary>
        /// Checked in the designer, so the form starts in detail mode with the three-day limit.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonDetalle;
        /// <summary>
        /// Its text reads Resumen. Checking it unchecks radioButtonDetalle, so the query loads the
        /// summary, and it also turns on cell colouring in ExportToExcel.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonConteo;
    }
}
