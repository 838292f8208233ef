/*
 * Runs a Windows Forms window that, once started, waits on a background worker until 14:45:00
 * local time each day. At that moment it fetches a bearer token, posts to the Previred data
 * service and writes the outcome to the on-screen log. The button's caption serves as the run
 * state: the click handler reads it to decide whether to start or stop, and Estado and the worker
 * rewrite it. The worker never touches controls directly. It sends numbered codes through
 * ReportProgress, which the UI thread turns into log lines, and changes the caption through
 * BeginInvoke.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Policy;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace VigiaWS
{
    public partial class Vigia : Form
    {
        private DataGridViewCell lastEditingControl;

        /// <summary>
        /// Created once in the constructor and reused for every start, so a new run can begin only
        /// after the previous DoWork call has returned.
        /// </summary>
        private readonly BackgroundWorker _backgroundWorker;
        private readonly Random _random;
        /// <summary>
        /// Replaced at the start of each DoWork call. A stop click that comes before the worker has
        /// created it finds null and cancels nothing.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private object dgvConfSuscriptores;
        /// <summary>
        /// Starts true, which makes dgvConfSusc_CellEnter return at once.
        /// </summary>
        private bool loadingData = true;
        /// <summary>
        /// Set only through Estado; it mirrors the caption that the click handler actually tests.
        /// </summary>
        private EnumEstado estado = EnumEstado.Normal;
        private bool detener = false;
        /// <summary>
        /// Empty unless set elsewhere; it is concatenated into several log messages as is.
        /// </summary>
        private string instancia = string.Empty;
        /// <summary>
        /// Written on the worker thread just before progress code 6 is reported, so the UI thread
        /// reads the new value when it formats that message.
        /// </summary>
        private string result = string.Empty;
        public Vigia()
        {
            InitializeComponent();
            _random = new Random();
            // Progress reporting is required because every log line reaches the UI through
            // ReportProgress. Cancellation support allows CancellationPending to be checked in
            // DoWork.
            _backgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            _backgroundWorker.DoWork += BackgroundWorker_DoWork;
            _backgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
        }

        /// <summary>
        /// Applies one of the three EnumEstado values to the button caption, the detener flag and
        /// estado. It returns true for each defined value and false for any other, and the click
        /// handler then refuses to start.
        /// </summary>
        private bool Estado(EnumEstado nuevoEstado)
        {
            bool rs = false;

            if (nuevoEstado == EnumEstado.Normal)
            {
                btnPrinIniciar.Text = "Iniciar";
                detener = false;
                rs = true;
                estado = EnumEstado.Normal;
            }
            if (nuevoEstado == EnumEstado.Actualizando)
            {
                btnPrinIniciar.Enabled = true;
                btnPrinIniciar.Text = "Detener";
                detener = false;
                rs = true;
                estado = EnumEstado.Actualizando;
            }
            if (nuevoEstado == EnumEstado.DeteniendoActualizacion)
            {
                btnPrinIniciar.Text = "Deteniendo";
                detener = true;
                rs = true;
                estado = EnumEstado.DeteniendoActualizacion;
            }

            // Permitir que la aplicación procese los mensajes de interfaz de usuario
            System.Windows.Forms.Application.DoEvents();

            return rs;
        }

        /// <summary>
        /// Toggles between a compact top panel (90 px), which leaves most of the window to the log,
        /// and a tall one (400 px). The caption records which layout is active. The form is resized
        /// to 1000×700 in both directions.
        /// </summary>
        private void btnPrinModoMonitor_Click_1(object sender, EventArgs e)
        {
            if (btnPrinModoMonitor.Text == "Modo Monitor")
            {
                panel13.Height = 90;
                btnPrinModoMonitor.Text = "Modo Normal";
            }
            else
            {
                panel13.Height = 400;
                btnPrinModoMonitor.Text = "Modo Monitor";
            }
            Size = new System.Drawing.Size(1000, 700);
        }

        /// <summary>
        /// Decides from the caption alone. "Deteniendo" ignores the click, "Detener" requests a
        /// stop, and any other caption starts a run.
        /// </summary>
        private void btnPrinIniciar_Click(object sender, EventArgs e)
        {
            if (btnPrinIniciar.Text == "Deteniendo") return;

            if (btnPrinIniciar.Text == "Detener")
            {
                // Cancels only while the worker runs. The caption goes to "Deteniendo" either way,
                // and only the worker's cancellation path sets it back to "Iniciar".
                if (_backgroundWorker.IsBusy)
                {
                    // Si hay un token de cancelación, activarlo
                    _cancellationTokenSource?.Cancel();
                }
                Estado(EnumEstado.DeteniendoActualizacion);
                return;
            }

            if (!Estado(EnumEstado.Actualizando))
                return;
            // Guards against a second RunWorkerAsync, which BackgroundWorker rejects while it is
            // already busy.
            if (!_backgroundWorker.IsBusy)
            {
                _backgroundWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs on the UI thread. It maps each numeric code from DoWork to a message, and the
        /// optional UserState string is used only by code 3. A code with no case produces an empty
        /// log line.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The log is updated only while the worker reports that it is busy.
            if (_backgroundWorker != null && _backgroundWorker.IsBusy)
            {
                string textoLog = "";

                int progressPercentage = e.ProgressPercentage;
                string userState = e.UserState as string;

                switch (progressPercentage)
                {
                    case 0:
                        textoLog = "Instancia" + instancia + " iniciando consulta";
                        break;
                    case 1:
                        textoLog = "primera ejecucion" + DateTime.Now.ToString();
                        break;
                    case 2:
                        textoLog = "corre cada una hora" + DateTime.Now.ToString();
                        break;
                    case 3:
                        textoLog = "Error al Ejecutar Consulta Previred " + userState;
                        break;
                    case 4:
                        textoLog = "Instancia " + instancia + " Configuracion Cargada con exito";
                        break;
                    case 5:
                        textoLog = "Instancia " + instancia + " Archivo de configuracion cargado exitosamente";
                        break;
                    case 6:
                        textoLog = "Consulta Previred Exitosa, BBDD: " + result;
                        break;
                    case 7:
                        textoLog ="llenando los resultados en la tabla temporal";
                        break;
                    case 8:
                        textoLog = "pasando valores al array";
                        break;
                    case 9:
                        textoLog = "Buscando coincidencias de horario en la base de datos para enviar al servicio post";
                        break;
                    case 10:
                        textoLog = "Obteniendo Token";
                        break;
                    case 11:
                        textoLog = "Instancia " + instancia + " Tarea finalizada";
                        break;
                    case 12:
                        textoLog = "Proceso detenido por el usuario";
                        break;
                    case 13:
                        textoLog = "Fecha Ejecucion " + DateTime.Now.ToString();
                        break;
                    case 14:
                        textoLog = "Instancia " + instancia + " Suscriptores grabados  con exito";
                        break;
                    case 15:
                        textoLog = "Configuracion Instancia vigia grabada con exito";
                        break;
                    case 16:
                        textoLog = "Fila Eliminada con exito";
                        break;
                    case 17:
                        textoLog = "consulta servicio post realizado con exito";
                        break;
                    case 18:
                        textoLog = "Consulta token realizada sin resultados";
                        break;
                    case 19:
                        textoLog = "Consulta realizada sin resultados";
                        break;
                }

                // Keeps the log bounded: once it holds more than 500 lines it is cleared
                // completely instead of being trimmed.
                if (rtbPrinLog.Lines.Length > 500)
                {
                    rtbPrinLog.Text = "";
                }
                rtbPrinLog.AppendText("\n");

                // Matches the exact text of code 9, so a separator line is drawn before each
                // scheduled run begins.
                if (textoLog == "Buscando coincidencias de horario en la base de datos para enviar al servicio post") rtbPrinLog.AppendText("--------------------------------------------------------------------------------------------------------\n");

                rtbPrinLog.AppendText(textoLog + "\n");
                rtbPrinLog.ScrollToCaret();

                return;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. After a one-time cancellation check, it loops until
        /// cancelled, testing the wall clock on each pass. Each exit path disposes the timer, marks
        /// the run cancelled, logs code 12 and restores the "Iniciar" caption through BeginInvoke,
        /// because a control may only be changed on the UI thread.
        /// </summary>
        public void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            _cancellationTokenSource = new CancellationTokenSource();
            CancellationToken token = _cancellationTokenSource.Token;

            DateTime fechaLocal = DateTime.Now;


            System.Windows.Forms.Timer timerEjecucion = new System.Windows.Forms.Timer();
            timerEjecucion.Interval = 3000;

            // The token and the worker's own flag are checked separately here and inside the loop,
            // so either cancellation route ends the run.
            if (token.IsCancellationRequested)
            {
                timerEjecucion.Dispose();

                e.Cancel = true;
                _backgroundWorker.ReportProgress(12);
                BeginInvoke((Action)(() => btnPrinIniciar.Text = "Iniciar"));
            }
            else if (_backgroundWorker.CancellationPending)
            {
                timerEjecucion.Dispose();

                e.Cancel = true;
                _backgroundWorker.ReportProgress(12);
                BeginInvoke((Action)(() => btnPrinIniciar.Text = "Iniciar"));
            }
            else
            {
                timerEjecucion.Start();
                // Without a sleep, this loop polls the clock continuously until the target second
                // arrives.
                while (true)
                {
                    int diaSemana = 0;

                    if (token.IsCancellationRequested || _backgroundWorker.CancellationPending)
                    {
                        timerEjecucion.Dispose();
                        e.Cancel = true;
                        BeginInvoke((Action)(() => btnPrinIniciar.Text = "Iniciar"));
                        _backgroundWorker.ReportProgress(12);
                        return;
                    }

                    // Fires only when hour, minute and second all match, for example 14:45:00. Any
                    // other time, including 14:45:01, skips the block and the loop polls again.
                    if (DateTime.Now.Hour == 14 && DateTime.Now.Minute == 45 && DateTime.Now.Second == 00)
                    {
                        // Creates the connection object for the duration of the run; the using
                        // block disposes it even if an exception escapes.
                        using (Conexion conexionOracle = new Conexion())
                        {
                            // Maps DayOfWeek to 1 for Monday through 7 for Sunday; Wednesday, for
                            // example, gives 3.
                            switch (DateTime.Today.DayOfWeek)
                            {
                                case DayOfWeek.Monday: diaSemana = 1; break;
                                case DayOfWeek.Tuesday: diaSemana = 2; break;
                                case DayOfWeek.Wednesday: diaSemana = 3; break;
                                case DayOfWeek.Thursday: diaSemana = 4; break;
                                case DayOfWeek.Friday: diaSemana = 5; break;
                                case DayOfWeek.Saturday: diaSemana = 6; break;
                                case DayOfWeek.Sunday: diaSemana = 7; break;
                                default: diaSemana = 0; break;
                            }

                            _backgroundWorker.ReportProgress(9);

                            string tokenBearer = ObtenerToken();
                            // Expects the compact form of the token response. For example,
                            // {"bearer_token":"abc"} becomes {"abc"} here, and EjecutarPostWS then
                            // removes the braces and quotes, leaving abc.
                            tokenBearer = tokenBearer.Replace("\"bearer_token\":", "");

                            _backgroundWorker.ReportProgress(10);
                            // An empty token, for instance when the token call returned no
                            // content, skips the POST and logs code 18.
                            if (!tokenBearer.Equals(""))
                            {
                                try
                                {
                                    // Blocking on Result is possible here because a thread-pool
                                    // thread has no synchronization context, so the awaits inside
                                    // EjecutarPostWS resume on another pool thread rather than
                                    // waiting for this one.
                                    Task<string> responseTask = EjecutarPostWS(tokenBearer);
                                    // Result blocks this worker thread until the POST finishes. A
                                    // non-success answer is plain text, so parsing it throws and
                                    // the catch reports code 3 with the error's message.
                                    object jsonEnObjeto = JsonConvert.DeserializeObject(responseTask.Result);
                                    string resultado = jsonEnObjeto.ToString();

                                    // "NO ACTUALIZADO" must be tested first, because it contains
                                    // "ACTUALIZADO" and would otherwise be reported as a success.
                                    if (resultado.Contains("NO ACTUALIZADO"))
                                    {
                                        // Code 13 logs the time of the run. The field is then set
                                        // before code 6 is reported, so that code's message shows
                                        // the outcome.
                                        _backgroundWorker.ReportProgress(13);
                                        result = "NO ACTUALIZADO";
                                        _backgroundWorker.ReportProgress(6);
                                    }
                                    else if (resultado.Contains("ACTUALIZADO"))
                                    {
                                        _backgroundWorker.ReportProgress(13);
                                        result = "ACTUALIZADO";
                                        _backgroundWorker.ReportProgress(6);
                                    }
                                    else
                                    {
                                        _backgroundWorker.ReportProgress(3);
                                    }

                                }
                                catch (Exception Ex)
                                {
                                    _backgroundWorker.ReportProgress(3, Ex.GetBaseException().Message);
                                }

                                // Cancellation is also checked after each scheduled run, so a stop
                                // requested during the HTTP calls ends the loop without waiting
                                // for the next poll.
                                if (token.IsCancellationRequested)
                                {
                                    timerEjecucion.Dispose();
                                    e.Cancel = true;
                                    BeginInvoke((Action)(() => btnPrinIniciar.Text = "Iniciar"));
                                    _backgroundWorker.ReportProgress(12);
                                    return;
                                }
                                else if (_backgroundWorker.CancellationPending)
                                {
                                    timerEjecucion.Dispose();
                                    e.Cancel = true;
                                    BeginInvoke((Action)(() => btnPrinIniciar.Text = "Iniciar"));
                                    _backgroundWorker.ReportProgress(12);
                                    return;
                                }
                            }
                            else
                            {
                                _backgroundWorker.ReportProgress(18);
                                if (token.IsCancellationRequested)
                                {
                                    timerEjecucion.Dispose();
                                    e.Cancel = true;
                                    BeginInvoke((Action)(() => btnPrinIniciar.Text = "Iniciar"));
                                    _backgroundWorker.ReportProgress(12);
                                    return;
                                }
                                else if (_backgroundWorker.CancellationPending)
                                {
                                    timerEjecucion.Dispose();
                                    BeginInvoke((Action)(() => btnPrinIniciar.Text = "Iniciar"));
                                    e.Cancel = true;
                                    _backgroundWorker.ReportProgress(12);
                                    return;
                                }
                            }

                        }
                        // Waiting one second takes the clock past 14:45:00, so the match above
                        // starts the run once and not again within the same second.
                        Thread.Sleep(1000);
                    }
                }
            }
        }

        /// <summary>
        /// Removes what remains of the JSON wrapper from the token, sends a POST with an empty JSON
        /// body and a Bearer header to the configured data URL, and returns the response body. A
        /// non-success status returns a fixed error text with the status name, for example "...:
        /// Unauthorized". A new HttpClient is created on each call.
        /// </summary>
        public async Task<string> EjecutarPostWS(string token)
        {
            token = token.Replace("{\"", "");
            token = token.Replace("\"}", "");
            token = token.Trim();
            HttpClient client = new HttpClient();

            string url = Properties.Settings.Default.UrlDatosPrevired;

            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);

            StringContent requestBody = new StringContent("", Encoding.UTF8, "application/json");
            HttpResponseMessage response = await client.PostAsync(url, requestBody);

            // Verificar si la respuesta fue exitosa
            if (response.IsSuccessStatusCode)
            {
                // Obtener el contenido de la respuesta como una cadena de texto
                string responseBody = await response.Content.ReadAsStringAsync();

                return responseBody;
            }
            else
            {
                return "Error en la respuesta de la API: " + response.StatusCode;
            }

        }




        /// <summary>
        /// Its property names match the JSON fields sent by ObtenerToken, which builds that body as
        /// a literal string.
        /// </summary>
        public class RequestBody
        {
            public string clientId { get; set; }
            public string clientSecret { get; set; }
            public string userId { get; set; }
            public string userPassword { get; set; }
        }

        /// <summary>
        /// States that Estado applies; the click handler tells them apart by the matching captions
        /// "Iniciar", "Detener" and "Deteniendo".
        /// </summary>
        private enum EnumEstado
        {
            Normal = 0,
            Actualizando = 1,
            DeteniendoActualizacion = 2
        }

        /// <summary>
        /// Sends the client and user credentials as a JSON POST to the configured token URL and
        /// returns the raw response content unparsed. Empty content returns an empty string, which
        /// DoWork treats as having no token.
        /// </summary>
        public string ObtenerToken()
        {
            string result = "";
            var client = new RestClient(Properties.Settings.Default.UrlToken);
            var request = new RestRequest();
            request.Method = Method.POST;
            request.AddHeader("Content-Type", "application/json");
            string body = @"{
                                    ""clientId"":""YOUR_CLIENT_ID"",
                                    ""clientSecret"":""YOUR_CLIENT_SECRET"",
                                    ""userId"":""YOUR_USER_ID"",
                                    ""userPassword"":""YOUR_USER_PASSWORD""
                                }";
            request.AddParameter("application/json", body, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);


            // Task.FromResult gives a task that has already completed, so IsFaulted is false and
            // the second branch returns response.Content.
            Task<OkObjectResult> responseTask = Task.FromResult(new OkObjectResult(response.Content));
            // Verificar si hubo un error
            if (responseTask.IsFaulted)
            {
                result = responseTask.Result.Value.ToString();
            }
            else if (responseTask.IsCompleted)
            {
                result = responseTask.Result.Value.ToString();
            }
            return result;

        }

        /// <summary>
        /// Returns at once while loadingData is true.
        /// </summary>
        private void dgvConfSusc_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            if (loadingData) return;

        }

        private void dgvConfSusc_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

        }

        private void dgvConfSusc_CellLeave(object sender, DataGridViewCellEventArgs e)
        {

        }
    }


}
