/*
 * Checks the start routine: a valid login opens the requested screen with the user's id, while an
 * unreachable server or a wrong password shows one message box and returns no form.
 */
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using WindowsFormsAppClienteDescarga;
using Xunit;

namespace Tests
{
    public class InicioTests
    {
        public InicioTests() { Ayuda.Inicio(); }

        [Fact]
        public void UnUsuarioValidoAbreLaPantallaElegidaConSuId()
        {
            var forma = Ayuda.Abre("seguimiento", "capturista2", "clave2");
            Assert.IsType<FormMatrizSeguimientoGlobal>(forma);
            Assert.Equal(2, ((FormMatrizSeguimientoGlobal)forma).IdUsuarioGlobal);
            forma.Close();
        }

        [Fact]
        public void SinServidorDiceQueLaLlamadaFallo()
        {
            var cadena = ConfigurationManager.ConnectionStrings["ELECCIONES2021ConnectionString"];
            // Configuration elements are read-only once loaded, so the private readOnly flag is
            // cleared by reflection before the connection string is replaced.
            typeof(ConfigurationElement).GetField("readOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cadena, false);
            string original = cadena.ConnectionString;
            // Short connect timeout keeps the failing call from holding the test for long.
            cadena.ConnectionString = "Data Source=127.0.0.1,1;Initial Catalog=ELECCIONES2021;User ID=sicamu;Password=sicamu;Connect Timeout=2";
            try
            {
                Form forma = null;
                // Inicia is called inside Mensajes, not through Abre, because the failure path
                // returns null and shows a modal box that must be closed.
                var mensajes = Ayuda.Mensajes(() => forma = SICAMU.Program.Inicia(new[] { "matriz", "capturista1", "clave1" }));
                Assert.Null(forma);
                Assert.Equal(new[] { "No fue posible validar el usuario, favor de verificar la conexión con el servidor..." }, mensajes);
            }
            finally { cadena.ConnectionString = original; }
        }

        [Fact]
        public void UnaContrasenaErroneaLoDice()
        {
            Form forma = null;
            var mensajes = Ayuda.Mensajes(() => forma = SICAMU.Program.Inicia(new[] { "descarga", "capturista1", "otra" }));
            Assert.Null(forma);
            Assert.Equal(new[] { "Usuario o contraseña incorrectos..." }, mensajes);
        }
    }
}
