namespace WindowsFormsAppClienteDescarga
{
    partial class FormMatrizDetallada
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxEstado = new System.Windows.Forms.ComboBox();
            this.comboBoxCandidato = new System.Windows.Forms.ComboBox();
            this.buttonConsultaCarpetas = new System.Windows.Forms.Button();
            this.GridViewMatriz = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonExcel = new System.Windows.Forms.Button();
            this.buttonCerrar = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonEnviarCorreo = new System.Windows.Forms.Button();
            this.labelEnvioCorreo = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxPeriodo = new System.Windows.Forms.ComboBox();
            this.checkBoxCancelados = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dateTimePickerFechaFinal = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFechaInicial = new System.Windows.Forms.DateTimePicker();
            this.radioButtonDetallado = new System.Windows.Forms.RadioButton();
            this.radioButtonResumen = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewMatriz)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBoxEstado
            // 
            this.comboBoxEstado.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxEstado.FormattingEnabled = true;
            this.comboBoxEstado.Location = new System.Drawing.Point(55, 155);
            this.comboBoxEstado.Name = "comboBoxEstado";
            this.comboBoxEstado.Size = new System.Drawing.Size(221, 21);
            this.comboBoxEstado.TabIndex = 11;
            this.comboBoxEstado.SelectedIndexChanged += new System.EventHandler(this.comboBoxEstado_SelectedIndexChanged);
            // 
            // comboBoxCandidato
            // 
            this.comboBoxCandidato.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCandidato.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxCandidato.FormattingEnabled = true;
            this.comboBoxCandidato.Location = new System.Drawing.Point(294, 98);
            this.comboBoxCandidato.Name = "comboBoxCandidato";
            this.comboBoxCandidato.Size = new System.Drawing.Size(308, 21);
            this.comboBoxCandidato.TabIndex = 12;
            this.comboBoxCandidato.SelectedIndexChanged += new System.EventHandler(this.comboBoxCandidato_SelectedIndexChanged);
            // 
            // buttonConsultaCarpetas
            // 
            this.buttonConsultaCarpetas.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonConsultaCarpetas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonConsultaCarpetas.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonConsultaCarpetas.Location = new System.Drawing.Point(797, 92);
            this.buttonConsultaCarpetas.Name = "buttonConsultaCarpetas";
            this.buttonConsultaCarpetas.Size = new System.Drawing.Size(150, 41);
            this.buttonConsultaCarpetas.TabIndex = 13;
            this.buttonConsultaCarpetas.Text = "Consultar";
            this.buttonConsultaCarpetas.UseVisualStyleBackColor = false;
            this.buttonConsultaCarpetas.Click += new System.EventHandler(this.buttonConsultaCarpetas_Click);
            // 
            // GridViewMatriz
            // 
            this.GridViewMatriz.AllowUserToAddRows = false;
            this.GridViewMatriz.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.GridViewMatriz.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridViewMatriz.Location = new System.Drawing.Point(55, 198);
            this.GridViewMatriz.Name = "GridViewMatriz";
            this.GridViewMatriz.Size = new System.Drawing.Size(1238, 381);
            this.GridViewMatriz.TabIndex = 14;
            this.GridViewMatriz.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.GridViewMatriz_CellFormatting);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label1.Location = new System.Drawing.Point(52, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Estado";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label2.Location = new System.Drawing.Point(291, 82);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Candidato";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.label3.Location = new System.Drawing.Point(6, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(257, 31);
            this.label3.TabIndex = 17;
            this.label3.Text = "Matriz  de Evidencia";
            // 
            // buttonExcel
            // 
            this.buttonExcel.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonExcel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExcel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonExcel.Location = new System.Drawing.Point(797, 139);
            this.buttonExcel.Name = "buttonExcel";
            this.buttonExcel.Size = new System.Drawing.Size(150, 41);
            this.buttonExcel.TabIndex = 18;
            this.buttonExcel.Text = "Excel";
            this.buttonExcel.UseVisualStyleBackColor = false;
            this.buttonExcel.Click += new System.EventHandler(this.buttonExcel_Click);
            // 
            // buttonCerrar
            // 
            this.buttonCerrar.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonCerrar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCerrar.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonCerrar.Location = new System.Drawing.Point(1143, 596);
            this.buttonCerrar.Name = "buttonCerrar";
            this.buttonCerrar.Size = new System.Drawing.Size(150, 41);
            this.buttonCerrar.TabIndex = 20;
            this.buttonCerrar.Text = "Cerrar";
            this.buttonCerrar.UseVisualStyleBackColor = false;
            this.buttonCerrar.Click += new System.EventHandler(this.buttonCerrar_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Salmon;
            this.label4.Location = new System.Drawing.Point(993, 131);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "      ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.GreenYellow;
            this.label5.Location = new System.Drawing.Point(993, 156);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(25, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "      ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(1024, 133);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(123, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "Documentación Faltante";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(1024, 155);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(134, 13);
            this.label7.TabIndex = 24;
            this.label7.Text = "Documentación Capturada";
            // 
            // buttonEnviarCorreo
            // 
            this.buttonEnviarCorreo.BackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonEnviarCorreo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonEnviarCorreo.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buttonEnviarCorreo.Location = new System.Drawing.Point(55, 596);
            this.buttonEnviarCorreo.Name = "buttonEnviarCorreo";
            this.buttonEnviarCorreo.Size = new System.Drawing.Size(150, 41);
            this.buttonEnviarCorreo.TabIndex = 25;
            this.buttonEnviarCorreo.Text = "Envio de Avisos";
            this.buttonEnviarCorreo.UseVisualStyleBackColor = false;
            this.buttonEnviarCorreo.Click += new System.EventHandler(this.buttonEnviarCorreo_Click);
            // 
            // labelEnvioCorreo
            // 
            this.labelEnvioCorreo.AutoSize = true;
            this.labelEnvioCorreo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEnvioCorreo.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.labelEnvioCorreo.Location = new System.Drawing.Point(318, 608);
            this.labelEnvioCorreo.Name = "labelEnvioCorreo";
            this.labelEnvioCorreo.Size = new System.Drawing.Size(320, 17);
            this.labelEnvioCorreo.TabIndex = 26;
            this.labelEnvioCorreo.Text = "Correo de reporte de evidencias enviado...";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label8.Location = new System.Drawing.Point(52, 82);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 28;
            this.label8.Text = "Periodo";
            // 
            // comboBoxPeriodo
            // 
            this.comboBoxPeriodo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxPeriodo.FormattingEnabled = true;
            this.comboBoxPeriodo.Location = new System.Drawing.Point(55, 98);
            this.comboBoxPeriodo.Name = "comboBoxPeriodo";
            this.comboBoxPeriodo.Size = new System.Drawing.Size(221, 21);
            this.comboBoxPeriodo.TabIndex = 27;
            // 
            // checkBoxCancelados
            // 
            this.checkBoxCancelados.AutoSize = true;
            this.checkBoxCancelados.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.checkBoxCancelados.Location = new System.Drawing.Point(626, 98);
            this.checkBoxCancelados.Name = "checkBoxCancelados";
            this.checkBoxCancelados.Size = new System.Drawing.Size(160, 17);
            this.checkBoxCancelados.TabIndex = 33;
            this.checkBoxCancelados.Text = "Incluir Registros Cancelados";
            this.checkBoxCancelados.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label11.Location = new System.Drawing.Point(447, 137);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 13);
            this.label11.TabIndex = 32;
            this.label11.Text = "Fecha Final";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.label10.Location = new System.Drawing.Point(291, 138);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 13);
            this.label10.TabIndex = 31;
            this.label10.Text = "Fecha Inicial";
            // 
            // dateTimePickerFechaFinal
            // 
            this.dateTimePickerFechaFinal.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFechaFinal.Location = new System.Drawing.Point(451, 155);
            this.dateTimePickerFechaFinal.Name = "dateTimePickerFechaFinal";
            this.dateTimePickerFechaFinal.Size = new System.Drawing.Size(151, 20);
            this.dateTimePickerFechaFinal.TabIndex = 30;
            // 
            // dateTimePickerFechaInicial
            // 
            this.dateTimePickerFechaInicial.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerFechaInicial.Location = new System.Drawing.Point(294, 155);
            this.dateTimePickerFechaInicial.Name = "dateTimePickerFechaInicial";
            this.dateTimePickerFechaInicial.Size = new System.Drawing.Size(151, 20);
            this.dateTimePickerFechaInicial.TabIndex = 29;
            // 
            // radioButtonDetallado
            // 
            this.radioButtonDetallado.AutoSize = true;
            this.radioButtonDetallado.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.radioButtonDetallado.Location = new System.Drawing.Point(626, 155);
            this.radioButtonDetallado.Name = "radioButtonDetallado";
            this.radioButtonDetallado.Size = new System.Drawing.Size(70, 17);
            this.radioButtonDetallado.TabIndex = 34;
            this.radioButtonDetallado.Text = "Detallado";
            this.radioButtonDetallado.UseVisualStyleBackColor = true;
            this.radioButtonDetallado.CheckedChanged += new System.EventHandler(this.radioButtonDetallado_CheckedChanged);
            // 
            // radioButtonResumen
            // 
            this.radioButtonResumen.AutoSize = true;
            this.radioButtonResumen.Checked = true;
            this.radioButtonResumen.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.radioButtonResumen.Location = new System.Drawing.Point(626, 124);
            this.radioButtonResumen.Name = "radioButtonResumen";
            this.radioButtonResumen.Size = new System.Drawing.Size(70, 17);
            this.radioButtonResumen.TabIndex = 35;
            this.radioButtonResumen.TabStop = true;
            this.radioButtonResumen.Text = "Resumen";
            this.radioButtonResumen.UseVisualStyleBackColor = true;
            this.radioButtonResumen.CheckedChanged += new System.EventHandler(this.radioButtonResumen_CheckedChanged);
            // 
            // FormMatrizDetallada
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(1341, 649);
            this.ControlBox = false;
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
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMatrizDetallada";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormMatrizDetallada";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormMatrizDetallada_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridViewMatriz)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.ComboBox comboBoxEstado;
        private System.Windows.Forms.ComboBox comboBoxCandidato;
        private System.Windows.Forms.Button buttonConsultaCarpetas;
        private System.Windows.Forms.DataGridView GridViewMatriz;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonExcel;
        private System.Windows.Forms.Button buttonCerrar;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonEnviarCorreo;
        private System.Windows.Forms.Label labelEnvioCorreo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxPeriodo;
        private System.Windows.Forms.CheckBox checkBoxCancelados;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker dateTimePickerFechaFinal;
        private System.Windows.Forms.DateTimePicker dateTimePickerFechaInicial;
        private System.Windows.Forms.RadioButton radioButtonDetallado;
        private System.Windows.Forms.RadioButton radioButtonResumen;
    }
}
