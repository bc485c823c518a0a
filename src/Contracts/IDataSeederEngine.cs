/*
 * Declares an interface of three parameterless operations that return nothing.
 */
namespace TorroRex.DataSeeder.Services.Contracts
{
    public interface IDataSeederEngine
    {
        void Seed();

        void Start();

        void Delete();
    }
}
