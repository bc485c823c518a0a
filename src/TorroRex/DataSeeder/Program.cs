/*
 * Builds a generic host that supplies the seeder engine and a JSON configuration, starts the
 * engine, then keeps the process running under the host until shutdown.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using TorroRex.DataSeeder.Services.Contracts;
using TorroRex.DataSeeder.Services;

namespace TorroRex.DataSeeder
{
    class Program
    {
        static async Task Main(string[] args)
        {
            try
            {
                var host = Host.CreateDefaultBuilder(args).ConfigureServices((ctx,services) => {
                    services.AddSingleton<IDataSeederEngine, OperationEngine>();
                    // Builds a separate configuration from appsettings.json once per scope, apart
                    // from the host's own configuration.
                    services.AddScoped<IConfigurationRoot>(v => new ConfigurationBuilder()
                      .AddJsonFile("appsettings.json")
                      .Build());
                }).Build();              

                IDataSeederEngine dataSeeder = host.Services.GetRequiredService<IDataSeederEngine>();

                dataSeeder.Start();

                // Blocks here until the host is told to shut down.
                await host.RunAsync();
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: " + ex.Message);
                // Waits for a key so the error stays visible before exit.
                Console.ReadKey();
            }
        }
    }
}
