/*
 * Tests the scheduled query and the two HTTP calls of Vigia against the local services that
 * ServiciosLocales starts and points the URL settings at. The first test drives the real window at
 * a fixed clock time and reads its log. The other two call ObtenerToken and EjecutarPostWS
 * directly. Each test creates ServiciosLocales before any call, so the settings already point to
 * its port.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace VigiaWS.Tests
{
    public class ConsultaTests
    {
        [Fact]
        public void ALas144500ObtieneElTokenYActualizaPrevired()
        {
            DateTime ahora = DateTime.Now, limite = DateTime.Today.AddHours(14).AddMinutes(46);
            // The test only proceeds between 14:43:00 and 14:44:59 local time, so the 14:45:00 run
            // falls before the 14:46 limit; for example 14:44:10 passes and 14:45:00 fails.
            Assert.True(ahora.Hour == 14 && ahora.Minute >= 43 && ahora.Minute < 45,
                "La hora local debe estar antes de las 14:45 (TZ, como en el comando de pruebas del README): " + ahora);

            using (new ServiciosLocales())
            using (var ventana = Ayuda.AbrirVentana())
            {
                var boton = Ayuda.Control<Button>(ventana, "btnPrinIniciar");
                var log = Ayuda.Control<RichTextBox>(ventana, "rtbPrinLog");
                const string exito = "Consulta Previred Exitosa, BBDD: ACTUALIZADO";

                boton.PerformClick();
                Assert.True(Ayuda.Esperar(() => log.Text.Contains(exito), limite), log.Text);
                int token = log.Text.IndexOf("Obteniendo Token");
                // The token request must be logged before the success message: its index is at
                // least 0 and no greater than the success message's index.
                Assert.InRange(token, 0, log.Text.IndexOf(exito));
                // Una sola consulta por las 14:45:00, aunque el token y el POST respondan en ese segundo.
                Ayuda.Esperar(() => false, DateTime.Today.AddHours(14).AddMinutes(45).AddSeconds(2));
                // After waiting until 14:45:02, the last "Obteniendo Token" must be the first one,
                // so only one query ran for that second.
                Assert.Equal(token, log.Text.LastIndexOf("Obteniendo Token"));

                // The second click stops the worker; the button returns to "Iniciar" within 20
                // seconds.
                boton.PerformClick();
                Assert.True(Ayuda.Esperar(() => boton.Text == "Iniciar", DateTime.Now.AddSeconds(20)), boton.Text);
            }
        }

        [Fact]
        public void ObtenerTokenDevuelveElCuerpoOVacioSiElServicioRechaza()
        {
            using (var ventana = new Vigia())
            {
                using (new ServiciosLocales())
                    Assert.Matches("^\\{\"bearer_token\":\"[^\"]+\"\\}$", ventana.ObtenerToken());

                string otroCliente = Path.GetTempFileName();
                File.WriteAllText(otroCliente, "{\"clientId\":\"OTRO\"}");
                // Services started with a file naming a different clientId reject the request, and
                // ObtenerToken then returns an empty string.
                using (new ServiciosLocales(otroCliente))
                    Assert.Equal("", ventana.ObtenerToken());
            }
        }

        [Fact]
        public void EjecutarPostWSActualizaUnaVezYRechazaUnTokenNoEmitido()
        {
            using (new ServiciosLocales())
            using (var ventana = new Vigia())
            {
                // Removing the key leaves the token as {"value"}, the same shape as the unissued
                // token used below.
                string token = ventana.ObtenerToken().Replace("\"bearer_token\":", "");

                Assert.Contains("\"ACTUALIZADO\"", Publicar(ventana, token));
                // The same token posted again gets "NO ACTUALIZADO", so the services update only
                // once.
                Assert.Contains("\"NO ACTUALIZADO\"", Publicar(ventana, token));
                Assert.Equal("Error en la respuesta de la API: Unauthorized", Publicar(ventana, "{\"no-emitido\"}"));
            }
        }

        // Como en BackgroundWorker_DoWork: fuera del hilo de la ventana, esperando Result.
        private static string Publicar(Vigia ventana, string token)
        {
            // Result blocks the test thread until the post finishes on a pool thread.
            return Task.Run(() => ventana.EjecutarPostWS(token)).Result;
        }
    }
}
