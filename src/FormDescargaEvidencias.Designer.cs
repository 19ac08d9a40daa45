namespace WindowsFormsAppClienteDescarga
{
    partial class FormDescargaEvidencias
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle estiloEncabezados = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloCeldas = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle estiloEncabezadosFila = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDescargaEvidencias));
            this.buttonConsultaCarpetas = new System.Windows.Forms.Button();
            this.dataGridViewDescargaArchivos = new System.Windows.Forms.DataGridView();
            this.chk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.buttonDescargar = new System.Windows.Forms.Button();
            this.CheckBoxBorrados = new System.Windows.Forms.CheckBox();
            this.comboBoxPeriodo = new System.Windows.Forms.ComboBox();
            this.comboBoxConcepto = new System.Windows.Forms.ComboBox();
            this.comboBoxDocumento = new System.Windows.Forms.ComboBox();
            this.comboBoxDistrito = new System.Windows.Forms.ComboBox();
            this.comboBoxTipoGasto = new System.Windows.Forms.ComboBox();
            this.comboBoxCandidato = new System.Windows.Forms.ComboBox();
            this.comboBoxEstado = new System.Windows.Forms.ComboBox();
            this.comboBoxCandidatura = new System.Windows.Forms.ComboBox();
            this.Descargando = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.dateTimePickerFechaInicial = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFechaFinal = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonCerrar = new System.Windows.Forms.Button();
            this.buttonINE = new System.Windows.Forms.Button();
            this.checkBoxCancelados = new System.Windows.Forms.CheckBox();
            this.buttonEjercer = new System.Windows.Forms.Button();
            this.textBoxAgrupador = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonCierreCamp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDescargaArchivos)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonConsultaCarpetas
            // 
            this.buttonConsultaCarpetas.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonConsultaCarpetas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonConsultaCarpetas.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonConsultaCarpetas.Location = new System.Drawing.Point(160, 175);
            this.buttonConsultaCarpetas.Name = "buttonConsultaCarpetas";
            this.buttonConsultaCarpetas.Size = new System.Drawing.Size(150, 41);
            this.buttonConsultaCarpetas.TabIndex = 0;
            this.buttonConsultaCarpetas.Text = "Consultar";
            this.buttonConsultaCarpetas.UseVisualStyleBackColor = false;
            this.buttonConsultaCarpetas.Click += new System.EventHandler(this.buttonConsultaCarpetas_Click);
            // 
            // dataGridViewDescargaArchivos
            // 
            this.dataGridViewDescargaArchivos.AllowUserToAddRows = false;
            this.dataGridViewDescargaArchivos.AllowUserToDeleteRows = false;
            this.dataGridViewDescargaArchivos.BackgroundColor = System.Drawing.Color.Lavender;
            this.dataGridViewDescargaArchivos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewDescargaArchivos.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SunkenHorizontal;
            this.dataGridViewDescargaArchivos.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            estiloEncabezados.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloEncabezados.BackColor = System.Drawing.SystemColors.Control;
            estiloEncabezados.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloEncabezados.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloEncabezados.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloEncabezados.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloEncabezados.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDescargaArchivos.ColumnHeadersDefaultCellStyle = estiloEncabezados;
            this.dataGridViewDescargaArchivos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDescargaArchivos.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.chk});
            estiloCeldas.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloCeldas.BackColor = System.Drawing.SystemColors.Window;
            estiloCeldas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloCeldas.ForeColor = System.Drawing.SystemColors.ControlText;
            estiloCeldas.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloCeldas.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloCeldas.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewDescargaArchivos.DefaultCellStyle = estiloCeldas;
            this.dataGridViewDescargaArchivos.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.dataGridViewDescargaArchivos.Location = new System.Drawing.Point(160, 223);
            this.dataGridViewDescargaArchivos.Name = "dataGridViewDescargaArchivos";
            estiloEncabezadosFila.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            estiloEncabezadosFila.BackColor = System.Drawing.SystemColors.Control;
            estiloEncabezadosFila.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            estiloEncabezadosFila.ForeColor = System.Drawing.SystemColors.WindowText;
            estiloEncabezadosFila.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            estiloEncabezadosFila.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            estiloEncabezadosFila.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewDescargaArchivos.RowHeadersDefaultCellStyle = estiloEncabezadosFila;
            this.dataGridViewDescargaArchivos.Size = new System.Drawing.Size(1126, 314);
            this.dataGridViewDescargaArchivos.TabIndex = 1;
            // 
            // chk
            // 
            this.chk.HeaderText = "";
            this.chk.Name = "chk";
            this.chk.Width = 50;
            // 
            // buttonDescargar
            // 
            this.buttonDescargar.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonDescargar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDescargar.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonDescargar.Location = new System.Drawing.Point(160, 554);
            this.buttonDescargar.Name = "buttonDescargar";
            this.buttonDescargar.Size = new System.Drawing.Size(247, 41);
            this.buttonDescargar.TabIndex = 2;
            this.buttonDescargar.Text = "Descargar  registros seleccionados";
            this.buttonDescargar.UseVisualStyleBackColor = false;
            this.buttonDescargar.Click += new System.EventHandler(this.buttonDescargar_Click);
            // 
            // CheckBoxBorrados
            // 
            this.CheckBoxBorrados.AutoSize = true;
            this.CheckBoxBorrados.Checked = true;
            this.CheckBoxBorrados.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxBorrados.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.CheckBoxBorrados.Location = new System.Drawing.Point(316, 175);
            this.CheckBoxBorrados.Name = "CheckBoxBorrados";
            this.CheckBoxBorrados.Size = new System.Drawing.Size(151, 17);
            this.CheckBoxBorrados.TabIndex = 3;
            this.CheckBoxBorrados.Text = "Incluir Archivos Eliminados";
            this.CheckBoxBorrados.UseVisualStyleBackColor = true;
            // 
            // comboBoxPeriodo
            // 
            this.comboBoxPeriodo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxPeriodo.FormattingEnabled = true;
            this.comboBoxPeriodo.Location = new System.Drawing.Point(160, 94);
            this.comboBoxPeriodo.Name = "comboBoxPeriodo";
            this.comboBoxPeriodo.Size = new System.Drawing.Size(266, 21);
            this.comboBoxPeriodo.TabIndex = 4;
            this.comboBoxPeriodo.SelectedIndexChanged += new System.EventHandler(this.comboBoxPeriodo_SelectedIndexChanged);
            // 
            // comboBoxConcepto
            // 
            this.comboBoxConcepto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxConcepto.FormattingEnabled = true;
            this.comboBoxConcepto.Location = new System.Drawing.Point(687, 134);
            this.comboBoxConcepto.Name = "comboBoxConcepto";
            this.comboBoxConcepto.Size = new System.Drawing.Size(266, 21);
            this.comboBoxConcepto.TabIndex = 5;
            this.comboBoxConcepto.SelectedIndexChanged += new System.EventHandler(this.comboBoxConcepto_SelectedIndexChanged);
            // 
            // comboBoxDocumento
            // 
            this.comboBoxDocumento.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxDocumento.FormattingEnabled = true;
            this.comboBoxDocumento.Location = new System.Drawing.Point(970, 134);
            this.comboBoxDocumento.Name = "comboBoxDocumento";
            this.comboBoxDocumento.Size = new System.Drawing.Size(266, 21);
            this.comboBoxDocumento.TabIndex = 6;
            // 
            // comboBoxDistrito
            // 
            this.comboBoxDistrito.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxDistrito.FormattingEnabled = true;
            this.comboBoxDistrito.Location = new System.Drawing.Point(442, 134);
            this.comboBoxDistrito.Name = "comboBoxDistrito";
            this.comboBoxDistrito.Size = new System.Drawing.Size(225, 21);
            this.comboBoxDistrito.TabIndex = 7;
            this.comboBoxDistrito.SelectedIndexChanged += new System.EventHandler(this.comboBoxDistrito_SelectedIndexChanged);
            // 
            // comboBoxTipoGasto
            // 
            this.comboBoxTipoGasto.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxTipoGasto.FormattingEnabled = true;
            this.comboBoxTipoGasto.Location = new System.Drawing.Point(970, 94);
            this.comboBoxTipoGasto.Name = "comboBoxTipoGasto";
            this.comboBoxTipoGasto.Size = new System.Drawing.Size(266, 21);
            this.comboBoxTipoGasto.TabIndex = 8;
            this.comboBoxTipoGasto.SelectedIndexChanged += new System.EventHandler(this.comboBoxTipoGasto_SelectedIndexChanged);
            // 
            // comboBoxCandidato
            // 
            this.comboBoxCandidato.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxCandidato.FormattingEnabled = true;
            this.comboBoxCandidato.Location = new System.Drawing.Point(687, 94);
            this.comboBoxCandidato.Name = "comboBoxCandidato";
            this.comboBoxCandidato.Size = new System.Drawing.Size(266, 21);
            this.comboBoxCandidato.TabIndex = 9;
            this.comboBoxCandidato.SelectedIndexChanged += new System.EventHandler(this.comboBoxCandidato_SelectedIndexChanged);
            // 
            // comboBoxEstado
            // 
            this.comboBoxEstado.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxEstado.FormattingEnabled = true;
            this.comboBoxEstado.Location = new System.Drawing.Point(442, 94);
            this.comboBoxEstado.Name = "comboBoxEstado";
            this.comboBoxEstado.Size = new System.Drawing.Size(225, 21);
            this.comboBoxEstado.TabIndex = 10;
            this.comboBoxEstado.SelectedIndexChanged += new System.EventHandler(this.comboBoxEstado_SelectedIndexChanged);
            // 
            // comboBoxCandidatura
            // 
            this.comboBoxCandidatura.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxCandidatura.FormattingEnabled = true;
            this.comboBoxCandidatura.Location = new System.Drawing.Point(160, 134);
            this.comboBoxCandidatura.Name = "comboBoxCandidatura";
            this.comboBoxCandidatura.Size = new System.Drawing.Size(266, 21);
            this.comboBoxCandidatura.TabIndex = 11;
            this.comboBoxCandidatura.SelectedIndexChanged += new System.EventHandler(this.comboBoxCandidatura_SelectedIndexChanged);
            // 
            // Descargando
            // 
            this.Descargando.AutoSize = true;
            this.Descargando.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Descargando.ForeColor = System.Drawing.Color.DarkOrange;
            this.Descargando.Location = new System.Drawing.Point(872, 207);
            this.Descargando.Name = "Descargando";
            this.Descargando.Size = new System.Drawing.Size(310, 13);
            this.Descargando.TabIndex = 12;
            this.Descargando.Text = "Descargando carpetas y archivos, favor de esperar...";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(160, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Periodo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label2.Location = new System.Drawing.Point(160, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Candidatura";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label3.Location = new System.Drawing.Point(439, 78);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Estado";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label4.Location = new System.Drawing.Point(439, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 16;
            this.label4.Text = "Distrito";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label5.Location = new System.Drawing.Point(684, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(55, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Candidato";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label6.Location = new System.Drawing.Point(971, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 18;
            this.label6.Text = "Tipo de Gasto";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label7.Location = new System.Drawing.Point(686, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 13);
            this.label7.TabIndex = 19;
            this.label7.Text = "Concepto";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label8.Location = new System.Drawing.Point(971, 118);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(59, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "Evidencias";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.DarkGray;
            this.label9.Location = new System.Drawing.Point(35, 9);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(329, 31);
            this.label9.TabIndex = 21;
            this.label9.Text = "Descarga de Evidencias";
            // 
            // dateTimePickerFechaInicial
            // 
            this.dateTimePickerFechaInicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFechaInicial.Location = new System.Drawing.Point(533, 180);
            this.dateTimePickerFechaInicial.Name = "dateTimePickerFechaInicial";
            this.dateTimePickerFechaInicial.Size = new System.Drawing.Size(151, 20);
            this.dateTimePickerFechaInicial.TabIndex = 22;
            // 
            // dateTimePickerFechaFinal
            // 
            this.dateTimePickerFechaFinal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFechaFinal.Location = new System.Drawing.Point(703, 180);
            this.dateTimePickerFechaFinal.Name = "dateTimePickerFechaFinal";
            this.dateTimePickerFechaFinal.Size = new System.Drawing.Size(151, 20);
            this.dateTimePickerFechaFinal.TabIndex = 23;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label10.Location = new System.Drawing.Point(530, 164);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "Fecha Inicial";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label11.Location = new System.Drawing.Point(700, 164);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "Fecha Final";
            // 
            // buttonCerrar
            // 
            this.buttonCerrar.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonCerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCerrar.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonCerrar.Location = new System.Drawing.Point(1136, 554);
            this.buttonCerrar.Name = "buttonCerrar";
            this.buttonCerrar.Size = new System.Drawing.Size(150, 41);
            this.buttonCerrar.TabIndex = 26;
            this.buttonCerrar.Text = "Cerrar";
            this.buttonCerrar.UseVisualStyleBackColor = false;
            this.buttonCerrar.Click += new System.EventHandler(this.buttonCerrar_Click);
            // 
            // buttonINE
            // 
            this.buttonINE.BackColor = System.Drawing.Color.HotPink;
            this.buttonINE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonINE.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonINE.Location = new System.Drawing.Point(420, 554);
            this.buttonINE.Name = "buttonINE";
            this.buttonINE.Size = new System.Drawing.Size(247, 41);
            this.buttonINE.TabIndex = 27;
            this.buttonINE.Text = "Marcar registros cargados en INE";
            this.buttonINE.UseVisualStyleBackColor = false;
            this.buttonINE.Click += new System.EventHandler(this.buttonINE_Click);
            // 
            // checkBoxCancelados
            // 
            this.checkBoxCancelados.AutoSize = true;
            this.checkBoxCancelados.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.checkBoxCancelados.Location = new System.Drawing.Point(316, 198);
            this.checkBoxCancelados.Name = "checkBoxCancelados";
            this.checkBoxCancelados.Size = new System.Drawing.Size(160, 17);
            this.checkBoxCancelados.TabIndex = 28;
            this.checkBoxCancelados.Text = "Incluir Registros Cancelados";
            this.checkBoxCancelados.UseVisualStyleBackColor = true;
            // 
            // buttonEjercer
            // 
            this.buttonEjercer.BackColor = System.Drawing.Color.Green;
            this.buttonEjercer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEjercer.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonEjercer.Location = new System.Drawing.Point(673, 554);
            this.buttonEjercer.Name = "buttonEjercer";
            this.buttonEjercer.Size = new System.Drawing.Size(247, 41);
            this.buttonEjercer.TabIndex = 29;
            this.buttonEjercer.Text = "Ejercer Presupuesto";
            this.buttonEjercer.UseVisualStyleBackColor = false;
            this.buttonEjercer.Click += new System.EventHandler(this.buttonEjercer_Click);
            // 
            // textBoxAgrupador
            // 
            this.textBoxAgrupador.Location = new System.Drawing.Point(871, 180);
            this.textBoxAgrupador.Name = "textBoxAgrupador";
            this.textBoxAgrupador.Size = new System.Drawing.Size(365, 20);
            this.textBoxAgrupador.TabIndex = 30;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label12.Location = new System.Drawing.Point(868, 164);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 13);
            this.label12.TabIndex = 31;
            this.label12.Text = "Agrupador";
            // 
            // buttonCierreCamp
            // 
            this.buttonCierreCamp.BackColor = System.Drawing.Color.OrangeRed;
            this.buttonCierreCamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCierreCamp.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.buttonCierreCamp.Location = new System.Drawing.Point(926, 554);
            this.buttonCierreCamp.Name = "buttonCierreCamp";
            this.buttonCierreCamp.Size = new System.Drawing.Size(204, 41);
            this.buttonCierreCamp.TabIndex = 32;
            this.buttonCierreCamp.Text = "Cierre de Campaña";
            this.buttonCierreCamp.UseVisualStyleBackColor = false;
            this.buttonCierreCamp.Click += new System.EventHandler(this.buttonCierreCamp_Click);
            // 
            // FormDescargaEvidencias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(1341, 717);
            this.Controls.Add(this.buttonCierreCamp);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.textBoxAgrupador);
            this.Controls.Add(this.buttonEjercer);
            this.Controls.Add(this.checkBoxCancelados);
            this.Controls.Add(this.buttonINE);
            this.Controls.Add(this.buttonCerrar);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dateTimePickerFechaFinal);
            this.Controls.Add(this.dateTimePickerFechaInicial);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Descargando);
            this.Controls.Add(this.comboBoxCandidatura);
            this.Controls.Add(this.comboBoxEstado);
            this.Controls.Add(this.comboBoxCandidato);
            this.Controls.Add(this.comboBoxTipoGasto);
            this.Controls.Add(this.comboBoxDistrito);
            this.Controls.Add(this.comboBoxDocumento);
            this.Controls.Add(this.comboBoxConcepto);
            this.Controls.Add(this.comboBoxPeriodo);
            this.Controls.Add(this.CheckBoxBorrados);
            this.Controls.Add(this.buttonDescargar);
            this.Controls.Add(this.dataGridViewDescargaArchivos);
            this.Controls.Add(this.buttonConsultaCarpetas);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDescargaEvidencias";
            this.Text = "Sistema de Control de Evidencias - Descarga de Evidencias";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormDescargaEvidencias_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDescargaArchivos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonConsultaCarpetas;
        private System.Windows.Forms.DataGridView dataGridViewDescargaArchivos;
        private System.Windows.Forms.Button buttonDescargar;
        private System.Windows.Forms.CheckBox CheckBoxBorrados;
        private System.Windows.Forms.ComboBox comboBoxPeriodo;
        private System.Windows.Forms.ComboBox comboBoxConcepto;
        private System.Windows.Forms.ComboBox comboBoxDocumento;
        private System.Windows.Forms.ComboBox comboBoxDistrito;
        private System.Windows.Forms.ComboBox comboBoxTipoGasto;
        private System.Windows.Forms.ComboBox comboBoxCandidato;
        private System.Windows.Forms.ComboBox comboBoxEstado;
        private System.Windows.Forms.ComboBox comboBoxCandidatura;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chk;
        private System.Windows.Forms.Label Descargando;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.DateTimePicker dateTimePickerFechaInicial;
        private System.Windows.Forms.DateTimePicker dateTimePickerFechaFinal;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button buttonCerrar;
        private System.Windows.Forms.Button buttonINE;
        private System.Windows.Forms.CheckBox checkBoxCancelados;
        private System.Windows.Forms.Button buttonEjercer;
        private System.Windows.Forms.TextBox textBoxAgrupador;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button buttonCierreCamp;
    }
}
