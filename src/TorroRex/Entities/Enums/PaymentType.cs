namespace TorroRex.Entities.Enums
{
    /// <summary>
    /// How a plan is paid.
    /// </summary>
    public enum PaymentType
    {
        MonthlyPayment
    }
}
