namespace SelroTro.Ogolne.ClientAPI.Domain
{
    /// <summary>
    /// Company data read from the JSON answer of the company register (firm/GetFirmBirByNip).
    /// </summary>
    public class FirmBir
    {
    }
}
