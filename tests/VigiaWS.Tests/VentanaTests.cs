/*
 * Checks the main window's startup, the monitor toggle and the start and stop of the background
 * worker. One test runs the program's entry point on its own thread and finds the window through
 * Application.OpenForms, reaching it with Invoke because the window belongs to that thread. The
 * others open it with Ayuda.AbrirVentana and click buttons with PerformClick.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace VigiaWS.Tests
{
    public class VentanaTests
    {
        [Fact]
        public void LaVentanaPrincipalAbreConSuIconoComoEnMain()
        {
            // The entry point runs on its own thread, whose message loop keeps going until the
            // window closes.
            var hilo = new Thread(() => typeof(Vigia).Assembly.EntryPoint.Invoke(null, null));
            hilo.Start();
            Vigia ventana = null;
            var limite = DateTime.Now.AddSeconds(30);
            // Polls every 50 ms for up to 30 seconds until a Vigia appears among the open forms.
            while ((ventana = Application.OpenForms.OfType<Vigia>().FirstOrDefault()) == null && DateTime.Now < limite)
                Thread.Sleep(50);

            Assert.NotNull(ventana);
            // Invoke runs the checks and Close on the window's own thread; closing ends its
            // message loop so the thread can finish.
            ventana.Invoke((Action)(() =>
            {
                Assert.Equal("VIGIA WS", ventana.Text);
                Assert.NotNull(ventana.Icon);
                Assert.Equal("Principal", Ayuda.Control<TabPage>(ventana, "tpPrincipal").Text);
                Assert.True(Ayuda.Control<Button>(ventana, "btnPrinIniciar").Visible);
                ventana.Close();
            }));
            // Join returns false if the thread has not ended within 20 seconds.
            Assert.True(hilo.Join(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void ModoMonitorPliegaYDespliegaElPanelSuperior()
        {
            using (var ventana = Ayuda.AbrirVentana())
            {
                var boton = Ayuda.Control<Button>(ventana, "btnPrinModoMonitor");
                var panel = Ayuda.Control<Panel>(ventana, "panel13");

                boton.PerformClick();
                // The first click folds the panel to 90 pixels and relabels the button "Modo
                // Normal"; the second restores 400 and "Modo Monitor". The tuple checks both
                // values at once.
                Assert.Equal(("Modo Normal", 90), (boton.Text, panel.Height));
                boton.PerformClick();
                Assert.Equal(("Modo Monitor", 400), (boton.Text, panel.Height));
            }
        }

        [Fact]
        public void IniciarArrancaElWorkerYDetenerLoDetiene()
        {
            // Como .NET con depurador: un control tocado desde el hilo del worker lanza la excepción.
            Control.CheckForIllegalCrossThreadCalls = true;
            using (var ventana = Ayuda.AbrirVentana())
            {
                var boton = Ayuda.Control<Button>(ventana, "btnPrinIniciar");
                var log = Ayuda.Control<RichTextBox>(ventana, "rtbPrinLog");

                boton.PerformClick();
                // The label changes during the click itself, before any worker progress.
                Assert.Equal("Detener", boton.Text);
                // Como un usuario, Detener llega un momento después de Iniciar.
                Ayuda.Esperar(() => false, DateTime.Now.AddSeconds(1));
                boton.PerformClick();

                // Stopping is not immediate: waits up to 20 seconds for the worker to end and the
                // button to reset, then up to 5 more for the log message.
                Assert.True(Ayuda.Esperar(() => boton.Text == "Iniciar", DateTime.Now.AddSeconds(20)), boton.Text);
                Assert.True(Ayuda.Esperar(() => log.Text.Contains("Proceso detenido por el usuario"), DateTime.Now.AddSeconds(5)), log.Text);
            }
        }
    }
}
