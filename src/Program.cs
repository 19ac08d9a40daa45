/*
 * Starts the client from the command line. Main runs the form that Inicia builds. Inicia checks
 * the arguments, validates the user and password through ClaseDownLoad.fnValidaUsuario and picks
 * one of three forms by the first argument, handing it IdUsuarioGlobal from the first returned
 * row. Every failure shows a message box and returns null, so Main then ends without running any
 * form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WindowsFormsAppClienteDescarga;

namespace SICAMU
{
    static class Program
    {
        /// <summary>
        /// Arguments: the screen (descarga | matriz | seguimiento), the user and the password.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form pantalla = Inicia(args);
            if (pantalla != null)
                Application.Run(pantalla);
        }

        /// <summary>
        /// Logs the user in through fnValidaUsuario and returns the chosen screen with
        /// IdUsuarioGlobal set, or null after telling why.
        /// </summary>
        public static Form Inicia(string[] args)
        {
            if (args.Length < 3)
            {
                MessageBox.Show("Uso: WindowsFormsAppClienteDescarga.exe descarga|matriz|seguimiento usuario contraseña");
                return null;
            }
            // A null table is treated as a failed check and an empty one as no matching user, so
            // each gets its own message.
            DataTable usuario = new ClaseDownLoad().fnValidaUsuario(args[1], args[2]);
            if (usuario == null)
            {
                MessageBox.Show("No fue posible validar el usuario, favor de verificar la conexión con el servidor...");
                return null;
            }
            if (usuario.Rows.Count == 0)
            {
                MessageBox.Show("Usuario o contraseña incorrectos...");
                return null;
            }
            // Only the first row is read, and Convert.ToInt32 throws if IdUsuario there is DBNull.
            int IdUsuario = Convert.ToInt32(usuario.Rows[0]["IdUsuario"]);
            // Matching is exact and case-sensitive, so "Matriz" falls through to the
            // unknown-screen message.
            switch (args[0])
            {
                case "descarga":
                    return new FormDescargaEvidencias { IdUsuarioGlobal = IdUsuario };
                case "matriz":
                    return new FormMatrizDetallada { IdUsuarioGlobal = IdUsuario };
                case "seguimiento":
                    return new FormMatrizSeguimientoGlobal { IdUsuarioGlobal = IdUsuario };
            }
            MessageBox.Show("Pantalla desconocida: " + args[0] + " (descarga | matriz | seguimiento)");
            return null;
        }
    }
}
