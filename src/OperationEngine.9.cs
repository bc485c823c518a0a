using Bogus;
using TorroRex.DataSeeder.Services.Contracts;
using TorroRex.Entities.Database.Models;
using TorroRex.Entities.Enums;
using TorroRex.Entities.Enums.Plan;
using Bogus.Extensions.UnitedKingdom;

namespace TorroRex.DataSeeder.Services
{
    public partial class OperationEngine : IDataSeederEngine
    {
    }
}
