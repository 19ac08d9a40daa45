using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace WindowsFormsAppClienteDescarga
{
    /// <summary>
    /// One connection per instance on the "ELECCIONES2021ConnectionString" entry; getConexion
    /// returns it open, the same one on every call.
    /// </summary>
    class ConexionDatos
    {
        private SqlConnection conexion;

        public SqlConnection getConexion()
        {
            if (conexion == null)
                conexion = new SqlConnection(ConfigurationManager.ConnectionStrings["ELECCIONES2021ConnectionString"].ToString());
            if (conexion.State != ConnectionState.Open)
                conexion.Open();
            return conexion;
        }
    }
}
