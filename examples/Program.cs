/*
 * Takes a provider type name, a connection string and a schema from the command line and
 * configures a TestRepository with them. It then prints the repository's provider type and the
 * runtime types of the objects it creates, and finally opens a test connection. Exit code 2 means
 * the wrong number of arguments, 1 means any exception (its message is printed), and 0 means
 * success.
 */
using System;
using Dorlevel.EFatura.DataObjects;
using Dorlevel.EFatura.DataObjects.Repository;

namespace Dorlevel.EFatura.DataObjects.Example
{
    /// <summary>
    /// Configures a TestRepository, shows what it creates and tests its connection.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: Example.exe PROVIDERTYPE CONNECTIONSTRING SCHEMA");
                return 2;
            }
            try
            {
                TestRepository repository = new TestRepository();
                // args[0] must be a ProviderType member name, such as "SystemDataSqlClient". An
                // unknown name makes Enum.Parse throw, which the catch turns into exit code 1.
                repository.Configure(args[1], args[2], (ProviderType)Enum.Parse(typeof(ProviderType), args[0]));
                Console.WriteLine("Provider type: " + repository.GetProviderType());
                Console.WriteLine("Connection: " + repository.CreateConnection().GetType());
                Console.WriteLine("Data adapter: " + repository.CreateDataAdapter().GetType());
                Console.WriteLine("Command builder: " + repository.CreateCommandBuilder().GetType());
                // Runs after the type prints, so those still appear when the server is
                // unreachable.
                repository.TestConnection();
                Console.WriteLine("The connection works.");
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
