using Bogus;
using TorroRex.DataSeeder.Services.Contracts;
using TorroRex.DataSeeder.Settings;
using TorroRex.Entities.Database.Models;
using TorroRex.Entities.Enums;
using TorroRex.Entities.Enums.Plan;
using TorroRex.Entities.DTOs;
using Bogus.Extensions.UnitedKingdom;

namespace TorroRex.DataSeeder.Services
{
    public partial class OperationEngine : IDataSeederEngine
    {
    }
}
