/*
 * Sends a fixed fake scale reading out of the configured serial port so the reading side can run
 * without hardware. Start awaits one send, then starts a timer whose first tick fires at once, so
 * two sends come close together and then one follows every 18 seconds (0.3 minutes). Each send
 * opens, writes to and closes the port, so nothing stays open between ticks.
 */
using ERP_Service.Helpers;
using ERP_Service.Repositories.Interfaces;
using ERP_Service.SignalR;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using System;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;

namespace ERP_Service.Workers
{
    public class TestWorker : IHostedService, IDisposable
    {
        private IHubContext<ScaleHub> _hubContext;
        private readonly IConfiguracionServicioRepository _configuracionServicioRepository;
        private Timer _timer = null;
        private readonly IServiceScope _scope;

        /// <summary>
        /// Both services are resolved once here and kept for the worker's lifetime, so every tick
        /// reuses the same repository instance.
        /// </summary>
        public TestWorker(IServiceScopeFactory scopeFactory)
        {
            _scope = scopeFactory.CreateScope();
            _hubContext = _scope.ServiceProvider.GetRequiredService<IHubContext<ScaleHub>>();
            _configuracionServicioRepository = _scope.ServiceProvider.GetRequiredService<IConfiguracionServicioRepository>();
        }

        private async Task DoWork(object state)
        {
            // Configuration is read again on each tick, so a changed port name applies to the next
            // send; a missing configuration or an empty port name skips the send.
            var config = _configuracionServicioRepository.GetConfigurations().FirstOrDefault();
            if (config == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(config.PuertoCOM))
            {
                return;
            }
            // The reader must use the same settings: DefaultBaudRate (19200), 8 data bits, no parity
            // and one stop bit.
            SerialPort serialPort = new SerialPort(config.PuertoCOM, ScaleReaderService.DefaultBaudRate, Parity.None, 8, StopBits.One);

            try
            {
                serialPort.Open();
                Console.WriteLine("Enviando datos simulados...");

                // Enviar peso simulado
                string simulatedData = "000.335\r";
                // WriteLine appends the port's NewLine after the carriage return already in the
                // string.
                serialPort.WriteLine(simulatedData);

                Console.WriteLine($"Datos enviados: {simulatedData}");
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error: {ex.Message}");
            }
            finally
            {
                // Checked because Open may have failed, leaving the port closed.
                if (serialPort.IsOpen) serialPort.Close();
            }
        }

        public async Task StartAsync(CancellationToken cancellationToken)
        {
            try
            {
                await DoWork(null);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            finally
            {
                // Created in finally so the timer starts even when the first send throws.
                _timer = new Timer(async o => await DoWork(o), null, TimeSpan.Zero,
                TimeSpan.FromMinutes(0.3));
            }

        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            // Stops further ticks, but a tick already running still finishes; the timer itself is
            // freed only in Dispose.
            _timer?.Change(Timeout.Infinite, 0);

            return Task.CompletedTask;
        }

        public void Dispose()
        {
            _timer?.Dispose();
            _scope?.Dispose();
        }
    }
}
