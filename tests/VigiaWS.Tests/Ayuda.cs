using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Cada prueba abre su propia ventana y la atiende en su hilo.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VigiaWS.Tests
{
    static class Ayuda
    {
        // La ventana real, visible (PerformClick no hace nada en un botón oculto), con el contexto
        // de WinForms en este hilo para que el progreso del worker llegue aquí.
        public static Vigia AbrirVentana()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var ventana = new Vigia();
            ventana.Show();
            Application.DoEvents();
            return ventana;
        }

        public static T Control<T>(Form ventana, string nombre) where T : Control
        {
            return (T)ventana.Controls.Find(nombre, true).Single();
        }

        // Atiende los mensajes de la ventana hasta que se cumple la condición o pasa el límite.
        public static bool Esperar(Func<bool> condicion, DateTime limite)
        {
            while (!condicion() && DateTime.Now < limite)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return condicion();
        }
    }

    // El stand-in de stubs/ en un puerto libre, con los dos ajustes del programa apuntando a él.
    sealed class ServiciosLocales : IDisposable
    {
        private readonly Process proceso;

        public ServiciosLocales(string cliente = "", [CallerFilePath] string aqui = "")
        {
            string script = Path.Combine(Path.GetDirectoryName(aqui), "..", "..", "stubs", "servicios.py");
            proceso = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0 " + cliente)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string url = "http://127.0.0.1:" + proceso.StandardOutput.ReadLine();
            Properties.Settings.Default["UrlToken"] = url + "/oauth2/v2/client_credentials/get_token";
            Properties.Settings.Default["UrlDatosPrevired"] = url + "/webscraping/datosprevired";
        }

        public void Dispose()
        {
            proceso.Kill();
        }
    }
}
